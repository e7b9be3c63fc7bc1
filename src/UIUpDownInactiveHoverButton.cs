using UnityEngine;

/// <summary>
/// A button with up, down, hover and inactive looks, driven by the tk2dUIItem on its object: one
/// state object is active at a time. A missing down, hover or inactive object shows the up one.
/// </summary>
public class UIUpDownInactiveHoverButton : MonoBehaviourAG
{
	public enum State
	{
		Up,
		Down,
		HoverOver,
		Inactive,
	}

	public tk2dUIItem uiItem;

	public GameObject upStateGO;
	public GameObject downStateGO;
	public GameObject hoverOverStateGO;
	public GameObject inactiveStateGO;

	private bool _isDown;
	private bool _isHoverOver;
	private bool _isInactive;

	public State state
	{
		get
		{
			if (_isInactive)
				return State.Inactive;
			if (_isDown)
				return State.Down;
			if (_isHoverOver)
				return State.HoverOver;
			return State.Up;
		}
	}

	public virtual void Awake()
	{
		SetState();
	}

	/// <summary>
	/// The item's events are joined here rather than in Awake, so subclasses that override Awake
	/// still follow the item.
	/// </summary>
	protected virtual void OnEnable()
	{
		SetState();

		if (uiItem == null)
			uiItem = GetComponent<tk2dUIItem>();
		if (uiItem == null)
			return;

		uiItem.OnDown += OnDown;
		uiItem.OnUp += OnUp;
		uiItem.OnHoverOverUIItem += OnHoverOver;
		uiItem.OnHoverOutUIItem += OnHoverOut;
	}

	protected virtual void OnDisable()
	{
		if (uiItem == null)
			return;

		uiItem.OnDown -= OnDown;
		uiItem.OnUp -= OnUp;
		uiItem.OnHoverOverUIItem -= OnHoverOver;
		uiItem.OnHoverOutUIItem -= OnHoverOut;

		_isDown = false;
		_isHoverOver = false;
	}

	public void SetInActive(bool _inactive)
	{
		_isInactive = _inactive;
		SetState();
	}

	private void OnDown()
	{
		_isDown = true;
		SetState();
	}

	private void OnUp()
	{
		_isDown = false;
		SetState();
	}

	private void OnHoverOver(tk2dUIItem _item)
	{
		_isHoverOver = true;
		SetState();
	}

	private void OnHoverOut(tk2dUIItem _item)
	{
		_isHoverOver = false;
		SetState();
	}

	private void SetState()
	{
		GameObject shown = null;
		switch (state)
		{
			case State.Inactive:
				shown = inactiveStateGO;
				break;
			case State.Down:
				shown = downStateGO;
				break;
			case State.HoverOver:
				shown = hoverOverStateGO;
				break;
		}
		if (shown == null)
			shown = upStateGO;

		SetStateGO(upStateGO, shown);
		SetStateGO(downStateGO, shown);
		SetStateGO(hoverOverStateGO, shown);
		SetStateGO(inactiveStateGO, shown);
	}

	private void SetStateGO(GameObject _stateGO, GameObject _shown)
	{
		if (_stateGO != null)
			_stateGO.SetActive(_stateGO == _shown);
	}
}
