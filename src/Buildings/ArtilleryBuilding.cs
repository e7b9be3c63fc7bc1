/*
 * An artillery tower with two exclusive upgrade branches. The cannon branch charges and fires a
 * ballistic projectile at the highest-priority visible enemy, and its splash damage falls off with
 * distance from the impact point. The swamp branch places an area on the enemy path that slows and
 * damages the units inside it. _buildingUpgradeLevel selects the branch: 0 to 3 run the cannon
 * logic, and 4 and up run the swamp logic. OnAction advances that index from button presses and
 * rewrites the buttons for the next step, while Upgrade reapplies stats through InitUpgrades. Each
 * Man_Update picks targets or ticks the swamp, then charges and fires, and on swamp levels it also
 * handles mouse-driven relocation; the nested Cannon and Swamp classes turn stored base stats into
 * effective values using the building's bonuses.
 */
namespace Buildings {
    using MelleNex.ZeroOverhead;
    using Buildings.Artillery;
    using Controls;
    using InfoTables;
    using Libs;
    using MoreLinq;
    using NewUnits;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using WayPointPathNavigation;

    public class ArtilleryBuilding : Building {
        /// <summary>
        /// Copied into maxLevelInternal in Start. CanPerformAction compares that copy with
        /// thresholds of 2, 3 and 4, so with 9 every level from 1 to 6 reports an available action.
        /// </summary>
        public static int maxLevel = 9;

        public static bool stopBuilding = false;
        /// <summary>
        /// Component cache filled lazily by currentLevel and cleared in Upgrade, so the next read
        /// fetches it from the level object that base.currentLevel holds then.
        /// </summary>
        private ArtilleryBuildingLevel _cachedCurrLevel;

        private NewUnits.Unit _currUnit;
        /// <summary>
        /// Branch index: 0 is the unupgraded cannon, 1 to 3 are the cannon (A) steps and 4 to 6 are
        /// the swamp (B) steps. UpgradeSwamp jumps from 0 straight to 4.
        /// </summary>
        private int _buildingUpgradeLevel;
        /// <summary>
        /// Counts of final-tier purchases. They are passed by reference to ExpToLevel, whose
        /// callbacks handle the values 1 to 3.
        /// </summary>
        private int _A4Level, _B4Level;
        /// <summary>
        /// Set only by InitUpgrades at level 3. From then on, bomb impacts also damage defensive
        /// units.
        /// </summary>
        private bool _hitDefensiveUnits;

        /// <summary>
        /// Returns null while the base has no level object. Otherwise it fetches the
        /// ArtilleryBuildingLevel component once and reuses it until Upgrade clears the cache.
        /// </summary>
        protected ArtilleryBuildingLevel currentLevel {
            get {
                if (base.currentLevel == null)
                    return null;

                if (this._cachedCurrLevel == null)
                    this._cachedCurrLevel = base.currentLevel.GetComponent<ArtilleryBuildingLevel>();

                return this._cachedCurrLevel;
            }
        }

        private BallisticProjectile _projectile;
        /// <summary>
        /// True for levels 0 through 3, so the unupgraded building already uses the cannon logic.
        /// Every other value, including all swamp levels, selects swamp behaviour in Man_Update,
        /// UpdateAI, UpdateAttack and SetAboutBuildingTableContents.
        /// </summary>
        public bool isLevelA {
            get {
                return _buildingUpgradeLevel >= 0 && _buildingUpgradeLevel <= 3;
            }
        }
        public bool isLevelB4 {
            get {
                return _buildingUpgradeLevel == 6;
            }
        }

        /// <summary>
        /// The projectile is taken lazily from the current level object. If it has no OnHit handler
        /// yet, HitUnitsByBomb is attached, so impacts come back to this building. Upgrade clears
        /// the field, so the next level's projectile is picked up and wired the same way.
        /// </summary>
        protected BallisticProjectile projectile {
            get {
                if (currentLevel == null)
                    return null;

                if (_projectile == null)
                    _projectile = currentLevel.projectile;

                if (_projectile == null)
                    return null;

                if (_projectile.OnHit == null)
                    _projectile.OnHit = HitUnitsByBomb;

                return _projectile;
            }
        }

        [SerializeField]
        protected Cannon cannon;

        /// <summary>
        /// Seconds accumulated towards the next shot. ChargeCannon fills it and ShootOnUnits resets
        /// it to zero when it fires.
        /// </summary>
        private float _chargeTimer;

        public SwampEffect swampSprite;
        public DraggableCrosshair crosshair;
        [SerializeField]
        protected Swamp swamp;
        [SerializeField]
        private List<NewUnits.Unit> _unitsInSwampRange = new List<NewUnits.Unit>();
        /// <summary>
        /// Time since the last swamp damage tick, compared against swamp.attackRate in
        /// SearchEnemiesLevelB.
        /// </summary>
        private float _delayedSearchTimer;
        /// <summary>
        /// True while relocation mode is armed. It is read by UpdateSwampMove and OnControlsHidden.
        /// </summary>
        private bool _placeSwamp;


        protected override void Awake() {
            cannon = new Cannon(this);

            AddEnemyTrigger();

            // The crosshair must be assigned on the component; MoveSwamp and UpdateSwampMove drive
            // it.
            Assert.IsAssigned(crosshair);

            base.Awake();
        }

        protected override void Start() {
            swamp = new Swamp(this, swampSprite);
            base.Start();

            FindClosestPointOnPath();

            // The swamp starts hidden. It is first placed from the building's own position,
            // snapped onto the nearest path segment by Swamp.Transform, and gets its enter and
            // exit callbacks.
            swamp.SetActive(false);
            swamp.Setup(position,
                OnEnemyInSwampRectangle, OnEnemyOutSwampRectangle);

            maxLevelInternal = maxLevel;
            // Runs with level 0, which gives a 4.5 s reload, 3 damage and the level1 range.
            InitUpgrades();

            // Listeners are notified only after the stats have been initialised.
            if (OnLoaded != null)
                OnLoaded(this);

            LogBuildingUpgrade("0");
        }

        /// <summary>
        /// Level 0 defers to the base class. Above that, levels 1 and 4 need a cap of at least 2,
        /// levels 2 and 5 at least 3, and levels 3 and 6 at least 4; any other level returns false.
        /// With the cap at 9, level 5 passes the second test, while level 7 falls through all three
        /// and returns false.
        /// </summary>
        public override bool CanPerformAction() {
            if (level == 0)
                return base.CanPerformAction();

            var _level = level;
            if (maxLevelInternal >= 2)
                if (_level == 1 || _level == 4)
                    return true;

            if (maxLevelInternal >= 3)
                if (_level == 2 || _level == 5)
                    return true;

            if (maxLevelInternal >= 4)
                if (_level == 3 || _level == 6)
                    return true;

            return false;
        }

        [SerializeField]
        private bool _swampStillFading;

        /// <summary>
        /// Target search runs before the attack step, so a shot fired in this frame uses the unit
        /// just chosen. Relocation input is only polled outside the cannon levels.
        /// </summary>
        public override void Man_Update() {
            base.Man_Update();
            UpdateAI();
            UpdateAttack();

            if (!isLevelA) {
                UpdateSwampMove();

            }

        }

        /// <summary>
        /// Applies the stats for the current branch index. Cannon levels set reload time in
        /// seconds, damage and range. Swamp levels set tick interval, damage, range and slowdown
        /// fraction, and grow the swamp sprite. Any index outside 0 to 6 leaves every stat
        /// unchanged.
        /// </summary>
        private void InitUpgrades() {
            switch (_buildingUpgradeLevel) {
                case 0:
                    SetCannonShootRate(4.5f);
                    SetCannonDamage(3f);
                    SetRangeRadius(Global.Config.ArtilleryBuilding.Range.level1);
                    break;
                case 1:
                    SetCannonShootRate(4.5f);
                    SetCannonDamage(6f);
                    SetRangeRadius(Global.Config.ArtilleryBuilding.Range.levelA1);
                    break;
                case 2:
                    SetCannonShootRate(4.5f);
                    SetCannonDamage(12f);
                    SetRangeRadius(Global.Config.ArtilleryBuilding.Range.levelA2);
                    break;
                case 3:
                    SetCannonShootRate(6f);
                    SetCannonDamage(24f);
                    SetRangeRadius(Global.Config.ArtilleryBuilding.Range.levelA3);
                    _hitDefensiveUnits = true;
                    break;
                case 4:
                    SetSwampAttackRate(0.5f);
                    SetSwampDamage(0.3f);
                    SetRangeRadius(Global.Config.ArtilleryBuilding.Range.levelB1);
                    SetSwampSlowdown(0.05f);
                    // Level 4 is the first swamp level, so the sprite is switched on here.
                    swamp.SetActive(true);
                    swamp.ScaleByPercents(0.1f);
                    break;
                case 5:
                    SetSwampAttackRate(0.5f);
                    SetSwampDamage(0.6f);
                    SetRangeRadius(Global.Config.ArtilleryBuilding.Range.levelB2);
                    SetSwampSlowdown(0.1f);
                    swamp.ScaleByPercents(0.25f);
                    break;
                case 6:
                    SetSwampAttackRate(0.5f);
                    SetSwampDamage(1.2f);
                    SetRangeRadius(Global.Config.ArtilleryBuilding.Range.levelB3);
                    SetSwampSlowdown(0.15f);
                    swamp.ScaleByPercents(0.5f);
                    break;

            }
        }

        /// <summary>
        /// Does nothing when controls are missing. After base.Upgrade, it shows the panel for the
        /// reached level: 1 and 2 share the A panel, and 4 and 5 share the B panel. It then
        /// reapplies stats and drops the cached level component and projectile, so the getters
        /// reload them and the new projectile gets its OnHit handler.
        /// </summary>
        public override void Upgrade(int _toLevel) {
            if (controls == null)
                return;

            base.Upgrade(_toLevel);

            switch (_toLevel) {
                case 1:
                case 2: /* A */
                    controls.SetLevelWithUpdate("ab_upgrade_to_A123"); break;
                case 4:
                case 5: /* B */
                    controls.SetLevelWithUpdate("ab_upgrade_to_B123"); break;
                case 3:
                    controls.SetLevelWithUpdate("ab_upgrade_to_A4"); break;
                case 6:
                    controls.SetLevelWithUpdate("ab_upgrade_to_B4"); break;
            }

            InitUpgrades();

            _cachedCurrLevel = null;
            _projectile = null;
        }

        /// <summary>
        /// Registers one named panel per upgrade stage and then shows the first. Each panel fills
        /// numbered button slots with an action name, icon, price and preview columns; OnAction and
        /// the hover handlers switch on that action name. The A123 and B123 panels share the
        /// UpgradeBuilding action, and their slot 0 is rewritten as the player moves through the
        /// branch.
        /// </summary>
        public override void SetControls() {
            ControlButton _cb;

            base.SetControls();

            controls.AddLevel("ab_upgrade_A1_B1", "AB_1", (_control) => {
                _cb = _control.SetAction(
                    ControlType.UpgradeButton, 0, "UpgradeDamage", "AB_A1", -120
                );
                _cb.SetInfoTableContent("ab_level_A1", (_info) => {
                    _info.SetColumn("damage", 6f);
                    _info.SetColumnWithSpeedUnits("shootrate", 6f);
                });

                // When the place controller disables swamps, slot 1 is disabled instead of
                // offering the swamp branch.
                if (placeController.swampDisabled) _control.SetDisabled(1);
                else {
                    _cb = _control.SetAction(
                        ControlType.UpgradeButton, 1, "UpgradeSwamp", "AB_B1", -100
                    );
                    _cb.SetInfoTableContent("ab_level_B1", (_info) => {
                        _info.SetColumn("damage", 0.3f);
                        _info.SetColumnWithSpeedUnits("shootrate", 0.5f);
                    });
                }

                _control.SetAction(
                    ControlType.SellButton, 2, "Sell", "Sell"
                );
            });

            controls.AddLevel("ab_upgrade_to_A123", "AB_2", (_control) => {
                _cb = _control.SetAction(
                    ControlType.UpgradeButton, 0, "UpgradeBuilding", "AB_A2", -150
                );

                _control.SetAction(
                    ControlType.SellButton, 1, "Sell", "Sell"
                );
            });

            controls.AddLevel("ab_upgrade_to_B123", "AB_2_1", (_control) => {
                _cb = _control.SetAction(
                    ControlType.UpgradeButton, 0, "UpgradeBuilding", "AB_A2", -150
                );

                _control.SetAction(
                    ControlType.SellButton, 1, "Sell", "Sell"
                );

                // Swamp panels add a third slot that starts relocation mode through MoveSwamp.
                _cb = _control.SetAction(
                    ControlType.OneClickButton, 2, "MoveSwamp", "AB_Swamp"
                );
                _cb.SetInfoTableContent("ab_swamp_move");
            });

            controls.AddLevel("ab_upgrade_to_A4", "AB_3", (_control) => {
                _cb = _control.SetAction(
                    ControlType.UpgradeButton, 0, "UpgradeA4", "AB_A3", -250
                );
                _cb.SetInfoTableContent("ab_level_A4", (_info) => {
                    _info.SetColumn("damage", 26f);
                    _info.SetColumnWithPercents("shootrate", -0.1f);
                });

                _control.SetAction(
                    ControlType.SellButton, 1, "Sell", "Sell"
                );
            });

            controls.AddLevel("ab_upgrade_to_B4", "AB_3_1", (_control) => {
                _cb = _control.SetAction(
                    ControlType.UpgradeButton, 0, "UpgradeB4", "AB_B3", -150
                );
                _cb.SetInfoTableContent("ab_level_B4", (_info) => {
                    _info.SetColumnWithPercents("slowdown", 0.25f);
                });

                _control.SetAction(
                    ControlType.SellButton, 1, "Sell", "Sell"
                );

                _cb = _control.SetAction(
                    ControlType.OneClickButton, 2, "MoveSwamp", "AB_Swamp"
                );
                _cb.SetInfoTableContent("ab_swamp_move");
            });

            controls.SetLevelImmediately("ab_upgrade_A1_B1");
        }

        /// <summary>
        /// Cannon levels report damage and a shootrate of reload plus flight time. That sum is the
        /// full cycle, because ChargeCannon pauses while the projectile is in the air; reload 4.5
        /// and flight 0.5 give 5. Swamp levels report damage, tick interval and slowdown, all after
        /// bonuses.
        /// </summary>
        protected override void SetAboutBuildingTableContents() {
            if (isLevelA) {
                aboutBuildingTableContent.SetColumn("damage", cannon.shootDamage);
                aboutBuildingTableContent.SetColumnWithSpeedUnits("shootrate",
                    cannon.shootRate + (projectile == null ? 0f : projectile.flightTime));
            } else {
                aboutBuildingTableContent.SetColumn("damage", swamp.damage);
                aboutBuildingTableContent.SetColumn("speed", swamp.attackRate);

                if (_buildingUpgradeLevel >= 4)
                    aboutBuildingTableContent.SetColumnWithPercents("slowdown", swamp.slowdown);
            }
        }

        /// <summary>
        /// Dispatches on the pressed button's action name. Branch-advancing actions first bump
        /// _buildingUpgradeLevel. They then rewrite the pressed button, or the next panel's slot 0,
        /// with the following step's preview, icon and price. Finally they log the step and call
        /// TryUpgrade with the new index and the action price.
        /// </summary>
        public override void OnAction(ControlContent _action) {
            base.OnAction(_action);

            ControlButton _cb = _action.controlButton;

            switch (_action.name) {
                case "UpgradeBuilding":
                    _buildingUpgradeLevel++;

                    // Only values reachable from the A123 and B123 panels are handled: 2 and 3 on
                    // the cannon side, and 5 and 6 on the swamp side. For example, level 1 becomes
                    // 2 and the same button is relabelled for A3.
                    switch (_buildingUpgradeLevel) {
                        case 2:
                            _cb.SetInfoTableContent("ab_level_A3", (_info) => {
                                _info.SetColumn("damage", 24f);
                                _info.SetColumnWithSpeedUnits("shootrate", 8f);
                            });
                            _cb.SetIcon("AB_A3");
                            _cb.SetPrice(-340);
                            LogBuildingUpgrade("A2");
                            break;
                        case 3:
                            _cb.SetInfoTableContent("ab_level_A4", (_info) => {
                                _info.SetColumn("damage", 28f);
                                _info.SetColumnWithPercents("shootrate", 1.8f);
                            });

                            _cb.SetPrice(-250);
                            LogBuildingUpgrade("A3");
                            break;
                        case 5:
                            _cb.SetInfoTableContent("ab_level_B3", (_info) => {
                                _info.SetColumn("damage", 1.2f);
                                _info.SetColumnWithSpeedUnits("shootrate", 0.5f);
                            });
                            _cb.SetIcon("AB_B3");
                            _cb.SetPrice(-260);
                            LogBuildingUpgrade("B2");
                            break;
                        case 6:
                            _cb.SetInfoTableContent("ab_level_B4", (_info) => {
                                _info.SetColumn("damage", 1.2f);
                                _info.SetColumnWithSpeedUnits("shootrate", 0.5f);
                            });
                            _cb.SetPrice(-150);
                            LogBuildingUpgrade("B3");
                            break;
                    }
                    TryUpgrade(_buildingUpgradeLevel, _action.price);
                    break;
                case "UpgradeDamage":
                    // The control-name check means UpgradeDamage and UpgradeSwamp act only from
                    // the first panel.
                    if (_action.control.name == "ab_upgrade_A1_B1") {
                        _buildingUpgradeLevel++;
                        controls.SetControl("ab_upgrade_to_A123", (_control) => {
                            _control.UpdateAction(0, (_c) => {
                                _c.SetInfoTableContent("ab_level_A2", (_info) => {
                                    _info.SetColumn("damage", 12f);
                                    _info.SetColumnWithSpeedUnits("shootrate", 6f);
                                });
                                _c.SetIcon("AB_A2");
                                _c.SetPrice(-150);
                            });
                        });

                        LogBuildingUpgrade("A1");
                        TryUpgrade(_buildingUpgradeLevel, _action.price);
                    }
                    break;
                case "UpgradeSwamp":
                    if (_action.control.name == "ab_upgrade_A1_B1") {
                        // Adding 4 moves from 0 to the first swamp level. The swamp is shown at
                        // full alpha, replacing the half-transparent hover preview.
                        _buildingUpgradeLevel += 4;
                        swamp.SetActive(true);
                        swamp.SetAlpha(1f);

                        controls.SetControl("ab_upgrade_to_B123", (_control) => {
                            _control.UpdateAction(0, (_c) => {
                                _c.SetInfoTableContent("ab_level_B2", (_info) => {
                                    _info.SetColumn("damage", 0.6f);
                                    _info.SetColumnWithSpeedUnits("shootrate", 0.5f);
                                });
                                _c.SetIcon("AB_B2");
                                _c.SetPrice(-150);
                            });
                        });

                        LogBuildingUpgrade("B1");
                        TryUpgrade(_buildingUpgradeLevel, _action.price);
                    }
                    break;
                case "MoveSwamp":
                    MoveSwamp();
                    break;
                case "UpgradeA4":
                    // ExpToLevel advances _A4Level through the ref argument and runs the callback.
                    // Each step sets damage and scales the current reload, then puts the next
                    // step's preview on the button. Step 3 leaves the preview as it was.
                    ExpToLevel(ref _A4Level, _action.controlButton, () => {
                        switch (_A4Level) {
                            case 1:
                                SetCannonDamage(26f);
                                // The getter already includes bonuses, and the setter stores its
                                // argument as both the base and initShootRate. The new base is
                                // therefore 0.9 times the effective reload at this moment.
                                SetCannonShootRate(cannon.shootRate * 0.9f);

                                _cb.SetInfoTableContent("ab_level_A4", (_info) => {
                                    _info.SetColumn("damage", 28f);
                                    _info.SetColumnWithPercents("shootrate", -0.2f);
                                });
                                break;
                            case 2:
                                SetCannonDamage(28f);
                                // Steps compound: without bonuses, the level 3 reload of 6 s
                                // becomes 5.4, then 4.32, then about 3.02 s.
                                SetCannonShootRate(cannon.shootRate * 0.8f);

                                _cb.SetInfoTableContent("ab_level_A4", (_info) => {
                                    _info.SetColumn("damage", 30f);
                                    _info.SetColumnWithPercents("shootrate", -0.3f);
                                });
                                break;
                            case 3:
                                SetCannonDamage(30f);
                                SetCannonShootRate(cannon.shootRate * 0.7f);
                                break;
                        }

                        LogBuildingUpgrade("A4:" + _A4Level);
                    });
                    break;
                case "UpgradeB4":
                    // The three steps raise slowdown to 0.25, 0.35 and 0.45, and each step calls
                    // ScaleByPercents(0.4f) on the sprite.
                    ExpToLevel(ref _B4Level, _action.controlButton, () => {
                        switch (_B4Level) {
                            case 1:
                                SetSwampSlowdown(0.25f);
                                swamp.ScaleByPercents(0.4f);
                                _cb.SetInfoTableContent("ab_level_B4", (_info) => {
                                    _info.SetColumnWithPercents("slowdown", 0.35f);
                                });
                                break;
                            case 2:
                                SetSwampSlowdown(0.35f);
                                swamp.ScaleByPercents(0.4f);
                                _cb.SetInfoTableContent("ab_level_B4", (_info) => {
                                    _info.SetColumnWithPercents("slowdown", 0.45f);
                                });
                                break;
                            case 3:
                                SetSwampSlowdown(0.45f);
                                swamp.ScaleByPercents(0.4f);
                                break;
                        }
                        LogBuildingUpgrade("B4:" + _B4Level);
                    });
                    break;
                case "Sell":
                    Sell();
                    break;
            }
        }


        /// <summary>
        /// Previews the range the hovered upgrade would give. For UpgradeBuilding, the next range
        /// is chosen from the current index; level 1 previews levelA2 and level 4 previews levelB2.
        /// UpgradeDamage and UpgradeSwamp always preview the first range of their branch. Hovering
        /// the swamp option at level 0 also shows the swamp at half alpha.
        /// </summary>
        public override void OnHoverOver(ControlContent _action) {
            base.OnHoverOver(_action);

            switch (_action.name) {
                case "UpgradeBuilding":
                    switch (_buildingUpgradeLevel) {
                        case 1: SetNextLevelRangeRadius(Global.Config.ArtilleryBuilding.Range.levelA2); break;
                        case 2: SetNextLevelRangeRadius(Global.Config.ArtilleryBuilding.Range.levelA3); break;
                        case 3: SetNextLevelRangeRadius(Global.Config.ArtilleryBuilding.Range.levelA4); break;
                        case 4: SetNextLevelRangeRadius(Global.Config.ArtilleryBuilding.Range.levelB2); break;
                        case 5: SetNextLevelRangeRadius(Global.Config.ArtilleryBuilding.Range.levelB3); break;
                        case 6: SetNextLevelRangeRadius(Global.Config.ArtilleryBuilding.Range.levelB4); break;
                    }
                    break;
                case "UpgradeDamage":
                    SetNextLevelRangeRadius(Global.Config.ArtilleryBuilding.Range.levelA1);
                    break;
                case "UpgradeSwamp":
                    switch (_buildingUpgradeLevel) {
                        case 0:
                            swamp.SetActive(true);
                            swamp.SetAlpha(0.5f);
                            break;
                    }
                    SetNextLevelRangeRadius(Global.Config.ArtilleryBuilding.Range.levelB1);
                    break;
            }
        }

        /// <summary>
        /// Undoes only the level-0 swamp preview. Once the swamp branch is bought, the swamp stays
        /// visible when the pointer leaves.
        /// </summary>
        public override void OnHoverOut(ControlContent _action) {
            base.OnHoverOut(_action);

            switch (_action.name) {
                case "UpgradeSwamp":
                    switch (_buildingUpgradeLevel) {
                        case 0:
                            swamp.SetActive(false);
                            swamp.SetAlpha(1f);
                            break;
                    }
                    break;
            }
        }

        protected override void OnControlsShown() {
            SetRangeRadiusActive(true);
        }

        /// <summary>
        /// MoveSwamp hides the controls, so the range stays visible while relocation mode is armed.
        /// DeactivateCrosshair hides it when the move ends.
        /// </summary>
        protected override void OnControlsHidden() {
            if (!_placeSwamp)
                SetRangeRadiusActive(false);
        }

        /// <summary>
        /// On cannon levels, charging runs every frame even without a target. The cannon can
        /// therefore sit fully charged and fire as soon as a unit is picked.
        /// </summary>
        private void UpdateAttack() {
            if (isLevelA) {
                ChargeCannon();

                if (_currUnit != null)
                    ShootOnUnits();
            }
        }

        private void UpdateAI() {
            if (isLevelA)
                SearchEnemiesLevelA();

            else SearchEnemiesLevelB();
        }

        /// <summary>
        /// Ticks only while at least one unit is in the swamp, and the timer keeps its value while
        /// the swamp is empty. Damage lands on the first call after the timer has reached
        /// attackRate, then the timer restarts at zero. With attackRate 0.5 and 0.2 s frames, the
        /// timer reads 0, 0.2, 0.4 and 0.6, and the hit comes on the fourth call.
        /// </summary>
        private void SearchEnemiesLevelB() {
            if (_unitsInSwampRange.Count < 1)
                return;

            if (_delayedSearchTimer < swamp.attackRate)
                _delayedSearchTimer += ZeroOverheadUpdateSingleton<BuildingsController>.deltaTime;
            else {
                HitUnitsBySwamp();
                _delayedSearchTimer = 0f;
            }
        }


        /// <summary>
        /// Skips every tick while a relocation fade runs. Only entries that are EnemyUnit take
        /// damage, each receiving the bonus-adjusted swamp.damage.
        /// </summary>
        private void HitUnitsBySwamp() {
            if(_swampStillFading)
                return;

            for (int i = 0; i < _unitsInSwampRange.Count; i++) {
                var enemyUnit = _unitsInSwampRange[i] as EnemyUnit;
                if (enemyUnit != null)
                    enemyUnit.HitByBuilding(swamp.damage, this);
            }
        }

        /// <summary>
        /// Registered with the sprite through Swamp.Setup in Start. Entering units are slowed by
        /// the current slowdown value, and leaving units get their speed restored.
        /// </summary>
        protected void OnEnemyInSwampRectangle(Unit _enemyUnit) {
            _unitsInSwampRange.Add(_enemyUnit);
            _enemyUnit.SlowDownByPercents(swamp.slowdown);
        }

        protected void OnEnemyOutSwampRectangle(Unit _enemyUnit) {
            _unitsInSwampRange.Remove(_enemyUnit);
            _enemyUnit.RestoreSpeedFromSlowDown();
        }

        /// <summary>
        /// Charging pauses while a projectile is in flight. Otherwise the projectile receives the
        /// charge fraction, clamped to 0..1, and the timer grows until it reaches shootRate, where
        /// it stays until a shot. With shootRate 4.5 and 1.5 s elapsed, the fraction is about 0.33.
        /// </summary>
        private void ChargeCannon() {
            if (projectile == null || projectile.shooting)
                return;

            if (_chargeTimer < cannon.shootRate) {
                projectile.Charge(Mathf.Clamp01(_chargeTimer / cannon.shootRate));
                _chargeTimer += ZeroOverheadUpdateSingleton<BuildingsController>.deltaTime;
            }
        }

        /// <summary>
        /// Fires only when fully charged with no shot in the air, then restarts the charge at zero.
        /// </summary>
        private void ShootOnUnits() {
            if (projectile == null || projectile.shooting)
                return;

            if (_chargeTimer >= cannon.shootRate) {
                projectile.Shoot(_currUnit);
                _chargeTimer = 0f;
            }
        }

        /// <summary>
        /// A unit in targetedUnit overrides the current choice. A new target is searched only when
        /// the current one is missing, dead, or its fight radius no longer overlaps the building
        /// radius. The search takes the live, fully visible unit with the highest attackPriority,
        /// keeping the first one on ties. It yields null when no unit qualifies or the radius list
        /// is empty.
        /// </summary>
        private void SearchEnemiesLevelA() {
            if (targetedUnit != null)
                _currUnit = targetedUnit;

            if (_currUnit == null || _currUnit.state == UnitState.Dead || !IsSphereInBuildingRadius(_currUnit.position, _currUnit.fightRadius)) {
                if (unitsInRadius != null && unitsInRadius.Count > 0) {
                    var _priority = float.NegativeInfinity;
                    NewUnits.Unit _currentPriorityUnit = null;
                    for (int i = 0; i < unitsInRadius.Count; i++) {
                        var _unit = unitsInRadius[i];
                        if (_unit != null && _unit.state != UnitState.Dead && _unit.visibility == Visibility.VisibleAll) {
                            if (_unit.attackPriority > _priority) {
                                _currentPriorityUnit = _unit;
                                _priority = _unit.attackPriority;
                            }
                        }
                    }

                    _currUnit = _currentPriorityUnit;
                } else
                    _currUnit = null;
            }

            if (_currUnit != null && _currUnit.state == UnitState.Dead)
                _currUnit = null;
        }

        /// <summary>
        /// Runs as the projectile's OnHit handler. Enemy units are always checked; defensive units
        /// are added only after level 3 has set _hitDefensiveUnits.
        /// </summary>
        private void HitUnitsByBomb(BallisticProjectile _projectile) {
            if (_projectile == null)
                return;

            this.HitUnitsInRange<NewUnits.EnemyUnit>(unitsController.enemyUnits, _projectile);
            if (_hitDefensiveUnits)
                this.HitUnitsInRange<NewUnits.DefensiveUnit>(unitsController.defensiveUnits, _projectile);
        }

        /// <summary>
        /// Damage falls off linearly from the impact point, measured in 2D: a unit at the centre
        /// takes full cannon damage, and one at the edge of hitRadius takes none. With hitRadius 2,
        /// a unit 0.5 away gets 1 − 0.25 = 0.75 of a 24-point shot, which is 18 damage.
        /// </summary>
        private void HitUnitsInRange<T>(List<T> _units, BallisticProjectile _projectile) where T : NewUnits.Unit {
            if (_units == null)
                return;

            // The type test is true only for the enemy list. Only enemies therefore receive the
            // projectile's timed slowdown, scaled by the same falloff factor.
            var _slowDownShots = _units is List<NewUnits.EnemyUnit>;

            for (int i = 0; i < _units.Count; i++) {
                var _unit = _units[i];
                if (_unit == null)
                    continue;

                var _distToUnitFromHitPoint = Vector2.Distance(_unit.position.ToVector2(), _projectile.position.ToVector2());
                if (_distToUnitFromHitPoint <= _projectile.hitRadius) {
                    var _hitDamagePercents = 1f - Mathf.Clamp01(_distToUnitFromHitPoint / _projectile.hitRadius);

                    if (_slowDownShots) {
                        var _slowDownPercents = projectile.slowDownPercents * _hitDamagePercents;
                        if (_slowDownPercents > 0f && _unit != null)
                            _unit.SlowDownByPercentsForSeconds(_slowDownPercents, projectile.slowDownRestoreTime);
                    }

                    _unit.HitByBuilding(_hitDamagePercents * cannon.shootDamage, this);
                }
            }
        }
        /// <summary>
        /// These setters write base values only; the nested classes apply bonuses when the values
        /// are read.
        /// </summary>
        private void SetCannonShootRate(float _rate) {
            cannon.shootRate = _rate;
        }

        private void SetCannonDamage(float _damage) {
            cannon.shootDamage = _damage;
        }

        private void SetSwampDamage(float _damage) {
            swamp.damage = _damage;
        }

        private void SetSwampAttackRate(float _rate) {
            swamp.attackRate = _rate;
        }

        private void SetSwampSlowdown(float _percents) {
            swamp.slowdown = _percents;
        }


        /// <summary>
        /// Holds the reload time in seconds and the base damage. shootRate subtracts initShootRate
        /// times the speed bonus, then scales the result by the adrenaline bonus when that bonus is
        /// positive. For example, 4.5 with a 0.2 bonus gives 3.6, and adrenaline 0.5 then makes it
        /// 1.8. shootDamage adds the clamped damage bonus, so 24 with 0.25 gives 30.
        /// </summary>
        [Serializable]
        protected class Cannon {
            private Building _building;

            [SerializeField]
            private float _shootRate = 1f;
            [SerializeField]
            private float _shootDamage = 1f;

            public Cannon() {

            }

            public Cannon(Building _b) {
                _building = _b;
            }

            public float initShootRate { get; private set; }
            public float shootRate {
                get {
                    float shootRate = _shootRate - (initShootRate * _building.speedBonusPercentsWithoutAdrenaline);

                    if (_building.adrenaline.percentBonus > 0f)
                        shootRate *= _building.adrenaline.percentBonus;

                    return shootRate;
                }
                set { _shootRate = initShootRate = value; }
            }
            public float shootDamage { get { return (_shootDamage) + (_shootDamage * _building.damageBonusPercentsClamped); } set { _shootDamage = value; } }
        }

        /// <summary>
        /// Wraps the SwampEffect sprite together with the swamp's stats. Every sprite call in the
        /// wrappers is skipped when no sprite was found.
        /// </summary>
        [Serializable]
        public class Swamp {
            [SerializeField]
            private float _attackRate;
            [SerializeField]
            private float _damage;
            [SerializeField]
            private float _slowdown;

            private SwampEffect _swampSprite;
            private Building _building;

            public Swamp() {

            }

            /// <summary>
            /// When no sprite is passed, the constructor looks for a child named "Swamp" on the
            /// building and takes its SwampEffect. The log line is written whenever this fallback
            /// is tried.
            /// </summary>
            public Swamp(Building _b, SwampEffect _swampSprite) {
                if (_swampSprite == null) {
                    var child = _b.transform.FindChild("Swamp");
                    if (child != null) _swampSprite = child.GetComponent<SwampEffect>();

                    Debug.Log("using transform.Find Swamp");
                }

                _building = _b;
                this._swampSprite = _swampSprite;
            }

            public float initAttackRate { get; private set; }
            /// <summary>
            /// Interval between damage ticks: the base minus initAttackRate times (speed bonus −
            /// adrenaline bonus), then scaled by a positive adrenaline bonus. For example, 0.5 with
            /// a speed bonus of 0.2 and no adrenaline gives 0.4.
            /// </summary>
            public float attackRate {
                get {
                    float result = _attackRate - (initAttackRate * (_building.speedBonusPercentsClamped - _building.adrenaline.percentBonus));

                    if (_building.adrenaline.percentBonus > 0f)
                        result *= _building.adrenaline.percentBonus;

                    return result;
                }
                set { _attackRate = initAttackRate = value; }
            }
            public float damage { get { return _damage + (_building.damageBonusPercentsClamped * _damage); } set { _damage = value; } }
            /// <summary>
            /// Slowdown shrinks as the speed bonus grows, so 0.15 with a 0.2 bonus gives 0.12.
            /// </summary>
            public float slowdown { get { return _slowdown - (_building.speedBonusPercentsClamped * _slowdown); } set { _slowdown = value; } }


            /// <summary>
            /// Aligns the sprite with the enemy path using the pair of points returned for the
            /// building's path index. The default mode orients along that segment and projects the
            /// given point onto it. precisePosition keeps the given point and orients from the
            /// first returned point towards it. The angle comes from atan2 in degrees as a rotation
            /// about z, and SetupOBB runs last so the box matches the new pose.
            /// </summary>
            public void Transform(Vector2 _closestPoint, bool precisePosition = false) {
                if (_swampSprite == null) {
                    Debug.Log("Error, unable to use Swamp, NULL _swampSprite!");
                    return;
                }

                // closest path point
                var closestPoints = Singleton<Path>.GetInstance().GetPointClosestToPathStartWithFallback(_closestPoint, _building.pathIndex);
                if (closestPoints == null) {
                    Debug.Log("Error, unable to find suitable point for SWAMP!");
                    return;
                }

                var _pointClosestToPathStart = closestPoints.Item1;
                var _nextPointOfClosestPoint = closestPoints.Item2;

                Vector2 results;
                if (precisePosition) {
                    var _normalDirection = (_closestPoint - closestPoints.Item1).normalized;
                    // The expression reduces to the normalized _normalDirection.
                    results = (_closestPoint - (_closestPoint - _normalDirection)).normalized;
                } else
                    results = (_pointClosestToPathStart - _nextPointOfClosestPoint).normalized;

                var _angle = MathExt.FastAtan2(results.y, results.x) * Mathf.Rad2Deg;

                _swampSprite.transform.rotation = Quaternion.Euler(new Vector3(0, 0, _angle));

                // set position either on the clicked point or on the closest path segment
                _swampSprite.transform.position =
                    (Vector3)(precisePosition ? _closestPoint : Singleton<Path>.GetInstance().ClosestPtPointSegment(_closestPoint, _nextPointOfClosestPoint, _pointClosestToPathStart));

                // set z 
                var _localPos = _swampSprite.transform.localPosition;
                // Only z is replaced in local space; x and y keep the placement made above.
                _localPos.z = -_building.position.z;
                _swampSprite.transform.localPosition = _localPos;

                _swampSprite.SetupOBB();
            }

            /// <summary>
            /// Places the sprite first, then hands it the enter and exit callbacks.
            /// </summary>
            public void Setup(Vector3 _closestPoint, Action<Unit> _unitInRectangle, Action<Unit> _unitOutRectangle) {
                Transform(_closestPoint);
                _swampSprite.OnEnemyInRectangle = _unitInRectangle;
                _swampSprite.OnEnemyOutRectangle = _unitOutRectangle;
            }

            /// <summary>
            /// Each wrapper forwards the call to the sprite and returns without effect when there
            /// is none.
            /// </summary>
            public void ScaleByPercents(float _byPercents) {
                if (_swampSprite == null)
                    return;

                _swampSprite.ScaleByPercents(_byPercents);
            }

            public void SetActive(bool _active) {
                if (_swampSprite == null)
                    return;

                _swampSprite.SetActive(_active);
            }

            public void SetAlpha(float a) {
                if (_swampSprite == null)
                    return;

                _swampSprite.SetAlpha(a);
            }

            public void Sell() {
                if (_swampSprite == null)
                    return;

                _swampSprite.Sell();
            }

            public void PauseBubbles() {
                if (_swampSprite == null)
                    return;

                _swampSprite.PauseBubbles();
            }

            public void PlayBubbles() {
                if (_swampSprite == null)
                    return;

                _swampSprite.PlayBubbles();
            }
        }


        /// <summary>
        /// Only level 0 has a price, given as −80 with the same sign as the button prices; every
        /// other level returns 0.
        /// </summary>
        public override int PriceInLevel(int _level) {
            switch (_level) {
                case 0: return -80;
            }

            return 0;
        }

        protected override void SetupSounds() {

        }

        /// <summary>
        /// The swamp sprite is sold before the building's own Sell runs.
        /// </summary>
        public override void Sell() {
            if (swamp != null)
                swamp.Sell();
            base.Sell();
        }

        /// <summary>
        /// Static, so it is shared by every artillery building. UpdateSwampMove sets it each frame
        /// while placing, and DeactivateCrosshair clears it.
        /// </summary>
        public static bool moveSwampActive { get; set; }
        /// <summary>
        /// Starts relocation mode: hides the panel, freezes the camera and shows the crosshair at
        /// the pointer. _placeSwamp is set only after 0.1 s, so UpdateSwampMove ignores clicks and
        /// releases in the frames right after the button press.
        /// </summary>
        public void MoveSwamp() {
            controls.Hide();
            Camera2D.GetInstance().freezed = true;

            Timer.DelayAsync(0.1f, () => {
                _placeSwamp = true;
            });

            UpdateCrosshairPosition();
            SetCrosshairAlpha(1f);
            SetCrosshairActive(true);
        }

        /// <summary>
        /// While armed, the crosshair follows the pointer each frame. A point on the path that lies
        /// inside the building's radius, shrunk by 0.015 per axis, starts the move. The swamp then
        /// fades out over 2 s, is placed precisely at that point, fades back in over 2 s, and deals
        /// no damage until the fade-in ends. A mouse release anywhere else cancels with
        /// invalid-position feedback.
        /// </summary>
        public void UpdateSwampMove() {
            if (!_placeSwamp)
                return;

            const float swampFadeOutInTime = 2f;

            moveSwampActive = true;
            Vector2 mousePosition = UpdateCrosshairPosition();

            // if(path clicked)
            if (Singleton<Path>.GetInstance().PathClicked(mousePosition) &&

                // and is in valid radius
                EllipseCollisionTestSingleton.GetInstance().collision.CollideWithSphere(position, radius - Vector2.one * 0.015f,
                    mousePosition, 0.01f)) {
                // move swamp

                swamp.PauseBubbles();
                _swampStillFading = true;
                MonoSingletonPersistent<Ease>.Instance.Alpha(1f, 0f, swampFadeOutInTime, EaseType.Out, swamp.SetAlpha, () => {
                    swamp.Transform(mousePosition, true);
                    swamp.PlayBubbles();

                    MonoSingletonPersistent<Ease>.Instance.Alpha(0f, 1f, swampFadeOutInTime, EaseType.Out, swamp.SetAlpha, () => {
                        _swampStillFading = false;
                    }, false);
                }, false);

                DeactivateCrosshair();

                // The crosshair fades out over 0.2 s and is switched off in the completion
                // callback.
                MonoSingletonPersistent<Ease>.GetInstance().Alpha(1f, 0f, 0.2f, EaseType.Out, SetCrosshairAlpha, () => {
                    SetCrosshairActive(false);
                }, false);
            }

            // if(cancelled)
            else if (Input.GetMouseButtonUp(0)) {
                OnSetInvalidPosition();
                DeactivateCrosshair();
            }
        }

        /// <summary>
        /// Reads the pointer's world position, moves the crosshair there and returns the position
        /// for the hit tests.
        /// </summary>
        private Vector2 UpdateCrosshairPosition() {
            Vector2 mousePos = MouseController.Instance.worldPosition; // mouse
            SetCrosshairPosition(mousePos);
            return mousePos;
        }

        private void SetCrosshairActive(bool _active) {
            if (crosshair == null)
                return;

            crosshair.SetActive(_active);
        }

        private void SetCrosshairAlpha(float _alpha) {
            if (crosshair == null)
                return;

            crosshair.SetAlpha(_alpha);
        }

        private void SetCrosshairPosition(Vector2 pos) {
            if (crosshair == null)
                return;

            // Keeps the crosshair's own z and replaces only x and y.
            crosshair.position = new Vector3(pos.x, pos.y, crosshair.position.z);
        }


        /// <summary>
        /// Sets alpha to 0 first, then starts the crosshair's own invalid-position animation.
        /// </summary>
        private void OnSetInvalidPosition() {
            if (crosshair == null)
                return;

            SetCrosshairAlpha(0f);
            crosshair.OnSetInvalidPosition(0.1f, 0.5f, 0.6f);
        }

        /// <summary>
        /// Ends relocation mode: clears both flags, hides the range and unfreezes the camera. The
        /// crosshair itself is made invisible by the fade callback or by the invalid-position
        /// feedback.
        /// </summary>
        private void DeactivateCrosshair() {
            moveSwampActive = false;

            _placeSwamp = false;

            SetRangeRadiusActive(false);

            Camera2D.GetInstance().freezed = false;
        }
    }
}
