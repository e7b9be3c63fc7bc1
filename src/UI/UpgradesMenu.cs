/*
 * Window for buying and selling upgrades, loaded with its own scene together with an alert box.
 * Awake links each upgrade icon back to the menu and wires the Done, Reset, Buy and Sell buttons.
 * An icon reports a selection through OnClick, and Buy and Sell then act on that icon and play a
 * matching animated resource. Each time the window shows, the pill counter is re-read from the
 * player, and the game state switches between Upgrades and LevelSelect as the window is shown and
 * hidden. Reset asks for confirmation in the alert box before returning every purchase. The
 * "bought any upgrade" flag is stored in PlayerPrefs.
 */
using UnityEngine;

namespace UI
{
    public class UpgradesMenu : UIAnimatedWindow<UpgradesMenu>
    {
        public tk2dTextMesh title; // Title of the menu.
        public tk2dUIItem doneButton; // Done button.
        public tk2dUIItem cancelButton; // Cancel button. (Reset upgrades).
        public tk2dUIItem buyButton; // Buy button.
        public tk2dUIItem disabledButton; // Disabled button.
        public tk2dUIItem sellButton; // Sell button.
        public tk2dTextMesh upgradeDescription; // Description of the item.
        public tk2dTextMesh pillsText; // Amount of pills the player currently owns.
        public Upgrades.UpgradeIcon[] icons; // All icons in the system.
        public Transform iconContainer; // Currently selected icon's container.

        /// <summary>
        /// PlayerPrefs key holding 1 or 0 for boughtAnyUpgrade.
        /// </summary>
        public const string boughtUpgradePrefsID = "UP_Bought_Any_Upgrade";

        // Currently selected icon (used in Buy & Sell operations).
        public Upgrades.UpgradeIcon currSelectedIcon { get; set; }

        /// <summary>
        /// Returns true when the user bought some upgrade.
        /// When you pressed reset (cancel) button, this is reset as well.
        /// </summary>
        public static bool boughtAnyUpgrade
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so the flag reads false until
            // something has been bought.
            get { return PlayerPrefs.GetInt(boughtUpgradePrefsID) == 1; }
            set { PlayerPrefs.SetInt(boughtUpgradePrefsID, value ? 1 : 0); }
        }

        /// <summary>
        /// Returns true when there is at least 1 upgrade
        /// that can be bought.
        /// </summary>
        public bool canBuyAnyUpgrade
        {
            get
            {
                if (icons == null)
                    return false;

                foreach (Upgrades.UpgradeIcon icon in icons)
                {
                    if (icon != null && icon.canBuyThisUpgrade)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the minimal price of an upgrade that can be bought.
        /// If there are no icons, -1 is returned; if no upgrade can be
        /// bought, int.MaxValue is returned.
        /// </summary>
        public int minimalBuyableUpgradePrice
        {
            get
            {
                if (icons == null)
                    return -1;

                int min = int.MaxValue;
                foreach (Upgrades.UpgradeIcon icon in icons)
                {
                    if (icon != null && icon.canBuyThisUpgrade && icon.price < min)
                        min = icon.price;
                }
                // Prices 30 and 12 buyable and 5 not buyable give 12. An empty icons array returns
                // int.MaxValue; only a null array returns -1.
                return min;
            }
        }

        protected Upgrades.UpgradesController upgradesController { get { return MonoSingletonPersistent<Upgrades.UpgradesController>.GetInstance(); } }
        protected UI.Help.HelpController helpController { get { return MonoSingleton<UI.Help.HelpController>.GetInstance(); } }
        protected UIAlertBox alertBox { get { return MonoSingletonFromScene<UIAlertBox>.GetInstance(); } }
        /// <summary>
        /// Local copy of the displayed pill count, used as the end value of the counter tween.
        /// </summary>
        private int _currNumPills { get; set; } // (Local) Amount of pills.
        /// <summary>
        /// The previous value of _currNumPills, used as the start value of the counter tween.
        /// </summary>
        private int _oldNumPills { get; set; } // (Local) Amount of pills - backup.

        // -----------------------------------------------
        // Public: Load & Show
        // -----------------------------------------------

        public static void LoadScene()
        {
            UIAnimatedWindow<UpgradesMenu>.LoadScene("UIUpgrades", new UITransition(new Vector2(0f, -2.1f), new Vector2(0f, 0f), 0.5f));
            // Also loads the alert box scene, which OnReset needs for its confirmation prompt.
            UIAlertBox.LoadScene();
        }

        /// <summary>
        /// Callback executed when UpgradesMenu is loaded.
        /// </summary>
        public override void OnLoaded(string _sceneID)
        {
            base.OnLoaded(_sceneID);

            // The encyclopedia scene is loaded alongside only when
            // tk2dSwitchCollectionsByPlatform.usedHighResTextures is false.
            if (!tk2dSwitchCollectionsByPlatform.usedHighResTextures)
                UIEncyclopedia.LoadScene();
        }

        public static UpgradesMenu GetInstance()
        {
            // Returns the stored instance directly; it is null until the scene has created the
            // menu and again after OnDestroy.
            return MonoSingletonFromScene<UpgradesMenu>._instance;
        }

        // -----------------------------------------------
        // Protected: Init
        // -----------------------------------------------

        protected override void Awake()
        {
            base.Awake();

            // Subscribe callback for each icon.
            if (icons != null)
            {
                foreach (Upgrades.UpgradeIcon icon in icons)
                {
                    if (icon == null)
                        continue;

                    // Gives each icon a reference to this menu, so icons can call back into it,
                    // for example through OnClick.
                    icon.upgradeMenu = this;
                }
            }

            // Assertations.
            Assert.IsAssigned(upgradeDescription);
            Assert.IsAssigned(doneButton);
            Assert.IsAssigned(cancelButton);
            Assert.IsAssigned(iconContainer);
            Assert.IsAssigned(pillsText);

            // Init.
            title.text = localization.GetValue("UP_Title");

            // Add callback.
            doneButton.OnClick += OnDone;
            cancelButton.OnClick += OnReset;
            buyButton.OnClick += OnBuy;
            sellButton.OnClick += OnSell;

            // Default description and button type.
            SetDescription(null);
            // Starts with no description and only the disabled button visible until an icon is
            // chosen.
            SetButton(UpgradeButton.Disabled);
        }

        protected virtual void Start()
        {

        }

        protected override void Update()
        {
            base.Update();
        }

        // -----------------------------------------------
        // Public: Transform
        // -----------------------------------------------

        public override void Show()
        {
            // Show acts as a toggle: a shown window hides and a hidden one shows. Calls made in
            // any other status, such as during a transition, are ignored.
            if (status == UIAnimatedWindowStatus.Shown)
                Hide();
            else if (status == UIAnimatedWindowStatus.Hidden)
                base.Show();
        }

        protected override void _OnShow()
        {
            base._OnShow();
            // Re-reads the pill count on every show, so spending elsewhere is reflected.
            RecalcNumPills();
        }

        protected override void _OnShown()
        {
            base._OnShown();
            MonoSingletonPersistent<GameStateController>.Instance.SetState(GameStateController.State.Upgrades);
        }

        protected override void _OnHidden()
        {
            base._OnHidden();
            MonoSingletonPersistent<GameStateController>.Instance.SetState(GameStateController.State.LevelSelect);
        }

        // -----------------------------------------------
        // Public: Set
        // -----------------------------------------------

        /// <summary>
        /// Changes the description that is displayed at the
        /// bottom-left corner.
        /// </summary>
        public void SetDescription(string _text)
        {
            if (upgradeDescription == null)
                return;

            // A null text hides the description; any other string, even an empty one, shows it.
            upgradeDescription.SetActive(_text != null);
            if (_text != null)
                upgradeDescription.text = _text;
        }

        /// <summary>
        /// Changes the icon in the center of the gears.
        /// </summary>
        public void SetIcon(tk2dSprite _iconSprite)
        {
            if (iconContainer == null)
                return;

            // Every child of iconContainer is destroyed, so only one icon clone sits in the
            // container. Passing null just clears it.
            foreach (Transform child in iconContainer)
            {
                if (child != null)
                    GameObject.Destroy(child.gameObject);
            }

            if (_iconSprite == null)
                return;

            // Clones the given sprite, and it is the clone that is placed in the container. The
            // sprite passed in is not moved.
            var prefab = GameObject.Instantiate(_iconSprite) as tk2dSprite;
            Assert.IsAssigned(prefab);

            prefab.parent = iconContainer;
            prefab.localPosition = Vector3.zero;
            prefab.SetActive(true);
        }

        /// <summary>
        /// Sets value of the pills counter.
        /// </summary>
        public void SetPills(int _pills)
        {
            if (pillsText == null)
                return;

            _oldNumPills = _currNumPills;
            _currNumPills = _pills;

            Ease ease = MonoSingletonPersistent<Ease>.GetInstance();
            // Counts the label from the old value to the new one over 0.4 s, rounding each step.
            // Going from 10 to 25 shows the numbers in between. The first call starts from 0.
            ease.Alpha(_oldNumPills, _currNumPills, 0.4f, EaseType.None, (float t) => { pillsText.text = Mathf.RoundToInt(t).ToString(); });
        }

        private void RecalcNumPills()
        {
            SetPills(Player.GetInstance().pills);
        }

        /// <summary>
        /// Sets type of the main "dialog" button.
        /// </summary>
        public void SetButton(UpgradeButton _buttonType)
        {
            switch (_buttonType)
            {
                case UpgradeButton.Disabled:
                {
                    disabledButton.SetActive(true);
                    buyButton.SetActive(false);
                    sellButton.SetActive(false);

                    // The help arrow for buy/sell is hidden for Disabled and shown for Buy only
                    // while the help controller is in use. Sell and None leave it as it is.
                    if (helpController.beingUsed)
                        helpController.HideArrow("HP_Click_Upgrades_BuySell");
                    break;
                }
                case UpgradeButton.Buy:
                {
                    disabledButton.SetActive(false);
                    buyButton.SetActive(true);
                    sellButton.SetActive(false);

                    if (helpController.beingUsed)
                        helpController.ShowArrow("HP_Click_Upgrades_BuySell");
                    break;
                }
                case UpgradeButton.Sell:
                {
                    disabledButton.SetActive(false);
                    buyButton.SetActive(false);
                    sellButton.SetActive(true);
                    break;
                }
                case UpgradeButton.None:
                {
                    disabledButton.SetActive(false);
                    buyButton.SetActive(false);
                    sellButton.SetActive(false);
                    break;
                }
            }
        }

        /// <summary>
        /// Change button type to Buy/Sell. If true, sell button is set on,
        /// otherwise buy button is set.
        /// </summary>
        public void ShowSellButton(bool _show)
        {
            if (sellButton == null)
                return;

            // Only switches between the buy and sell buttons; the disabled button keeps its state.
            buyButton.SetActive(!_show);
            sellButton.SetActive(_show);
        }

        // -----------------------------------------------
        // Private: Buttons
        // -----------------------------------------------

        private void ResetBoughtUpgrades()
        {
            if (icons == null)
                return;

            foreach (Upgrades.UpgradeIcon icon in icons)
            {
                if (icon == null)
                    continue;

                // Each icon returns its own purchase. Then the flag is cleared and the pill
                // counter animates to the player's updated count.
                icon.ReturnPurchase();
            }
            UpgradesMenu.boughtAnyUpgrade = false;
            RecalcNumPills();

            // Analytics - click.
            GaldaLin.Analytics.AGAnalytics instance = AutoSerializedAsset<GaldaLin.Analytics.AGAnalytics>.Instance;
            // Sends a "click" analytics event carrying the action name and the player's current
            // pill and diamond counts.
            GaldaLin.Analytics.Implementation.AnalyticsEvent evt = new GaldaLin.Analytics.Implementation.AnalyticsEvent(
                "click",
                new DeltaDNA.EventBuilder()
                    .AddParam("action", "Reset in Upgrades Menu")
                    .AddParam("userTablets", Player.GetInstance().pills)
                    .AddParam("userDiamonds", Player.GetInstance().diamonds)
            );
            instance.PushEvent(evt);
        }

        public void OnClick(Upgrades.UpgradeIcon _icon)
        {
            if (_icon == null)
                return;

            // A null icon is ignored, so the previous selection stays in place.
            currSelectedIcon = _icon;
        }

        private void OnBuy()
        {
            if (currSelectedIcon == null)
                return;

            // The flag is set before the purchase is attempted.
            boughtAnyUpgrade = true;
            currSelectedIcon.Buy();
            SetButton(UpgradeButton.Sell);

            // The number of copies equals the upgrade's price, clamped by UIAnimatedResource.Play
            // to 1–20: a price of 150 shows 20 copies. false keeps the emitter under its own
            // parent.
            animatedResources.Play("AR_Buy_Upgrade", currSelectedIcon.price, false);
        }

        private void OnSell()
        {
            if (currSelectedIcon == null)
                return;

            // Unlike OnBuy, selling does not change which main button is shown.
            currSelectedIcon.Sell();

            animatedResources.Play("AR_Sell_Upgrade", currSelectedIcon.price, false);
        }

        private void OnDone()
        {
            Hide();
        }

        private void OnReset()
        {
            // The reset only happens if the right-hand (Yes) button is pressed; the left-hand
            // button just closes the prompt. The strings passed below are keys, not displayed
            // text.
            alertBox.OnButtonRightClicked = ResetBoughtUpgrades;
            alertBox.SetTitle("AB_Title");
            alertBox.SetDescription("UP_Reset_Research");
            alertBox.SetButtonLeftText("AB_No_Button");
            alertBox.SetButtonRightText("AB_Yes_Button");
            alertBox.HideRecommendedPills();
            alertBox.Show();
        }

        // -----------------------------------------------
        // Public: Helpers
        // -----------------------------------------------

        public bool IsControlButton(tk2dUIItem _item)
        {
            return _item != null && (
                _item == buyButton
                || _item == sellButton
                || _item == disabledButton
                || _item == doneButton
                || _item == cancelButton
                );
        }

        // -----------------------------------------------
        // Protected
        // -----------------------------------------------

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Clearing the stored instance makes GetInstance return null once the scene is
            // unloaded.
            MonoSingletonFromScene<UpgradesMenu>._instance = null; // Faster then .Destroy().

            // Checked first, so the getter is only used when a controller instance exists.
            if (!MonoSingletonPersistent<Upgrades.UpgradesController>.IsNull)
                upgradesController.Destroy();

            currSelectedIcon = null;

            if (icons != null)
            {
                foreach (Upgrades.UpgradeIcon icon in icons)
                {
                    if (icon != null)
                        icon.Destroy();
                }
            }

            // The alert box loaded with this menu is destroyed along with it.
            if (alertBox != null)
                alertBox.Destroy();
        }
    }
}
