/*
 * Level select camera that only scrolls horizontally. Zoom is locked, y is pinned to the start
 * height every frame, and pinch gestures become horizontal scroll that is also passed to the level
 * select controller.
 */
using UnityEngine;

namespace UI.LevelSelect
{
	public class LevelSelectCamera : Camera2D
	{
		// Props
		protected LevelSelectController levelSelectController	{ get { return LevelSelectController.GetInstance(); } }
		/// <summary>
		/// The scroll range is 30% of the content width, so SetScroll(0.5) with content 10 wide
		/// targets x = 1.5.
		/// </summary>
		private float		_size				{ get { return contentBounds.size.x * 0.3f; } }

		// MonoBehaviour Functions
		protected override void	Awake ()
		{
			base.Awake();

			zoomLocked = true;
		}

		protected override void	Update()
		{
			base.Update();

			if (Debug.isDebugBuild && Input.GetKeyUp(KeyCode.Space))
				FocusOnPosition(new Vector2(1.108555f, -0.009894431f));
		}
		
		// Camera2D overrides
		protected override void	UpdatePosition (float _dt)
		{
			// Lerping by the frame delta eases toward the target. y is restored to its start value
			// after clamping.
			_currPosition = Vector3.Lerp(_currPosition, _destPosition, _dt);
			ClampZoomAndMovement();
			Vector3 pos = _currPosition;
			pos.y = _initPosition.y;
			_currPosition = pos;
			transform.position = _currPosition;
		}

		
		protected override void	OnPinchZoom(float _zoomDelta)
		{
			_destPosition.x += _zoomDelta;
			levelSelectController.ScrollBy(_zoomDelta);
		}

		protected override void	OnTouchBegan(Touch _touch)
		{
			// Touches that start on a pressed UI item are ignored, so buttons do not drag the
			// camera.
			if (tk2dUIManager.Instance.PressedUIItem != null)
				return;

			base.OnTouchBegan(_touch);
		}
		
		// Functions
		public void SetScroll(float _percents)
		{
			_destPosition.x = _size * _percents;
		}

		public void FocusOnPosition(Vector2 position)
		{
			// The y target is stored, but UpdatePosition pins y, so only x takes effect.
			_destPosition.x = position.x;
			_destPosition.y = position.y;
		}
	}
}
