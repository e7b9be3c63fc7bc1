/*
 * Oxygen-producing building that, once the level has started, pays the player oxygen at intervals
 * and plays a flying resource effect. Its 1-based internal level drives Upgrade, which sets the
 * amount per payout and the interval and configures the upgrade button of the "ob_upgrade"
 * control, while the base building level is kept one lower. Player input arrives through OnAction,
 * which raises the internal level up to maxLevelInternal or sells, and OnControlsShow refreshes
 * the next-level preview. Effective amount and interval are derived on every read from the static
 * upgrade percent and the base's clamped speed bonus, so bonuses apply without re-running Upgrade.
 */
using UnityEngine;
using Controls;
using UI;

namespace Buildings {
    public class OxygenBuilding : Building {
        public const int totalMaxLevel = 8;
        public static bool stopBuilding = false;
        /// <summary>
        /// Default cap, copied into maxLevelInternal in Start, so changing it later does not affect
        /// buildings that have already started.
        /// </summary>
        public static int maxLevel = 2;

        /// <summary>
        /// Bonus applied on read: a stored 10 with oxygenAdditionUpgradePercents 0.2 reads as 12;
        /// the setter stores the raw amount.
        /// </summary>
        protected float oxygenAddition {
            get {
                return _oxygenAddition + _oxygenAddition * oxygenAdditionUpgradePercents;
            }

            set {
                _oxygenAddition = value;
            }
        }

        /// <summary>
        /// Seconds between payouts, shortened by the base's clamped speed bonus: a stored 10 with a
        /// bonus of 0.25 reads as 7.5.
        /// </summary>
        protected float additionRate {
            get {
                return _additionRate - _additionRate * speedBonusPercentsClamped;
            }

            set {
                _additionRate = value;
            }
        }

        public int startingLevel;

        /// <summary>
        /// Static, so one value is shared by every oxygen building and is read live by
        /// oxygenAddition and GetOxygenWithUpgrade.
        /// </summary>
        public static float oxygenAdditionUpgradePercents { get; set; }

        /// <summary>
        /// Starts at 1; Upgrade keeps the base level at this value minus one.
        /// </summary>
        int _internalLevel = 1;
        float _oxygenAddition;
        float _additionRate;
        public UIAnimatedResource oxygenEffect;
        /// <summary>
        /// Accumulates frame time toward additionRate and is reset to zero on each payout.
        /// </summary>
        float _additionTimer;

        protected Levels.LevelStateController stateController { get { return MonoSingletonPersistent<Levels.LevelStateController>.GetInstance(); } }

        protected override void Awake() {
            base.Awake();
        }

        protected override void Start() {
            // Set first so that the Upgrade call below compares against this building's cap.
            maxLevelInternal = maxLevel;

            // A prebuilt building starts at startingLevel and adds the prices of levels 1 through
            // startingLevel - 1 to placeController.totalCost; a startingLevel of 3 adds -100 +
            // -150 = -250.
            if (prebuilt)
            {
                _internalLevel = startingLevel;
                for (int i = 1; i < _internalLevel; ++i)
                {
                    placeController.totalCost += PriceInLevel(i);
                }
            }

            base.Start();

            // Applies the stats and button state for the starting level; the base level becomes
            // _internalLevel - 1.
            Upgrade(_internalLevel);

            if (OnLoaded != null)
                OnLoaded(this);

            Assert.IsAssigned(oxygenEffect);
            // The effect's start and end points are wired half a second later, in SetupEffects.
            Timer.DelayAsync(0.5f, SetupEffects);

            LogBuildingUpgrade("0");
        }

        public override void Man_Update()
        {
            base.Man_Update();

            UpdateOxygenAddition();
        }

        public override void SetControls() {
            base.SetControls();
            // Registers the "ob_upgrade" control level that Upgrade and OnControlsShow later edit;
            // slot 1 holds the Sell button and Upgrade fills slot 0.
            controls.AddLevel("ob_upgrade", "OB_2", (_control) => {
                _control.SetAction(ControlType.SellButton, 1, "Sell", "Sell");
            });
            controls.SetLevelImmediately("ob_upgrade");
        }

        protected override void SetAboutBuildingTableContents()
        {
            // Shows the effective values, with the upgrade percent and speed bonus already
            // applied.
            aboutBuildingTableContent.SetColumn("oxygen", oxygenAddition);
            aboutBuildingTableContent.SetColumnWithSpeedUnits("speed", additionRate);
        }

        /// <summary>
        /// Applies the shared upgrade percent to a base amount for the previews: 15 with 0.2 gives
        /// 18.
        /// </summary>
        float GetOxygenWithUpgrade(float _oxygen)
        {
            return _oxygen + _oxygen * oxygenAdditionUpgradePercents;
        }

        /// <summary>
        /// For level n this sets that level's raw amount and a 10-second interval, then puts the
        /// next level's production and price on the upgrade button in slot 0; level 8 sets price -1
        /// and shows no preview, and levels outside 0-8 leave the stats unchanged.
        /// </summary>
        public override void Upgrade(int _toLevel) {
            controls.SetControl("ob_upgrade", (_control) => {
                var button = _control.SetAction(ControlType.UpgradeButton, 0, "UpgradeBuilding", "Upgrade", -50);

                switch (_toLevel)
                {
                    case 0:
                        SetOxygenAddition(5);
                        SetAdditionRate(10);
                        button.SetInfoTableContent("ob_level_upgrade", (_info) => {
                            _info.SetColumn("oxygen_production", GetOxygenWithUpgrade(5));
                        });
                        button.SetPrice(-50);
                        break;
                    case 1:
                        SetOxygenAddition(5);
                        SetAdditionRate(10);
                        button.SetInfoTableContent("ob_level_upgrade", (_info) => {
                            _info.SetColumn("oxygen_production", GetOxygenWithUpgrade(10));
                        });
                        button.SetPrice(-100);
                        break;
                    case 2:
                        SetOxygenAddition(10);
                        SetAdditionRate(10);
                        button.SetInfoTableContent("ob_level_upgrade", (_info) => {
                            _info.SetColumn("oxygen_production", GetOxygenWithUpgrade(15));
                        });
                        button.SetPrice(-150);
                        break;
                    case 3:
                        SetOxygenAddition(15);
                        SetAdditionRate(10);
                        button.SetInfoTableContent("ob_level_upgrade", (_info) => {
                            _info.SetColumn("oxygen_production", GetOxygenWithUpgrade(20));
                        });
                        button.SetPrice(-200);
                        break;
                    case 4:
                        SetOxygenAddition(20);
                        SetAdditionRate(10);
                        button.SetInfoTableContent("ob_level_upgrade", (_info) => {
                            _info.SetColumn("oxygen_production", GetOxygenWithUpgrade(25));
                        });
                        button.SetPrice(-300);
                        break;
                    case 5:
                        SetOxygenAddition(25);
                        SetAdditionRate(10);
                        button.SetInfoTableContent("ob_level_upgrade", (_info) => {
                            _info.SetColumn("oxygen_production", GetOxygenWithUpgrade(30));
                        });
                        button.SetPrice(-350);
                        break;
                    case 6:
                        SetOxygenAddition(30);
                        SetAdditionRate(10);
                        button.SetInfoTableContent("ob_level_upgrade", (_info) => {
                            _info.SetColumn("oxygen_production", GetOxygenWithUpgrade(35));
                        });
                        button.SetPrice(-450);
                        break;
                    case 7:
                        SetOxygenAddition(35);
                        SetAdditionRate(10);
                        button.SetInfoTableContent("ob_level_upgrade", (_info) => {
                            _info.SetColumn("oxygen_production", GetOxygenWithUpgrade(40));
                        });
                        button.SetPrice(-500);
                        break;
                    case 8:
                        SetOxygenAddition(40);
                        SetAdditionRate(10);
                        button.SetPrice(-1);
                        break;
                }

                // At totalMaxLevel the button is marked as the final upgrade; at this building's
                // own cap it is also disabled.
                if (_toLevel >= totalMaxLevel)
                {
                    button.SetEndUpgrade();
                }

                if (_toLevel >= maxLevelInternal)
                {
                    button.DisableUpgrade();
                }
            });

            // The base level is kept one below the internal level, so internal level 1 maps to
            // base level 0.
            base.Upgrade(_toLevel - 1);
            controls.SetLevelWithUpdate("ob_upgrade");
        }

        /// <summary>
        /// Compares the base level with the cap: internal level 1 with cap 2 gives 0 + 1 &lt; 2,
        /// true, while internal level 2 gives false.
        /// </summary>
        public override bool CanPerformAction()
        {
            return level + 1 < maxLevelInternal;
        }

        protected override void OnControlsShow()
        {
            base.OnControlsShow();

            // Nothing to preview once the cap is reached.
            if (_internalLevel >= maxLevelInternal) {
                return;
            }
            controls.SetControl("ob_upgrade", (_control) => {
                var upgradeButton = _control.GetButton(0);

                if (upgradeButton == null)
                    return;

                float oxygen = 0f;

                // level + 1 equals the internal level k, and the preview is GetOxygenWithUpgrade(5
                // * (k + 1)), matching Upgrade's; it is recomputed here so that a changed upgrade
                // percent shows up. Values of k outside 0-7 preview 0.
                switch (level + 1)
                {
                    case 0:
                        oxygen = GetOxygenWithUpgrade(5);
                        break;
                    case 1:
                        oxygen = GetOxygenWithUpgrade(10);
                        break;
                    case 2:
                        oxygen = GetOxygenWithUpgrade(15);
                        break;
                    case 3:
                        oxygen = GetOxygenWithUpgrade(20);
                        break;
                    case 4:
                        oxygen = GetOxygenWithUpgrade(25);
                        break;
                    case 5:
                        oxygen = GetOxygenWithUpgrade(30);
                        break;
                    case 6:
                        oxygen = GetOxygenWithUpgrade(35);
                        break;
                    case 7:
                        oxygen = GetOxygenWithUpgrade(40);
                        break;
                }

                upgradeButton.SetInfoTableContent("ob_level_upgrade", (_info) =>
                {
                    _info.SetColumn("oxygen_production", oxygen);
                });
            });
        }

        public override void OnAction(ControlContent _action)
        {
            base.OnAction(_action);

            switch (_action.name)
            {
                case "UpgradeBuilding":
                    {
                        // Ignored at the cap, so the internal level never exceeds
                        // maxLevelInternal.
                        if (_internalLevel >= maxLevelInternal)
                            break;

                        _internalLevel++;

                        Upgrade(_internalLevel);
                        LogBuildingUpgrade(_internalLevel);
                    }
                    break;
                case "Sell":
                    {
                        Sell();
                    }
                    break;
            }
        }

        void SetOxygenAddition(float _addition)
        {
            oxygenAddition = _addition;
        }

        void SetAdditionRate(float _rate)
        {
            additionRate = _rate;
        }

        void UpdateOxygenAddition()
        {
            // Debug builds only: releasing A plays the effect with 30 units and adds no oxygen.
            if (oxygenEffect != null && Debug.isDebugBuild && Input.GetKeyUp(KeyCode.A))
            {
                oxygenEffect.Play(30);
            }

            // Production runs only while the level has started; otherwise the timer is frozen.
            if (stateController.levelStarted)
            {
                // The timer only grows until it reaches additionRate, so the payout happens on the
                // first update after that much time has built up: with additionRate 10, that is
                // the first frame after 10 seconds.
                if (_additionTimer < additionRate)
                {
                    _additionTimer += deltaTime;
                    return;
                } 

                // Rounded to whole units by Mathf.RoundToInt, which rounds halves to even: 12.5
                // gives 12 and 13.6 gives 14.
                int addition = Mathf.RoundToInt(oxygenAddition);

                _additionTimer = 0f;

                if (oxygenEffect != null) {
                    oxygenEffect.Play(addition);
                }
                Singleton<Player>.GetInstance().AddOxygen(addition);
            }
        }

        /// <summary>
        /// Negative prices for levels 0 through 5; any other level returns 0.
        /// </summary>
        public override int PriceInLevel(int _level) {
            switch (_level) {
                case 0:
                    return -50;
                case 1:
                    return -100;
                case 2:
                    return -150;
                case 3:
                    return -200;
                case 4:
                    return -300;
                case 5:
                    return -350;
                default:
                    return 0;
            }
        }

        protected override void SetupSounds()
        {

        }

        /// <summary>
        /// The effect flies from the building's position to the HUD oxygen anchor; if that anchor
        /// is missing, end is left as it was.
        /// </summary>
        void SetupEffects()
        {
            Assert.IsAssigned(oxygenEffect);
            oxygenEffect.startPosition = position;

            var anchor = animatedResources.GetAnchor("AR_Anchor_HUD_Oxygen");
            if (anchor != null)
            {
                oxygenEffect.end = anchor.transform;
            }
        }
    }
}
