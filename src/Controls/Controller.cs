/*
 * Owns the Control views for one place, keyed by level name, and shows or hides them through the
 * inherited tween. AddLevel loads each view prefab as a child. SetLevel only records the level to
 * switch to; the switch happens in SetControlsLevel, which runs when hiding finishes, or at once
 * through SetLevelImmediately when not shown. Clicks arrive from Control as ControlContent:
 * OnClickButton adds the price to the player's oxygen and raises OnAction, and hover events raise
 * OnHoverOver or OnHoverOut. It also keeps its initial position, rescales when the camera zoom
 * changes while shown, and keeps the sell price in step with the building.
 */
using System.Collections.Generic;

using Buildings;

using InfoTables;

using UnityEngine;

using UI;

namespace Controls
{
	/// <summary>
	/// Root of all Controllers, manages all Controls and apply callback actions.
	/// </summary>
	public class Controller : UITweenAdjustedByDPI
	{
		/// <summary>
		/// Callback, when action is applied.
		/// </summary>
		public System.Action<ControlContent> OnAction;

		/// <summary>
		/// Callback, when button is pressed is pressed in in mouse hover over button.
		/// </summary>
		public System.Action<ControlContent> OnHoverOver;

		/// <summary>
		/// Callback when button is unpressed or mouse is out.
		/// </summary>
		public System.Action<ControlContent> OnHoverOut;

		/// <summary>
		/// The keys are also the child GameObject names, which SetControlsLevel finds with
		/// FindChild.
		/// </summary>
		private Dictionary<string, Control> levels = new Dictionary<string, Control>();

		public InfoTable infoTable;

		private Player _player = Singleton<Player>.GetInstance();
		/// <summary>
		/// Level waiting to be applied the next time hiding finishes.
		/// </summary>
		private string _currControlLevel;
		/// <summary>
		/// Zoom at the last rescale; AdjustControlsSize compares against it.
		/// </summary>
		private float _oldCameraZoom;

		public string currentControlID { get; set; }

		public bool shown
		{
			get { return status == UITween.TweenStatus.Shown; }
		}
		
		public bool hiding
		{
			get { return status == UITween.TweenStatus.Hide; }
		}

		public PlaceController placeController
		{
			get
			{
				if (parent == null)
					return null;

				return parent.GetComponent<PlaceController>();
			}
		}

		public Control.State state
		{
			get { 
				if (currentControl == null) {
					return Control.State.Inactive;
				}

				return currentControl.state; 
			}
		}

		public Building building
		{
			get;
			set;
		}

		public Control currentControl
		{
			get; set;
		}

		/// <summary>
		/// Captured from the position on first read, then fixed; SetPosition keeps its z.
		/// </summary>
		protected UnityEngine.Vector3 initPosition
		{
			get
			{
				if(_initPositionSet == false)
				{
					_initPosition = base.position;
					_initPositionSet = true;
				}

				return this._initPosition;
			}
		}

		private Vector3 _initPosition;
		private bool _initPositionSet = false;

		protected override float dpiScale
		{
			get { return base.dpiScale * 1.3f; }
		}

		/// <summary>
		/// Initialize Controls, create static values.
		/// </summary>
		protected override void Awake()
		{
			onDownScale = new Vector3(0, 0, 1);
			onUpScale = new Vector3(1, 1, 1);
			tweenDuration = 0.25f;

			// The info table is loaded as a child and given a reference back to this controller.
			infoTable = MonoSingleton<ResourceManager>.GetInstance().GetObject<InfoTables.InfoTable>(ResourceType.UI, "InfoTable", transform);
			infoTable.controller = this;
			_oldCameraZoom = MonoSingleton<Camera2D>.GetInstance().orthographicSize;

			AddKinematicRigidBody();
			// Starts inactive until it is shown.
			SetActive(false);
		}

		protected virtual void LateUpdate()
		{
			AdjustControlsSize();
		}

		/// <summary>
		/// Rescales only while shown and not hiding, and only when the zoom has changed. A zoom
		/// change made while hidden is picked up on the first shown frame, because _oldCameraZoom
		/// is not updated until then.
		/// </summary>
		private void AdjustControlsSize()
		{
			if (hiding) {
				return;
			}

			var orthographicSize = MonoSingleton<Camera2D>.GetInstance().orthographicSize;

			if(_oldCameraZoom != orthographicSize && shown) {
				transform.localScale = Vector3.one * dpiScale;

				_oldCameraZoom = orthographicSize;
			}
		}

		private void AddKinematicRigidBody()
		{
			Rigidbody rigidbody = gameObject.AddComponent<Rigidbody>();
			rigidbody.isKinematic = true;
		}

		public void SetPosition(Vector2 p)
		{
			position = new Vector3(p.x, p.y, initPosition.z);
		}

		public void RestorePosition()
		{
			position = initPosition;
		}

		private PlaceControllersManager placeControllersManager
		{
			get
			{
				return MonoSingleton<PlaceControllersManager>.Instance;
			}
		}

		/// <summary>
		/// Registers this controller as the one in use before the base show runs. The sell price is
		/// refreshed and upgrade buttons are disabled if the building can't act.
		/// </summary>
		protected override void _OnShow()
		{
			placeControllersManager.currUsedPlaceControls = placeController;

			base._OnShow();

			SetActive(true);

			if (currentControl == null) {
				return;
			}

			UpdateSellPrice();

			currentControl.OnShow();
			UpdateDisabledButtons();
		}

		protected override void _OnHide()
		{
			placeControllersManager.currUsedPlaceControls = null;

			base._OnHide();
			if (currentControl == null) {
				return;
			}

			currentControl.OnHide();
		}

		protected override void _OnShown()
		{
			base._OnShown();

			if (currentControl != null) {
				currentControl.OnShown();
			}
		}

		/// <summary>
		/// The pending level is applied here, while the controls are not visible. It is applied
		/// before UpdateDisabledButtons so the disabling reaches the new view.
		/// </summary>
		protected override void _OnHidden()
		{
			base._OnHidden();

			SetActive(false);

			SetControlsLevel(_currControlLevel);

			if (OnHidden != null) {
				OnHidden();
			}

			UpdateDisabledButtons();

			if (currentControl != null) {
				currentControl.OnHidden();
			}
		}

		public void UpdateControls()
		{
			if (shown)
				Hide();
			else
				Show();
		}

		/// <summary>
		/// Only disables buttons; nothing here enables them again.
		/// </summary>
		public void UpdateDisabledButtons()
		{
			if (building != null && !building.CanPerformAction()) {
				SetAllButtonsActive(false);
			}
		}

		public void SetAllButtonsActive(bool _active)
		{
			if (currentControl == null) {
				return;
			}

			currentControl.SetAllButtonsActive(_active, ControlType.UpgradeButton);
		}

		/// <summary>
		/// For Control level (Upgrade_Normal for example), add new upgrade for distinct view.
		/// </summary>
		/// <returns>The level.</returns>
		/// <param name="_levelIdentifier">Name of the view (Upgrade_Normal, Upgrade_Infected1, etc.).</param>
		/// <param name="_prefabName">Control view prefab name.</param>
		public void AddLevel(string _levelIdentifier, string _prefabName, System.Action<Control> _controlAction)
		{
			if (levels.ContainsKey(_levelIdentifier)) {
				Debug.LogError("Error key:" + _levelIdentifier + " contained in Controls!");
				return;
			}

			var levelControl = MonoSingleton<ResourceManager>.GetInstance().GetObject<Control>(ResourceType.UI, _prefabName);
			if (levelControl == null) {
				Debug.Log("Error, Control prefab " + _prefabName + " not found!");
				return;
			}

			levelControl.name = _levelIdentifier;
			levelControl.transform.parent = transform;
			levelControl.transform.localScale = Vector3.one;
			levelControl.transform.localPosition = Vector3.zero;

			if (_controlAction != null) {
				_controlAction(levelControl);
			}

			levels[_levelIdentifier] = levelControl;
			levelControl.SetActive(false);
		}

		/// <summary>
		/// Set view for all controls.
		/// </summary>
		/// <param name="_level">_level name.</param>
		public void SetLevel(string _level)
		{
			_currControlLevel = _level;
		}

		/// <summary>
		/// When shown, the switch still waits until hiding finishes.
		/// </summary>
		public void SetLevelImmediately(string _level)
		{
			SetLevel(_level);

			if (!shown) {
				SetControlsLevel(_level);
			}
		}

		/// <summary>
		/// Hiding triggers _OnHidden, which applies the new level.
		/// </summary>
		public void SetLevelWithUpdate(string _level)
		{
			SetLevel(_level);

			Hide();
		}

		/// <summary>
		/// Deactivates every view and resets the position, then activates the child with that name.
		/// If none is found, it logs and leaves currentControl as it was.
		/// </summary>
		private void SetControlsLevel(string _level)
		{
			currentControlID = _level;

			OnControl((_id, _control) => {
				_control.gameObject.SetActive(false);
			});

			RestorePosition();

			var levelControl = transform.FindChild(_level);
			if (levelControl != null) {

				currentControl = levelControl.GetComponent<Control>();
				currentControl.SetActive(true);

				UpdateSellPrice();

			} else {
				Debug.LogError("Error, unable to find Controls level " + _level);
			}
		}

		/// <summary>
		/// Shows the absolute sale price, e.g. -30 shows 30. A building must be set whenever the
		/// current view has a sell button.
		/// </summary>
		public void UpdateSellPrice()
		{
			if (currentControl == null) {
				return;
			}

			var sellButton = currentControl.sellButton;
			if (sellButton != null) {
				var salePrice = Mathf.Abs(building.salePrice);
				sellButton.SetPrice(salePrice);
				sellButton.SetInfoTableContent("sell_building", _info => {
					_info.SetColumn("oxygen_sale_price", salePrice);
				});
			}
		}

		public void SetControl(string _controlLevel, System.Action<Control> _controlAction)
		{
			// The dictionary indexer throws KeyNotFoundException for an unknown level.
			var control = levels[_controlLevel];
			if (control != null && _controlAction != null) {
				_controlAction(control);
			}
		}

		/// <summary>
		/// Call action for all button in current view.
		/// </summary>
		/// <param name="_controlAction">Callback action.</param>
		public void SetControl(System.Action<Control> _controlAction)
		{
			SetControl(_currControlLevel, _controlAction);
		}

		public void ShowAboutInfoTable(InfoTableContent _content)
		{
			if (_content == null || currentControl == null) {
				return;
			}

			var infoTable = currentControl.aboutBuildingTable;
			if (infoTable == null) {
				return;
			}

			infoTable.controller = this;
			infoTable.Show(_content);
		}

		/// <summary>
		/// Call action for all control levels, mostly used for set ActionID's.
		/// </summary>
		/// <param name="_controlAction">Callback control action.</param>
		public void OnControl(System.Action<int, Control> _controlAction)
		{
			if (levels == null) {
				return;
			}

			int i = 0;
			foreach (var level in levels) {
				if (_controlAction != null) {
					_controlAction(i++, level.Value);
				}
			}
		}

		/// <summary>
		/// Oxygen changes only when OnAction has a listener. Example: oxygen 100 and price -40
		/// leave 60 before OnAction runs.
		/// </summary>
		public void OnClickButton(ControlContent _content)
		{
			if (OnAction != null) {
				_player.oxygen += _content.price;
				OnAction(_content);
			}
		}

		public void OnHoverOverButton(ControlContent _content)
		{
			if (OnHoverOver != null) {
				OnHoverOver(_content);
			}
		}

		public void OnHoverOutButton(ControlContent _content)
		{
			if (OnHoverOut != null) {
				OnHoverOut(_content);
			}
		}

		/// <summary>
		/// Destroys every view's GameObject and empties the dictionary.
		/// </summary>
		public override void Destroy()
		{
			foreach(var level in levels) {
				Destroy(level.Value.gameObject);
			}

			levels.Clear();
		}

		public override string ToString()
		{
			var s = "Levels:\n";
			foreach (var level in levels) {
				s += level.Key + ": " + level.Value + "\n";
			}

			return s;
		}
	}
}
