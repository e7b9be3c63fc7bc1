/*
 * Copies its position and zoom onto a separate controls camera each update, keeping that camera's
 * own z. Touch input is ignored while the orthographic size is exactly 1. On wake it sets fixed
 * clip planes and sets the event mask of every existing camera to 0, so none of them receive mouse
 * events.
 */
using UnityEngine;

public class LevelCamera : Camera2D
{
	private Transform _cachedControlsCameraTransform;
	private Camera _cachedControlsCamera;
	public override Camera controlsCamera
	{
		get
		{
			return _cachedControlsCamera;
		}
		set
		{
			_cachedControlsCamera = value;
			// The transform is cached only for a non-null camera; once the getter returns null,
			// the position and zoom updates skip the controls camera.
			if (value != null)
				_cachedControlsCameraTransform = value.transform;
		}
	}

	protected override void Awake()
	{
		base.Awake();

		camera.nearClipPlane = -500f;
		camera.farClipPlane = 1000f;

		if (Camera.allCameras != null)
		{
			foreach (var _camera in Camera.allCameras)
			{
				if (_camera != null)
					_camera.eventMask = 0;
			}
		}	
	}

	protected override void OnTouchBegan (Touch _touch)
	{
		if (orthographicSize == 1)
			return;
		
		base.OnTouchBegan (_touch);
	}

	protected override void OnTouchMoved (Touch _touch)
	{
		if (orthographicSize == 1)
			return;
		
		base.OnTouchMoved (_touch);
	}

	protected override void OnTouchEnded (Touch _touch)
	{
		if (orthographicSize == 1)
			return;
		
		base.OnTouchEnded (_touch);
	}

	protected override void UpdatePosition(float _dt)
	{
		base.UpdatePosition(_dt);

		if (controlsCamera != null)
		{
			Vector3 cameraPos = position;
			cameraPos.z = _cachedControlsCameraTransform.position.z; // чтобы к контролам не применялась смена сцен, дальности отображения и т.д.
			_cachedControlsCameraTransform.position = cameraPos;
		}
	}

	protected override void UpdateZoom(float _dt)
	{
		base.UpdateZoom(_dt);

		if (controlsCamera != null)
			controlsCamera.orthographicSize = _currZoom;
	}

}
