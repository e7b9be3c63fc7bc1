/*
 * Drives one button of a Control. Awake wires its tk2dUIItem events; clicks and hovers go to the
 * parent Control, which passes them to the Controller, and hovering shows the matching info table
 * content. Three flags, disabled, inactive and endUpgrade, decide the state that Control reads.
 * Each frame Update checks the player's oxygen plus the price against zero: the button goes
 * inactive when the player can't afford it and comes back when they can. DisableUpgrade,
 * SetUpgradeInactive and SetEndUpgrade save the current icon and put in a locked, "_Inactive" or
 * end icon; EnableUpgrade restores the saved icon.
 */
using UnityEngine;

using InfoTables;

using Buildings;

namespace Controls
{
	/// <summary>
	/// Control button is child of a Control.
	/// </summary>
	public class ControlButton : MonoBehaviourAG {
		/// <summary>
		/// StoreIcon never saves this icon as oldIcon.
		/// </summary>
		private const string upgradeAcceptID = "UpgradeAccept";
		private const string upgradeAcceptSmallID = "UpgradeAccept_Small";
		private bool _disabled;

		public UI.Help.InteractiveArrow helpArrow;
		private Player _player = Singleton<Player>.GetInstance();

		/// <summary>
		/// Signal if upgrade is currently disabled or enabled.
		/// </summary>
		/// <value><c>true</c> if disabled; otherwise, <c>false</c>.</value>
		public bool disabled {
			get { return _disabled; }
			set { _disabled = value; }
		}

		/// <summary>
		/// Signal if upgrade is in last level (so upgrade is ended).
		/// </summary>
		/// <value><c>true</c> if end upgrade; otherwise, <c>false</c>.</value>
		public bool endUpgrade { get; set; }

		/// <summary>
		/// Signal if upgrade is on last level, but inactive (minimal level needed is reached, for example death level).
		/// </summary>
		/// <value><c>true</c> if inactive; otherwise, <c>false</c>.</value>
		public bool inactive { get; set; }

		/// <summary>
		/// Type of the control [button].
		/// UpgradeButton,
		///OtherButton,
		///OneClickButton
		/// </summary>
		/// <value>The type.</value>
		public ControlType type { get; set; }

		/// <summary>
		/// Price for current upgrade.
		/// </summary>
		/// <value>The price.</value>
		public int price { get; set; }

		/// <summary>
		/// ActionID for current button, which notice parent controller with ControlAction.
		/// </summary>
		/// <value>The action.</value>
		public string action { get; set; }

		/// <summary>
		/// Only for upgrade types, signal which upgrade needs to be applied after click.
		/// </summary>
		/// <value>The control I.</value>
		public int controlID { get; set; }

		/// <summary>
		/// Current icon sprite.
		/// </summary>
		/// <value>The icon.</value>
		public string icon { get; set; }
		/// <summary>
		/// Icon saved by StoreIcon before a swap. When it is null, EnableUpgrade falls back to the
		/// first icon this button ever added.
		/// </summary>
		public string oldIcon { get; set; }

		public Control control {
			get {
				if (parent == null)
					return null;

				return parent.GetComponent<Control>();
			}
		}

		public Controller controller {
			get {
				if (control == null) {
					return null;
				}

				return control.controller;
			}
		}

		public tk2dUIItem uiItem {
			get;
			set;
		}

		public InfoTable infoTable {
			get;
			set;
		}

		/// <summary>
		/// Runs Update first so the flags match the current oxygen. endUpgrade is checked before
		/// disabled because SetEndUpgrade sets both, so a finished button reads End rather than
		/// Inactive.
		/// </summary>
		public Control.State state {
			get { 
				Update();

				if (endUpgrade) {
					return Control.State.End;
				}

				if (disabled) {
					return Control.State.Inactive;
				}

				if (inactive) {
					return Control.State.Inactive;
				}

				return Control.State.Active;
			}
		}

		/// <summary>
		/// True only when there is an arrow and the parent's place controller is a
		/// PlaceControllerWithHelp.
		/// </summary>
		public bool hasHelp
		{
			get {
				if(helpArrow == null || controller == null) {
					return false;
				}

				return controller.placeController is PlaceControllerWithHelp;
			}
		}

		protected SoundEffects.SoundManager sound
		{
			get { return SoundEffects.SoundManager.GetInstance(); }
		}

		public InfoTables.InfoTableContent currInfoTableContent
		{
			get;
			set;
		}
		
		public InfoTables.InfoTableContent infoTableContent
		{
			get;
			set;
		}

		public InfoTables.InfoTableContent lockedInfoTableContent
		{
			get;
			set;
		}

		public InfoTables.InfoTableContent upgradeEndInfoTableContent
		{
			get;
			set;
		}

		/// <summary>
		/// True between OnDown and OnUp; hover events are ignored while the button is pressed.
		/// </summary>
		private bool _onDown {
			get;
			set;
		}

		private void OnEnabled()
		{
		}

		private void Awake()
		{
			uiItem = GetComponent<tk2dUIItem>();
			Assert.IsAssigned(uiItem);

			uiItem.OnDown += (() => { _onDown = true;  });
			uiItem.OnUp += (() => { _onDown = false; });
			uiItem.OnHoverOverUIItem += OnHoverOver;
			uiItem.OnHoverOutUIItem += OnHoverOut;
			uiItem.waitForDoubleClick = false;
			uiItem.OnClickUIItem += OnClick;

			Assert.IsAssigned(iconContainer, transform);

			// May be null. EnableUpgrade, DisableUpgrade, SetUpgradeInactive and SetEndUpgrade
			// then return early and leave the flags as they are.
			_uiHoverButton = GetComponent<UIUpDownInactiveHoverButton>();

			// Fixed contents shown for the locked and finished states.
			lockedInfoTableContent = new InfoTables.InfoTableContent("locked_upgrade");
			upgradeEndInfoTableContent = new InfoTables.InfoTableContent("upgrade_end");
		}

		/// <summary>
		/// A help arrow is registered only when help applies; otherwise its object is destroyed.
		/// </summary>
		private void Start()
		{
			if(helpArrow != null) {
				if (hasHelp) {
					helpArrow.Register();
				} else {
					Destroy(helpArrow.gameObject);
				}
			}
		}

		public tk2dTextMesh priceText;

		public Transform iconContainer;

		/// <summary>
		/// price is negative for a purchase. Example: oxygen 30 and price -50 give -20, so the
		/// button goes inactive; at oxygen 50 the sum is 0 and EnableUpgrade runs. A disabled
		/// button is never switched here.
		/// </summary>
		private void Update()
		{
			var oxygen = _player.oxygen + price;

			if(!disabled) {
				if (!inactive && oxygen < 0) {
					SetUpgradeInactive();
				}

				if(inactive && oxygen >= 0) {
					EnableUpgrade();
				}
			}
		}

		/// <summary>
		/// Builds new content and lets the callback fill it; what hovering shows does not change.
		/// </summary>
		public void SetInfoTableContentWithoutShow(string _localizationID, System.Action<InfoTableContent> _tableSetupAction)
		{
			infoTableContent = new InfoTables.InfoTableContent(_localizationID);

			if (_tableSetupAction != null) {
				_tableSetupAction(infoTableContent);
			}
		}

		public void SetInfoTableContent(string _localizationID, System.Action<InfoTableContent> _tableSetupAction)
		{
			SetInfoTableContentWithoutShow(_localizationID, _tableSetupAction);

			SetInfoToShow(infoTableContent);
		}

		public void SetInfoTableContent(string _localizationID)
		{
			SetInfoTableContent(_localizationID, null);
		}

		/// <summary>
		/// Once the end content is current, this method never replaces it; only EnableUpgrade's
		/// direct assignment does.
		/// </summary>
		public void SetInfoToShow(InfoTableContent _content)
		{
			if(currInfoTableContent == upgradeEndInfoTableContent) {
				return;
			}

			currInfoTableContent = _content;
		}

		/// <summary>
		/// Works only while the controller is fully shown and not hiding. The table is placed at
		/// the on-screen container nearest this button.
		/// </summary>
		private void ShowInfo()
		{
			if (!control.controller.shown || control.controller.hiding) {
				return;
			}

			var container = control.GetClosestInfoContainer(position);
			control.infoTable.Show(container, currInfoTableContent);
		}

		private void HideInfo()
		{
			if (!control.controller.shown || control.controller.hiding) {
				return;
			}

			control.infoTable.Hide();
		}

		private void OnHoverOut(tk2dUIItem _button)
		{
			if (_onDown)
				return;

			control.OnControlButtonHoverOut(_button);
			HideInfo();
		}

		private void OnHoverOver(tk2dUIItem _button)
		{
			if (_onDown)
				return;

			control.OnControlButtonHoverOver(_button);
			ShowInfo();
		}

		private void LateUpdate()
		{
		}

		/// <summary>
		/// For a usable button, the Controller adds the price to the player's oxygen and raises its
		/// action. A hover-out is then sent so listeners clear their hover state. For an unusable
		/// button, only the hover-out and HideInfo run.
		/// </summary>
		private void OnClick(tk2dUIItem _item)
		{
			if (!disabled && !inactive) {
				control.OnControlButtonClicked(_item);
				control.OnControlButtonHoverOut(_item);

				sound.Play("SND_Buy_Button_Click");
			} else {
				control.OnControlButtonHoverOut(_item);
				HideInfo();
			}
		}

		/// <summary>
		/// Scales a sphere's radius or a box's size; other collider types are left as they are.
		/// </summary>
		private void ScaleCollider(float _scale)
		{
			var collider = GetComponent<Collider>();
			if (collider == null) {
				return;
			}

			if(collider is SphereCollider) {
				((SphereCollider)collider).radius *= _scale;
			} else if (collider is BoxCollider) {
				((BoxCollider)collider).size *= _scale;
			}
		}
		
		/// <summary>
		/// The GameObject name is the key that Control uses to find this button's ControlContent.
		/// </summary>
		public void SetActionID(string _actionID)
		{
			name = _actionID;
			action = _actionID;
		}

		public void SetType(ControlType _type)
		{
			type = _type;

			if(type == ControlType.OneClickButton) {
				uiItem.waitForDoubleClick = false;
			}
		}

		/// <summary>
		/// The stored price keeps its sign. The label hides -1 and shows the absolute value
		/// otherwise, e.g. -50 shows "50".
		/// </summary>
		public void SetPrice(int _price)
		{
			price = _price;
			if(priceText == null) {
				return;
			}

			priceText.text = (price == -1) ? "" : Mathf.Abs(_price).ToString();
		}

		/// <summary>
		/// Loads the icon object, puts it under iconContainer keeping its scale and local offset,
		/// and moves it -0.05 on z. If the icon is missing it logs and leaves icon unchanged. The
		/// first icon added is remembered as _initIconName.
		/// </summary>
		public void AddIcon(string _iconName)
		{
			var iconObject = MonoSingleton<ResourceManager>.GetInstance().GetObject(ResourceType.Icons, _iconName);
			if (iconObject == null) {
				Debug.Log("Error, Control icon " + _iconName + " not found!");
				return;
			}

			var offset = iconObject.transform.localPosition;

			icon = _iconName;

			var scale = iconObject.transform.localScale;
			iconObject.name = _iconName;
			iconObject.transform.parent = iconContainer;
			iconObject.transform.localScale = scale;
			iconObject.transform.localPosition = offset + new Vector3(0, 0, -0.05f);

			if(_initIconName == null) {
				_initIconName = _iconName;
			}
		}

		/// <summary>
		/// Load new icon with ControlContent name _iconName.
		/// </summary>
		/// <param name="_iconName">Icon name.</param>
		public void SetIcon(string _iconName)
		{
			// Removes every existing icon child before adding the new one.
			foreach(Transform transf in iconContainer) {
				if (transf != null) {
					Destroy(transf.gameObject);
				}
			}

			AddIcon(_iconName);
		}

		public void IncreaseIndicatorLevel()
		{
			if (_uiHoverButton == null) {
				return;
			}

			var buttonWithIndicators = _uiHoverButton.GetComponent<UIUpDownInactiveHoverButtonWithIndicators>();
			if(buttonWithIndicators != null) {
				buttonWithIndicators.IncreaseLevel();
			}
		}

		private UIUpDownInactiveHoverButton _uiHoverButton;
		private string _initIconName;
		/// <summary>
		/// Clears all three flags and restores the saved icon, or the first one. It sets the normal
		/// info content directly, which gets around the end-content guard in SetInfoToShow.
		/// </summary>
		public void EnableUpgrade()
		{
			if (_uiHoverButton == null) {
				return;
			}

			_uiHoverButton.SetInActive(false);

			SetIcon(oldIcon == null ? _initIconName : oldIcon);

			currInfoTableContent = infoTableContent;

			disabled = false;
			inactive = false;
			endUpgrade = false;
		}

		/// <summary>
		/// Returns early when already disabled, so the icon saved before the first disable is not
		/// overwritten by "UpgradeLocked".
		/// </summary>
		public void DisableUpgrade()
		{
			if (disabled) {
				return;
			}

			if (_uiHoverButton == null) {
				return;
			}

			_uiHoverButton.SetInActive(true);

			StoreIcon();

			SetIcon("UpgradeLocked");
			SetInfoToShow(lockedInfoTableContent);

			disabled = true;
		}

		/// <summary>
		/// The inactive icon is the current name plus "_Inactive", e.g. "X" becomes "X_Inactive".
		/// StoreIcon runs while inactive is still false, so the normal icon is the one saved.
		/// </summary>
		public void SetUpgradeInactive()
		{
			if (disabled || inactive) {
				return;
			}

			if (_uiHoverButton == null) {
				return;
			}

			_uiHoverButton.SetInActive(true);

			StoreIcon();

			var iconInactive = icon + "_Inactive";
			SetIcon(iconInactive);

			SetInfoToShow(infoTableContent);

			inactive = true;
		}

		/// <summary>
		/// Price -1 clears the label. Setting disabled as well stops Update from switching the
		/// button and makes a later DisableUpgrade do nothing.
		/// </summary>
		public void SetEndUpgrade()
		{
			if (disabled) {
				return;
			}

			if (_uiHoverButton == null) {
				return;
			}

			_uiHoverButton.SetInActive(true);

			StoreIcon();

			SetIcon("Upgrade_End");
			SetPrice(-1);

			SetInfoToShow(upgradeEndInfoTableContent);

			endUpgrade = true;
			disabled = true;
		}

		/// <summary>
		/// Skipped while inactive, so a later disable keeps the normal icon saved rather than its
		/// "_Inactive" variant.
		/// </summary>
		public void StoreIcon()
		{
			if (icon == upgradeAcceptID || inactive) {
				return;
			}

			oldIcon = icon;
		}

		public void RestoreIcon()
		{
			SetIcon(oldIcon);
		}
	}
}
