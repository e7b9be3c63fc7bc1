using UnityEngine;

/// <summary>
/// The pan-and-zoom camera of a level and of the level select. A drag (one touch, or the left
/// mouse button) moves the view with the finger, a pinch (two touches, or the mouse wheel through
/// UIPinchZoomController) changes the orthographic size, and the view is kept inside
/// contentBounds. Input sets the destination (_destPosition, _destZoom); every frame the current
/// values ease toward it in UpdatePosition and UpdateZoom, which move the camera.
/// </summary>
[RequireComponent(typeof(Camera))]
public class Camera2D : MonoSingleton<Camera2D>
{
	/// <summary>
	/// World area that the view may show; the view never leaves it.
	/// </summary>
	public Bounds contentBounds;
	public float minZoom = 0.5f;
	public float maxZoom = 1f;
	/// <summary>
	/// How fast position and zoom follow their destination, per second.
	/// </summary>
	public float smoothness = 10f;
	/// <summary>
	/// Screen pixels that a press must move before it counts as a drag.
	/// </summary>
	public float dragThreshold = 10f;

	/// <summary>
	/// While set, touches neither pan nor zoom (a building or bonus is being placed).
	/// </summary>
	public bool freezed;
	/// <summary>
	/// While set, a pinch does not zoom.
	/// </summary>
	public bool zoomLocked;

	/// <summary>
	/// True once the current press has moved the camera; it stays true after the release until the
	/// next press, so a click handler reading it on the release frame can tell a drag from a tap.
	/// </summary>
	public bool drag { get; private set; }

	/// <summary>
	/// The camera that draws the controls; LevelCamera keeps it at the level camera's position and
	/// zoom.
	/// </summary>
	public virtual Camera controlsCamera { get; set; }

	public float orthographicSize
	{
		get { return camera.orthographicSize; }
	}

	protected Vector3 _initPosition;
	protected Vector3 _currPosition;
	protected Vector3 _destPosition;
	protected float _currZoom;
	protected float _destZoom;

	private bool _pressed;
	private Vector2 _pressScreenPosition;
	private Vector2 _lastScreenPosition;
	private float _lastPinchDistance;
	private int _lastTouchCount;
	private float _lastRealTime;

	protected override void Awake()
	{
		base.Awake();

		_initPosition = _currPosition = _destPosition = transform.position;
		_currZoom = _destZoom = camera.orthographicSize;
		// The scene's starting view is always allowed.
		minZoom = Mathf.Min(minZoom, _currZoom);
		maxZoom = Mathf.Max(maxZoom, _currZoom);
		_lastRealTime = Time.realtimeSinceStartup;

		// The mouse wheel arrives as a pinch.
		var pinchZoom = GetComponent<UIPinchZoomController>();
		if (pinchZoom == null)
			pinchZoom = gameObject.AddComponent<UIPinchZoomController>();
		pinchZoom.OnPinchZoomEvent += _delta => { if (!freezed) OnPinchZoom(_delta); };
	}

	protected virtual void Update()
	{
		if (!freezed)
			ReadInput();

		// Real time, so the camera moves at the same pace at any game speed and while paused.
		float now = Time.realtimeSinceStartup;
		float dt = Mathf.Clamp01((now - _lastRealTime) * smoothness);
		_lastRealTime = now;

		UpdateZoom(dt);
		UpdatePosition(dt);
	}

	private void ReadInput()
	{
		if (Input.touchCount >= 2)
		{
			Touch first = Input.GetTouch(0);
			Touch second = Input.GetTouch(1);
			// Half the distance between the fingers, in world units: the change in orthographic
			// size that keeps the world under the fingers.
			float distance = Vector2.Distance(ScreenToWorld(first.position), ScreenToWorld(second.position)) * 0.5f;
			if (second.phase != TouchPhase.Began && first.phase != TouchPhase.Began)
				OnPinchZoom(_lastPinchDistance - distance);
			_lastPinchDistance = distance;
			drag = true;
		}
		else if (Input.touchCount == 1 && _lastTouchCount >= 2)
		{
			// The finger left after a pinch goes on from where it is now.
			_lastScreenPosition = Input.GetTouch(0).position;
		}
		else if (Input.touchCount == 1)
		{
			Touch touch = Input.GetTouch(0);
			switch (touch.phase)
			{
				case TouchPhase.Began: Press(touch); break;
				case TouchPhase.Moved: OnTouchMoved(touch); break;
				case TouchPhase.Ended:
				case TouchPhase.Canceled: OnTouchEnded(touch); break;
			}
		}
		else if (Input.GetMouseButtonDown(0))
			Press(MouseTouch(TouchPhase.Began));
		else if (Input.GetMouseButtonUp(0))
			OnTouchEnded(MouseTouch(TouchPhase.Ended));
		else if (Input.GetMouseButton(0) && (Vector2)Input.mousePosition != _lastScreenPosition)
			OnTouchMoved(MouseTouch(TouchPhase.Moved));

		_lastTouchCount = Input.touchCount;
	}

	/// <summary>
	/// A new press starts as no drag, and pans only if OnTouchBegan accepts it (an override may
	/// refuse a press on a UI item).
	/// </summary>
	private void Press(Touch _touch)
	{
		drag = false;
		_pressed = false;
		OnTouchBegan(_touch);
	}

	private static Touch MouseTouch(TouchPhase _phase)
	{
		return new Touch { position = Input.mousePosition, phase = _phase };
	}

	private Vector2 ScreenToWorld(Vector2 _screenPosition)
	{
		return camera.ScreenToWorldPoint(_screenPosition);
	}

	protected virtual void OnTouchBegan(Touch _touch)
	{
		_pressed = true;
		_pressScreenPosition = _lastScreenPosition = _touch.position;
	}

	/// <summary>
	/// Moves the destination by the finger's move in world units, the other way, so the world
	/// under the finger follows it.
	/// </summary>
	protected virtual void OnTouchMoved(Touch _touch)
	{
		if (!_pressed)
			return;
		if (!drag && Vector2.Distance(_touch.position, _pressScreenPosition) < dragThreshold)
			return;

		drag = true;
		Vector2 delta = ScreenToWorld(_lastScreenPosition) - ScreenToWorld(_touch.position);
		_destPosition.x += delta.x;
		_destPosition.y += delta.y;
		_lastScreenPosition = _touch.position;
	}

	protected virtual void OnTouchEnded(Touch _touch)
	{
		_pressed = false;
		_lastScreenPosition = _touch.position;
	}

	/// <summary>
	/// A positive delta zooms out (larger orthographic size), a negative one zooms in.
	/// </summary>
	protected virtual void OnPinchZoom(float _zoomDelta)
	{
		if (zoomLocked)
			return;

		_destZoom = Mathf.Clamp(_destZoom + _zoomDelta, minZoom, maxZoom);
	}

	protected virtual void UpdatePosition(float _dt)
	{
		_currPosition = Vector3.Lerp(_currPosition, _destPosition, _dt);
		ClampZoomAndMovement();
		transform.position = _currPosition;
	}

	protected virtual void UpdateZoom(float _dt)
	{
		_currZoom = Mathf.Lerp(_currZoom, _destZoom, _dt);
		ClampZoomAndMovement();
		camera.orthographicSize = _currZoom;
	}

	/// <summary>
	/// Keeps the zoom within minZoom..maxZoom, and the view (current and destination) inside
	/// contentBounds; on an axis where the view is wider than the content, the view is centred on
	/// it. Empty contentBounds (not set) do not limit the position.
	/// </summary>
	protected void ClampZoomAndMovement()
	{
		_currZoom = Mathf.Clamp(_currZoom, minZoom, maxZoom);
		_destZoom = Mathf.Clamp(_destZoom, minZoom, maxZoom);

		if (contentBounds.size == Vector3.zero)
			return;

		float aspect = HalfViewWidthPerSize();
		_currPosition = ClampToContent(_currPosition, aspect * _currZoom, _currZoom);
		_destPosition = ClampToContent(_destPosition, aspect * _destZoom, _destZoom);
	}

	private Vector3 ClampToContent(Vector3 _position, float _halfWidth, float _halfHeight)
	{
		Vector3 min = contentBounds.min;
		Vector3 max = contentBounds.max;
		_position.x = _halfWidth * 2f >= contentBounds.size.x ? contentBounds.center.x : Mathf.Clamp(_position.x, min.x + _halfWidth, max.x - _halfWidth);
		_position.y = _halfHeight * 2f >= contentBounds.size.y ? contentBounds.center.y : Mathf.Clamp(_position.y, min.y + _halfHeight, max.y - _halfHeight);
		return _position;
	}

	/// <summary>
	/// Half the view's width per unit of orthographic size (the screen's aspect), read from the
	/// camera's viewport.
	/// </summary>
	private float HalfViewWidthPerSize()
	{
		if (camera.orthographicSize <= 0f)
			return 0f;

		Vector3 center = camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0f));
		Vector3 right = camera.ViewportToWorldPoint(new Vector3(1f, 0.5f, 0f));
		return (right.x - center.x) / camera.orthographicSize;
	}
}
