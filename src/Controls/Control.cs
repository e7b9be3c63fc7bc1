/*
 * Holds one view of a Controller's buttons and routes tk2d button events to that Controller.
 * SetAction sets up a button by its index (action ID, type, icon, price) and records a
 * ControlContent under the action ID. Click and hover events later look that ID up by the event
 * item's name, which SetActionID made equal to the action ID, and pass the content to the
 * Controller. The view's state is worked out from its upgrade buttons each time it is read. The
 * Controller must be a component on the parent object, which Start asserts.
 */
using System.Collections.Generic;

using UnityEngine;

using InfoTables;

using Buildings;

// Control level view and set callback actions for button actions.

namespace Controls
{
	/// <summary>
	/// One level ("view") for the controls.
	/// </summary>
	public class Control : MonoBehaviourAG
	{
		/// <summary>
		/// Candidate positions for the info table; GetClosestInfoContainer picks among them.
		/// </summary>
		public InfoContainer[] infoContainers;

		/// <summary>
		/// Indexed by button ID in SetAction, GetButton, SetDisabled and UpdateAction; IDs outside
		/// the array are ignored and null slots are skipped.
		/// </summary>
		public ControlButton[] buttons;

		public AboutBuildingTable aboutBuildingTable;

		/// <summary>
		/// Keyed by action ID. The first entry for an ID stays, because AddButtonAction ignores
		/// duplicates.
		/// </summary>
		private Dictionary<string, ControlContent> _buttonActions = new Dictionary<string, ControlContent>();

		/// <summary>
		/// When the view state is computed, End outranks Active and Active outranks Inactive.
		/// </summary>
		public enum State
		{
			Active,
			Inactive,
			End
		}

		/// <summary>
		/// World position plus the unscaled localCenter offset; e.g. position (2, 3) with the
		/// default (0, -0.07) gives (2, 2.93).
		/// </summary>
		public Vector2 center
		{
			get
			{
				Vector2 position2 = position.ToVector2();
				Vector2 localCenter = this.localCenter;
				return new Vector2(position2.x + localCenter.x, position2.y + localCenter.y);
			}
		}

		/// <summary>
		/// Component-wise product with the controller's scale, e.g. (0.57, 0.35) at scale (2, 2)
		/// gives (1.14, 0.7); this needs a Controller on the parent.
		/// </summary>
		public Vector2 extentsScaled
		{
			get { return Vector2.Scale(extents, controller.localScale); }
		}

		public Vector2 localCenter = new Vector2(0f, -0.07f);

		public Vector2 extents = new Vector2(0.57f, 0.35f);

		/// <summary>
		/// Looked up with GetComponent on every read; null when there is no parent.
		/// </summary>
		public Controller controller
		{
			get
			{
				if (parent == null) return null;

				return parent.GetComponent<Controller>();
			}
		}

		public InfoTable infoTable
		{
			get { return controller != null ? controller.infoTable : null; }
		}

		// Get state by current life used buttons.
		public State state
		{
			// Only UpgradeButton entries count. Any End returns End, else any Active returns
			// Active, else Inactive, which includes a view with no upgrade buttons. Reading each
			// button's state runs that button's Update, so this read can switch buttons between
			// inactive and enabled.
			get {
				bool active = false;
				bool end = false;

				for (int i = 0; i < buttons.Length; i++) {
					var button = buttons[i];
					if (button != null && button.type == ControlType.UpgradeButton) {
						if (button.state == State.Active) {
							active = true;
						}

						if (button.state == State.End) {
							end = true;
						}
					}
				}

				if (end) {
					return State.End;
				}
				
				if (active) {
					return State.Active;
				}

				return State.Inactive;
			}
		}

		/// <summary>
		/// First SellButton in array order, or null if there is none.
		/// </summary>
		public ControlButton sellButton
		{
			get {
				for (int i = 0; i < buttons.Length; i++) {
					var button = buttons[i];
					if (button != null && button.type == ControlType.SellButton) {
						return button;
					}
				}

				return null;
			}
		}

		protected virtual void Awake()
		{
		}

		protected virtual void Start()
		{
			Assert.IsAssigned(transform.parent);
			Assert.IsAssigned(controller);
		}

		/// <summary>
		/// Draws the view's box in red in the editor, from center and extentsScaled.
		/// </summary>
		protected virtual void OnDrawGizmos()
		{
			Gizmos.color = Color.red;
			Gizmos.DrawWireCube(center, extentsScaled);
		}

		/// <summary>
		/// Compares squared distances, which keeps the same order as real distances without a
		/// square root. Containers that the info table reports as off screen are skipped. Returns
		/// null, with a log, when the array is null or no container is on screen.
		/// </summary>
		public InfoContainer GetClosestInfoContainer(Vector3 _position)
		{
			if (infoContainers == null) {
				return null;
			}

			InfoContainer info = null;
			// Starting at infinity lets the first on-screen container always win.
			float dist = float.PositiveInfinity;

			foreach(var container in infoContainers) {
				float tdist = (_position - container.position).sqrMagnitude;
				if(tdist < dist && !infoTable.IsOutOfScreen(container)) {
					info = container;
					dist = tdist;
				}
			}

			if (info == null) {
				Debug.Log("Error, closest container not found, maybe not set in Control?");
			}

			return info;
		}

		/// <summary>
		/// Checks the four corners of center ± size against the viewport. For the first corner that
		/// is outside, it shifts finalPosition by the gap from that corner to the screen edge and
		/// returns true. index is 0 for left, 1 top, 2 right, 3 bottom; the last test that matches
		/// wins. Example: a corner at x -5.2 with the left edge at -5 adds 0.2 to finalPosition.x.
		/// </summary>
		private bool IsOutOfScreen(Vector2 center, Vector2 size, out int index, out Vector2 finalPosition)
		{
			finalPosition = center;
			var point = new[] {
				center + new Vector2(-size.x, size.y),
				center + new Vector2(size.x, size.y),
				center + new Vector2(size.x, -size.y),
				center + new Vector2(-size.x, -size.y)
				};

			index = -1;
			// World-space bottom-left and top-right corners of the main camera's view; bb and br
			// are just these corners under other names.
			var bl = (Vector2)Camera.main.ViewportToWorldPoint(Vector2.zero);
			var tr = (Vector2)Camera.main.ViewportToWorldPoint(Vector2.one);
			var tl = new Vector2(bl.x, tr.y);
			var br = tr;
			var bb = bl;
			for (int i = 0; i < point.Length; i++) {
				var p = point[i];

				var vp = Camera.main.WorldToViewportPoint(p);
				bool horizont0 = vp.x < 0;
				bool vertical1 = vp.y > 1;
				bool horizont2 = vp.x > 1;
				bool vertical3 = vp.y < 0;
				if (horizont0) {
					finalPosition.x += tl.x - p.x;
					index = 0;
				}
				if (vertical1) {
					finalPosition.y += tl.y - p.y;
					index = 1;
				}
				if (horizont2) {
					finalPosition.x += br.x - p.x;
					index = 2;
				}
				if (vertical3) {
					finalPosition.y += bb.y - p.y;
					index = 3;
				}

				// Stops at the first corner that is outside, so later corners are not checked.
				if(index != -1) {
					
					return true;
				}
			}

			return false;
		}

		public void OnShow()
		{
			float orthographicSize = MonoSingleton<Camera2D>.Instance.orthographicSize;
		}

		public void OnHide()
		{
			infoTable.Hide();
		}

		public void OnShown()
		{
		}

		/// <summary>
		/// Moves the Controller back to its initial position once hiding has finished.
		/// </summary>
		public void OnHidden()
		{
			controller.RestorePosition();
		}

		/// <summary>
		/// Items whose name has no registered action are ignored.
		/// </summary>
		public void OnControlButtonClicked(tk2dUIItem _item)
		{
			if (_buttonActions.ContainsKey(_item.name)) {
				controller.OnClickButton(_buttonActions[_item.name]);
			}
		}

		public void OnControlButtonHoverOver(tk2dUIItem _item)
		{
			if (_buttonActions.ContainsKey(_item.name)) {
				controller.OnHoverOverButton(_buttonActions[_item.name]);
			}
		}

		public void OnControlButtonHoverOut(tk2dUIItem _item)
		{
			if (_buttonActions.ContainsKey(_item.name)) {
				controller.OnHoverOutButton(_buttonActions[_item.name]);
			}
		}

		public void SetDisabled(int buttonID)
		{
			if(buttonID < 0 || buttonID >= buttons.Length) {
				return;
			}

			var button = buttons[buttonID];
			if (button != null) {
				button.DisableUpgrade();
			}
		}

		/// <summary>
		/// Affects only buttons of the given type; true enables them, false disables them.
		/// </summary>
		public void SetAllButtonsActive(bool active, ControlType controlType)
		{
			foreach (var controlButton in buttons) {
				if (controlButton == null) {
					continue;
				}

				if (controlButton != null && controlButton.type == controlType) {
					if (active) {
						controlButton.EnableUpgrade();
					} else {
						controlButton.DisableUpgrade();
					}
				}
			}
		}

		private void AddButtonAction(string _action, ControlContent _content)
		{
			if (_content == null) {
				return;
			}

			if (_buttonActions.ContainsKey(_action)) {
				return;
			}

			_buttonActions.Add(_action, _content);
		}

		/// <summary>
		/// Lets a caller change one button in place; does nothing if the index is out of range or
		/// the slot or action is null.
		/// </summary>
		public void UpdateAction(int buttonID, System.Action<ControlButton> controlAction)
		{
			if (buttonID < 0 || buttonID >= buttons.Length) {
				return;
			}

			var controlButton = buttons[buttonID];
			if (controlAction != null && controlButton != null) {
				controlAction(controlButton);
			}
		}

		/// <summary>
		/// Example usage: controller.SetAction(0, ActionID: "Add", Icon:AddIcon)
		/// </summary>
		/// <returns>The action.</returns>
		/// <param name="_buttonID">Button ID.</param>
		/// <param name="_action">Action.</param>
		/// <param name="_iconName">Sprite icon name.</param>
		public ControlButton SetAction(int _buttonID, string _action, string _iconName)
		{
			// Default type is OtherButton with price 0.
			return SetAction(ControlType.OtherButton, _buttonID, _action, _iconName, 0);
		}

		public ControlButton SetAction(ControlType _type, int _buttonID, string _action, string _iconName)
		{
			return SetAction(_type, _buttonID, _action, _iconName, 0);
		}

		public ControlButton SetAction(ControlType _type, int _buttonID, string _action, string _iconName, int _price)
		{
			return SetAction(_type, _buttonID, _action, _iconName, _price, false);
		}

		/// <summary>
		/// Returns null and registers nothing for a bad index or an empty slot. SetActionID runs
		/// first because it renames the GameObject, and that name is the key the click and hover
		/// events use. SetIcon replaces all icon children, and SetPrice updates the price label.
		/// </summary>
		public ControlButton SetAction(ControlType _type, int buttonID, string _action, string _iconName, int _price, bool _locked)
		{
			if (buttonID < 0 || buttonID >= buttons.Length) {
				return null;
			}

			var controlButton = buttons[buttonID];
			if (controlButton == null) {
				return null;
			}

			controlButton.SetActionID(_action);
			controlButton.SetType(_type);
			controlButton.SetIcon(_iconName);
			controlButton.SetPrice(_price);

			AddButtonAction(_action, new ControlContent(this, controlButton));

			return controlButton;
		}

		public ControlButton GetButton(int _buttonID)
		{
			if (_buttonID < 0 || _buttonID >= buttons.Length) {
				return null;
			}

			return buttons[_buttonID];
		}
	}
}
