// Stand-in for 2D Toolkit (tk2d): the UI items and controls. There is no touch or mouse hit-testing here:
// the host or a test presses an item with its Simulate* calls, and the item raises its events in tk2d's
// order (down, up, click) while tk2dUIManager knows the pressed item.
using System.Collections.Generic;
using UnityEngine;

public struct tk2dUITouch
{
	public Vector2 position;  // screen position

	public tk2dUITouch(Vector2 position)
	{
		this.position = position;
	}
}

public class tk2dUIItem : MonoBehaviourAG
{
	public event System.Action OnDown;
	public event System.Action OnUp;
	public event System.Action OnClick;
	public event System.Action<tk2dUIItem> OnDownUIItem;
	public event System.Action<tk2dUIItem> OnClickUIItem;
	public event System.Action<tk2dUIItem> OnHoverOverUIItem;
	public event System.Action<tk2dUIItem> OnHoverOutUIItem;

	// Whether a click waits to see if a second one follows; the presses simulated here are single clicks.
	public bool waitForDoubleClick;

	/// <summary>The touch of the last press: the mouse position when it was simulated.</summary>
	public tk2dUITouch Touch { get; private set; }

	/// <summary>True when the item's object is this item's object or below it.</summary>
	public bool CheckIsUIItemChildOfMe(tk2dUIItem item)
	{
		if (item == null) return false;
		for (Transform t = item.transform; t != null; t = t.parent)
			if (t == transform) return true;
		return false;
	}

	// ---- Host-facing: presses and hovers, as tk2d raises them for a touch or the mouse on this item ----

	/// <summary>A full press and release on the item: down, up, click.</summary>
	public void SimulateClick()
	{
		if (SimulateDown()) SimulateUp(true);
	}

	/// <summary>A press on the item: it becomes the manager's pressed item, then OnDown and OnDownUIItem are raised.
	/// False (and nothing raised) when the item is inactive or disabled, as a hidden button takes no touch.</summary>
	public bool SimulateDown()
	{
		if (!Live()) return false;
		Touch = new tk2dUITouch(Input.mousePosition);
		tk2dUIManager.Instance.PressedUIItem = this;
		if (OnDown != null) OnDown();
		if (OnDownUIItem != null) OnDownUIItem(this);
		return true;
	}

	/// <summary>The release: OnUp, then OnClick and OnClickUIItem when it counts as a click (released on the item);
	/// then the manager has no pressed item.</summary>
	public void SimulateUp(bool click)
	{
		Touch = new tk2dUITouch(Input.mousePosition);
		if (OnUp != null) OnUp();
		if (click && Live())
		{
			if (OnClick != null) OnClick();
			if (OnClickUIItem != null) OnClickUIItem(this);
		}
		tk2dUIManager manager = tk2dUIManager.Instance;
		if (manager.PressedUIItem == this) manager.PressedUIItem = null;
	}

	public void SimulateHoverOver()
	{
		if (Live() && OnHoverOverUIItem != null) OnHoverOverUIItem(this);
	}

	public void SimulateHoverOut()
	{
		if (OnHoverOutUIItem != null) OnHoverOutUIItem(this);
	}

	bool Live()
	{
		if (this == null) return false;
		if (!gameObject.activeInHierarchy) { Debug.LogWarning("tk2dUIItem " + name + " is not active: the press is ignored"); return false; }
		if (!enabled) { Debug.LogWarning("tk2dUIItem " + name + " is disabled: the press is ignored"); return false; }
		return true;
	}
}

/// <summary>Knows the item being pressed and the UI cameras. Found in the scene, or created when first asked for.</summary>
public class tk2dUIManager : MonoBehaviour
{
	static tk2dUIManager instance;
	static readonly List<tk2dUICamera> cameras = new List<tk2dUICamera>();

	public static tk2dUIManager Instance
	{
		get
		{
			if (instance == null) instance = FindObjectOfType<tk2dUIManager>();
			if (instance == null) instance = new GameObject("tk2dUIManager").AddComponent<tk2dUIManager>();
			return instance;
		}
	}

	/// <summary>The item under a press, from its down until its release; null when none is pressed.</summary>
	public tk2dUIItem PressedUIItem { get; internal set; }

	public static void RegisterCamera(tk2dUICamera cam)
	{
		cameras.RemoveAll(c => c == null);
		if (cam != null && !cameras.Contains(cam)) cameras.Add(cam);
	}
}

/// <summary>Base of the controls driven by a tk2dUIItem: by default the item on the same object.</summary>
public class tk2dUIBaseItemControl : MonoBehaviourAG
{
	[SerializeField] tk2dUIItem _uiItem;

	public tk2dUIItem uiItem
	{
		get { if (_uiItem == null) _uiItem = GetComponent<tk2dUIItem>(); return _uiItem; }
		set { _uiItem = value; }
	}
}

/// <summary>A button that flips IsOn on each click of its item, raising OnToggle whenever IsOn changes.</summary>
public class tk2dUIToggleButton : tk2dUIBaseItemControl
{
	[SerializeField] bool isOn;
	tk2dUIItem _hooked;

	public event System.Action<tk2dUIToggleButton> OnToggle;

	public bool IsOn
	{
		get { return isOn; }
		set
		{
			if (isOn == value) return;
			isOn = value;
			if (OnToggle != null) OnToggle(this);
		}
	}

	void OnEnable() { Hook(); }
	void Start() { Hook(); }
	void OnDisable() { if (_hooked != null) _hooked.OnClick -= Toggle; _hooked = null; }

	void Hook()
	{
		tk2dUIItem item = uiItem;
		if (item == _hooked) return;
		if (_hooked != null) _hooked.OnClick -= Toggle;
		_hooked = item;
		if (item != null) item.OnClick += Toggle;
	}

	void Toggle()
	{
		IsOn = !IsOn;
	}
}

/// <summary>A scrollbar: Value from 0 to 1, OnScroll raised when it changes. A press on the bar's item sets Value
/// from where it lands along the bar (from this object's position, scrollBarLength long, rightwards or downwards).</summary>
public class tk2dUIScrollbar : MonoBehaviourAG
{
	public enum Axes { XAxis, YAxis }

	public Axes scrollAxes = Axes.XAxis;
	public tk2dUIItem barUIItem;
	public float scrollBarLength = 1f;
	public float scrollWheelPercent = 0.1f;  // Value change per unit of scroll-wheel change
	[SerializeField] float value;
	tk2dUIItem _hooked;

	public event System.Action<tk2dUIScrollbar> OnScroll;

	public float Value
	{
		get { return value; }
		set
		{
			float v = System.Math.Clamp(value, 0f, 1f);
			if (v == this.value) return;
			this.value = v;
			if (OnScroll != null) OnScroll(this);
		}
	}

	public void TrackHoverScrollWheelChange(float change)
	{
		Value += change * scrollWheelPercent;
	}

	/// <summary>The world point of the press on the item, in the item's plane, seen through the main camera.</summary>
	protected virtual Vector3 CalculateClickWorldPos(tk2dUIItem btn)
	{
		Camera cam = Camera.main;
		if (cam == null) return btn.transform.position;
		Vector2 p = btn.Touch.position;
		Vector3 world = cam.ScreenToWorldPoint(new Vector3(p.x, p.y, btn.transform.position.z - cam.transform.position.z));
		world.z = btn.transform.position.z;
		return world;
	}

	void OnEnable() { Hook(); }
	void Start() { Hook(); }
	void OnDisable() { if (_hooked != null) _hooked.OnDownUIItem -= OnBarDown; _hooked = null; }

	void Hook()
	{
		if (barUIItem == _hooked) return;
		if (_hooked != null) _hooked.OnDownUIItem -= OnBarDown;
		_hooked = barUIItem;
		if (_hooked != null) _hooked.OnDownUIItem += OnBarDown;
	}

	void OnBarDown(tk2dUIItem item)
	{
		if (scrollBarLength <= 0) return;
		Vector3 offset = CalculateClickWorldPos(item) - transform.position;
		Value = (scrollAxes == Axes.XAxis ? offset.x : -offset.y) / scrollBarLength;
	}
}

/// <summary>A mask of the given size over the UI behind it; nothing is drawn, so Build only keeps the size.</summary>
public class tk2dUIMask : MonoBehaviour
{
	public Vector2 size = new Vector2(1, 1);

	public void Build()
	{
	}
}
