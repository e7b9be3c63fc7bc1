/*
 * Runs a defensive building that keeps up to maxUnits BloodPlate units in the field, lets the
 * player drag a rally footprint onto the path, and upgrades through two base levels and then one
 * of three branches: stronger plates (A), slowing lasers (B) or teleport flashes (C). Dead plates
 * raise a spawn counter, and a respawn timer in Man_LateUpdate starts a capsule trip. The
 * capsule's ascent creates the queued plates, and its arrival walks them to the exit. Man_Update
 * moves the footprint and retargets each plate among unitsInRadius. OnAction handles control
 * buttons: it raises _internalBuildingLevel and calls TryUpgrade, and the Upgrade override swaps
 * the button panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using NewUnits;
using SoundEffects;

namespace Buildings
{
    public class BloodElevator : Building
    {
        #region Base
        /// <summary>
        /// Caps the plates alive plus those queued. EnqueueNewUnitSpawn refuses requests past it,
        /// UpdateCapsule and UpdateUnitsSpawn stop at it, and the parameterless ForceSpawnNewUnits
        /// requests maxUnits minus the alive count.
        /// </summary>
        public int maxUnits = 3;
        
        /// <summary>
        /// Starting alpha of the footprint, used both when placement begins and when a valid drop
        /// fades it out.
        /// </summary>
        public const float footprintFadeStart = 1.5f;
        /// <summary>
        /// This 0.8 is the footprint fade duration, and it is also the level-1 plate attack in
        /// UpgradeUnitValues and the first info table. It is the capsule progress at which OnMoveUp
        /// creates queued plates, and the slowdown passed at every laser level, so changing it
        /// changes all of these.
        /// </summary>
        public const float footprintFadeTime = 0.8f;
        
        public static bool stopBuilding = false;
        
        /// <summary>
        /// Template stats for plates below level 3, written per level by UpgradeUnitValues and
        /// copied onto each plate by OnUnitUpgraded; the init values are the bases that percentage
        /// bonuses are taken from. attack and speed are also overwritten by a level-3 plate and
        /// scaled by the adrenaline and speed handlers.
        /// </summary>
        public float lives = 0f;
        public float initAttack = 0f;
        public float attack = 0f;
        public float defense = 0f;
        public float initSpeed = 0;
        public float speed = 0f;

        /// <summary>
        /// Rally crosshair; Start asserts it is assigned, and every footprint helper below returns
        /// without doing anything when it is null.
        /// </summary>
        public DraggableCrosshair footprint;
        
        public Transform unitsSpawn;
        public Transform buildingExit; 
        
        /// <summary>
        /// UpdateLaserTower reads slowingRays up to index numSlowingLasers - 1, and
        /// UpdateTeleportTower reads teleportFlashes up to the flash count for the current level
        /// (four at level 3). Each array needs at least that many slots; null slots are skipped.
        /// </summary>
        public SlowingRay[] slowingRays;
        public TeleportFlash[] teleportFlashes;

        /// <summary>
        /// Static, so one flag is shared by every elevator. It is set while a footprint follows the
        /// mouse and cleared by DeactivateFootprint.
        /// </summary>
        public static bool footPrintActive { get; set; }

        /// <summary>
        /// Turned on 0.1 s after PlaceTheFootprint by a delayed callback and off by
        /// DeactivateFootprint; UpdateFootprint and OnControlsHidden read it.
        /// </summary>
        private bool _placeTheFootprint = false;

        /// <summary>
        /// Plates owned by this building. Entries can be null, so every loop checks, and
        /// AddBuildingUnit drops nulls before adding. Dead plates can remain in the list and are
        /// told apart by their state.
        /// </summary>
        public List<BloodPlate> buildingUnits = new List<BloodPlate>();

        public UnitGroup unitGroup;
        
        /// <summary>
        /// Moves through 0, 1 and 2 with the base upgrades. BuyA1 adds 1, BuyB1 adds 4 and BuyC1
        /// adds 6, so from 2 the branches land on 3, 6 and 8, the first level of each panel group
        /// in Upgrade. AddNewUnit and SetAboutBuildingTableContents read it.
        /// </summary>
        private int _internalBuildingLevel;
        /// <summary>
        /// Stays None until a branch is bought; UpdateLaserTower runs only for B and
        /// UpdateTeleportTower only for C.
        /// </summary>
        private UpgradeType _upgradeType = UpgradeType.None;
        /// <summary>
        /// Plates already created by OnInstantiateUnits but not yet sent out of the capsule. OnUp
        /// drains it, and UpdateCapsule will not start a new trip while it is non-empty.
        /// </summary>
        private Queue<BloodPlate> _unitsToShowQueue = new Queue<BloodPlate>();
        /// <summary>
        /// Number of plates still to be created. EnqueueNewUnitSpawn raises it one at a time under
        /// the maxUnits cap, and OnInstantiateUnits drains it to zero.
        /// </summary>
        [SerializeField] private int _unitsToSpawnQueue;
        
        /// <summary>
        /// Sub-upgrade tiers for the A2, A3, B2, C2 and C3 buttons, passed by reference to
        /// ExpToLevel in OnAction. The callbacks, OnHoverOver and the tower updates switch on these
        /// values.
        /// </summary>
        private int _unitsLivesLevel = 0;
        private int _unitsAttackLevel = 0;
        private int _laserLevel = 0;
        private int _teleportRangeLevel = 0;
        private int _numTeleportedUnitsLevel = 0;
        
        /// <summary>
        /// Respawn delay set per base level by InitUpgrades (10, 10, 11, 13) and counted against
        /// _respawnTimer in UpdateUnitsSpawn.
        /// </summary>
        private float _unitsRespawnTime = 10f;
        private float _respawnTimer = 0f;

        /// <summary>
        /// One timer shared by all plates in UpdateAI. Each moving or attacking plate adds
        /// deltaTime while the timer is under its threshold, and the first plate to find it over
        /// runs its check and resets it. With several plates the timer therefore fills faster, and
        /// about one plate is re-evaluated per interval.
        /// </summary>
        private float _AISearchTimer = 0f;

        private float _placeFootprintTimestamp = 0f;
        
        protected override void Awake()
        {
            AddEnemyTrigger();
            base.Awake();
        }
        
        /// <summary>
        /// Order matters here. FindClosestPointOnPath must run before SetupUnitsGroup, which hands
        /// closestPoint to the group. The group must exist before the capsule's first arrival
        /// reaches OnUp, which does nothing without it.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            Assert.IsAssigned(footprint);
            FindClosestPointOnPath();
            SetupUnitsGroup();
            
            // Setup starts an ascent at once and marks the capsule busy, so the UpdateCapsule call
            // inside ForceSpawnNewUnits(2) returns early. The two queued plates are created
            // instead by OnInstantiateUnits when that ascent's progress reaches 0.8.
            _capsule.Setup(OnUp, OnInstantiateUnits);
            ForceSpawnNewUnits(2);
            
            // levels
            maxLevelInternal = maxLevel;
            
            // units
            InitUpgrades();
            
            // critical attack
            SetCriticalAttack(0f, 1f);
            
            if (OnLoaded != null)
            {
                OnLoaded(this);
            }
            
            LogBuildingUpgrade("0");
        }
        
        public override void Man_Update()
        {
            base.Man_Update();
            
            UpdateFootprint();
            
            // update AI
            UpdateAI();
        }

        public override void Man_LateUpdate()
        {
            base.Man_LateUpdate();

            // Spawning and both tower updates need the capsule; without it the late update stops
            // after the base call.
            if (_capsule == null)
            {
                return;
            }
            
            UpdateUnitsSpawn();
            
            // controls
            UpdateLaserTower();
            // Both towers are updated on every late tick, but each returns unless _upgradeType
            // matches its branch, so only one ever advances the shared _laserChargerTimer.
            UpdateTeleportTower();
        }

        /// <summary>
        /// Registers six button panels by name: two base upgrades, the branch choice, and one panel
        /// each for branches A, B and C. Prices are given as negative numbers. The info table
        /// figures match the stats the code applies, such as 0.8 attack and 60 lives for
        /// UpgradeUnitValues level 1.
        /// </summary>
        public override void SetControls()
        {
            base.SetControls();

            controls.AddLevel("be_upgrade_to_ABC_2", "BE_1", _control =>
            {
                var _cb = _control.SetAction(Controls.ControlType.UpgradeButton, 0, "UpgradeBuilding", "Upgrade", -100);
                _cb.SetInfoTableContent("be_level2", _info =>
                {
                    _info.SetColumn("attack", footprintFadeTime);
                    _info.SetColumn("lives", 60f);
                });
                
                _control.SetAction(Controls.ControlType.SellButton, 1, "Sell", "Sell");
                
                _cb = _control.SetAction(Controls.ControlType.OneClickButton, 2, "Flag", "BE_Flag");
                _cb.SetInfoTableContent("be_flag");
            });
            
            controls.AddLevel("be_upgrade_to_ABC_3", "BE_1", _control =>
            {
                var _cb = _control.SetAction(Controls.ControlType.UpgradeButton, 0, "UpgradeBuilding", "Upgrade", -140);
                _cb.SetInfoTableContent("be_level3", _info =>
                {
                    _info.SetColumn("attack", 1.2f);
                    _info.SetColumn("lives", 80f);
                });
                
                _control.SetAction(Controls.ControlType.SellButton, 1, "Sell", "Sell");
                
                _cb = _control.SetAction(Controls.ControlType.OneClickButton, 2, "Flag", "BE_Flag");
                _cb.SetInfoTableContent("be_flag");
            });

            // Branch chooser. A1 advertises the 4.4 attack and 360 lives that OnUnitUpgraded gives
            // a level-3 plate. B1 shows one slowing laser, as numSlowingLasers gives at laser
            // level 0. C1 shows the 0.55 range and one flash that UpdateTeleportTower uses at
            // level 0.
            controls.AddLevel("be_buy_ABC", "BE_2", _control =>
            {
                var _cb = _control.SetAction(Controls.ControlType.UpgradeButton, 0, "BuyA1", "BE_A1", -360);
                _cb.SetInfoTableContent("be_levelA1", _info => 
                {
                    _info.SetColumn("attack", 4.4f);
                    _info.SetColumn("lives", 360f);
                });
                
                _cb = _control.SetAction(Controls.ControlType.UpgradeButton, 1, "BuyB1", "BE_B1", -220);
                _cb.SetInfoTableContent("be_levelB1", _info =>
                {
                    _info.SetColumn("slowing_lasers", 1);
                });
                
                _cb = _control.SetAction(Controls.ControlType.UpgradeButton, 2, "BuyC1", "BE_C1", -300);
                _cb.SetInfoTableContent("be_levelC1", _info =>
                {
                    _info.SetColumn("teleporting_range", 0.55f);
                    _info.SetColumn("teleporting_lasers", 1);
                    _info.SetColumn("teleported_units", 1);
                });
                
                _control.SetAction(Controls.ControlType.SellButton, 3, "Sell", "Sell");
                
                _cb = _control.SetAction(Controls.ControlType.OneClickButton, 4, "Flag", "BE_Flag");
                _cb.SetInfoTableContent("be_flag");
            });

            // Each A button first advertises 10 %, the tier UpgradeBloodPlates applies at level 1;
            // OnAction rewrites the text after every purchase.
            controls.AddLevel("be_upgrade_A2_A3", "BE_3", _control =>
            {
                var _cb = _control.SetAction(Controls.ControlType.UpgradeButton, 0, "UpgradeBloodPlatesLives", "BE_A2", -150);
                _cb.SetInfoTableContent("be_levelA2", _info =>
                {
                    _info.SetColumnWithPercents("lives", 0.1f);
                });
                
                _cb = _control.SetAction(Controls.ControlType.UpgradeButton, 1, "UpgradeBloodPlatesAttack", "BE_A3", -150);
                _cb.SetInfoTableContent("be_levelA3", _info =>
                {
                    _info.SetColumnWithPercents("attack", 0.1f);
                });
                
                _control.SetAction(Controls.ControlType.SellButton, 2, "Sell", "Sell");

                _cb = _control.SetAction(Controls.ControlType.OneClickButton, 3, "Flag", "BE_Flag");
                _cb.SetInfoTableContent("be_flag");
            });

            // Shows two lasers, which numSlowingLasers gives once _laserLevel reaches 1; the info
            // key stays the B1 one until OnAction replaces it with be_levelB2.
            controls.AddLevel("be_upgrade_B1_B2", "BE_4", _control =>
            {
                var _cb = _control.SetAction(Controls.ControlType.UpgradeButton, 0, "UpgradeLaser", "BE_B2", -140);
                _cb.SetInfoTableContent("be_levelB1", _info =>
                {
                    _info.SetColumn("slowing_lasers", 2);
                });

                _control.SetAction(Controls.ControlType.SellButton, 1, "Sell", "Sell");

                _cb = _control.SetAction(Controls.ControlType.OneClickButton, 2, "Flag", "BE_Flag");
                _cb.SetInfoTableContent("be_flag");
            });

            // Advertises what the next purchase unlocks: range 0.65 and two flashes, the values
            // UpdateTeleportTower uses at range level 1 and count level 1.
            controls.AddLevel("be_upgrade_C2_C3", "BE_3", _control =>
            {
                var _cb = _control.SetAction(Controls.ControlType.UpgradeButton, 0, "UpgradeTeleportRange", "BE_C2", -100);
                _cb.SetInfoTableContent("be_levelC2", _info =>
                {
                    _info.SetColumn("teleporting_range", 0.65f);
                });
                
                _cb = _control.SetAction(Controls.ControlType.UpgradeButton, 1, "UpgradeNumTeleportedUnits", "BE_C3", -150);
                _cb.SetInfoTableContent("be_levelC3", _info =>
                {
                    _info.SetColumn("teleported_units", 2);
                });
                
                _control.SetAction(Controls.ControlType.SellButton, 2, "Sell", "Sell");

                _cb = _control.SetAction(Controls.ControlType.OneClickButton, 3, "Flag", "BE_Flag");
                _cb.SetInfoTableContent("be_flag");
            });
            
            // A new elevator always opens on the first base-upgrade panel; Upgrade moves it to
            // later panels.
            controls.SetLevelImmediately("be_upgrade_to_ABC_2");
        }
        
        protected override void OnControlsShown()
        {
            // The range circle is visible whenever the buttons are.
            SetRangeRadiusActive(true);
        }

        protected override void OnControlsHidden()
        {
            // If the buttons are hidden while _placeTheFootprint is already set, the circle stays
            // on, and DeactivateFootprint turns it off when placement ends.
            if (!_placeTheFootprint)
            {
                SetRangeRadiusActive(false);
            }
        }

        /// <summary>
        /// The attack shown includes the bonus from other buildings; for example, 1.2 with a 0.1
        /// bonus shows 1.32. The laser count is added only when _internalBuildingLevel is exactly
        /// 6, the value BuyB1 produces.
        /// </summary>
        protected override void SetAboutBuildingTableContents()
        {
            aboutBuildingTableContent.SetColumn("attack", attack + attack * damageBonusPercents);
            aboutBuildingTableContent.SetColumn("lives", lives);
            if (_internalBuildingLevel == 6)
            {
                aboutBuildingTableContent.SetColumn("slowing_lasers", numSlowingLasers);
            }
        }
        
        /// <summary>
        /// Begins rally placement. The buttons are hidden, the camera stays frozen until
        /// DeactivateFootprint, and the footprint appears at the mouse at the starting alpha.
        /// </summary>
        public void PlaceTheFootprint()
        {
            controls.Hide();
            
            MonoSingleton<Camera2D>.GetInstance().freezed = true;
            // UpdateFootprint does nothing until this delayed flag is set, so for the first 0.1 s
            // no input can place or cancel the footprint.
            Timer.DelayAsync(0.1f, () =>
            {
                _placeTheFootprint = true;
            });
            
            SetFootprintOnMousePosition();            
            SetFootprintAlpha(footprintFadeStart);
            SetFootprintActive(true);
            _placeFootprintTimestamp = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// Runs on each Man_Update while placement is active and a group exists. The footprint
        /// follows the mouse. Once its point passes PathClicked and lies inside the range ellipse
        /// shrunk by 0.015 on each axis, all plates are sent there and placement ends. That branch
        /// checks no mouse button itself; otherwise, a left-button release anywhere cancels with
        /// the invalid animation.
        /// </summary>
        public void UpdateFootprint()
        {
            if (!_placeTheFootprint || unitGroup == null)
            {
                return;
            }

            footPrintActive = true;
            
            SetFootprintOnMousePosition();
            
            var _touchPoint = (Vector2)(footprint.transform.position);
            if (Singleton<WayPointPathNavigation.Path>.GetInstance().PathClicked(_touchPoint) &&
                EllipseCollisionTestSingleton.GetInstance().collision.CollideWithSphere(
                    position,
                    radius - Vector2.one * 0.015f,
                    _touchPoint,
                    0.01f))
            {
                // The whole buildingUnits list is passed, so every plate shares the one rally
                // point.
                unitGroup.Move(buildingUnits, _touchPoint);
                
                // Fades from footprintFadeStart over footprintFadeTime, leaving a brief mark where
                // the plates were sent.
                FadeOutFootprint(footprintFadeStart, footprintFadeTime);
                
                DeactivateFootprint();
            }
            else if (Input.GetMouseButtonUp(0))
            {
                OnSetInvalidPosition();
                DeactivateFootprint();
            }
        }

        private bool IsPointInsideBuildingRadius(Vector2 _point)
        {
            return EllipseCollisionTestSingleton.GetInstance().collision.CollideWithSphere(
                position,
                radius - Vector2.one * unitGroup.overallRadius,
                _point,
                0.01f);
        }

        /// <summary>
        /// This helper and the next three forward to the crosshair and do nothing when it is
        /// missing.
        /// </summary>
        private void SetFootprintOnMousePosition()
        {
            if (footprint == null)
            {
                return;
            }

            footprint.SetOnMousePosition();
        }

        private void FadeOutFootprint(float alphaStart, float time)
        {
            if (footprint == null)
            {
                return;
            }

            footprint.FadeOut(alphaStart, time);
        }
        
        private void SetFootprintActive(bool active)
        {
            if (footprint == null)
            {
                return;
            }

            footprint.SetActive(active);
        }

        private void SetFootprintAlpha(float alpha)
        {
            if (footprint == null)
            {
                return;
            }

            footprint.SetAlpha(alpha);
        }

        /// <summary>
        /// Alpha is zeroed first, then the crosshair plays its invalid-position effect with the
        /// given timing values.
        /// </summary>
        private void OnSetInvalidPosition()
        {
            if (footprint == null)
            {
                return;
            }

            SetFootprintAlpha(0f);
            footprint.OnSetInvalidPosition(0.1f, 0.5f, 0.6f);
        }

        /// <summary>
        /// Shared ending for both a successful drop and a cancel: clears the per-instance and
        /// static flags, hides the range circle and releases the camera.
        /// </summary>
        private void DeactivateFootprint()
        {
            _placeTheFootprint = false;
            footPrintActive = false;

            SetRangeRadiusActive( false);

            MonoSingleton<Camera2D>.GetInstance().freezed = false;
        }
        #endregion
        
        #region Controls
        /// <summary>
        /// Handles panel buttons after the base class. Base and branch upgrades raise
        /// _internalBuildingLevel before calling TryUpgrade with the new level and price.
        /// Sub-upgrades run through ExpToLevel and act only when the pressed button belongs to the
        /// expected panel.
        /// </summary>
        public override void OnAction(Controls.ControlContent _action)
        {
            base.OnAction(_action);
            
            var _cb = _action.controlButton;

            switch (_action.name)
            {
                case "UpgradeBuilding":
                    // Incremented before the switch, so the first press lands on case 1 (level2
                    // range) and the second on case 2. Both top up the plates: with one alive and
                    // none queued, ForceSpawnNewUnits asks for two more.
                    _internalBuildingLevel++;
                    
                    switch (_internalBuildingLevel)
                    {
                        case 0: SetRangeRadius(Global.Config.BloodElevator.Range.level1); break;
                        case 1: SetRangeRadius(Global.Config.BloodElevator.Range.level2); ForceSpawnNewUnits(); break;
                        case 2: SetRangeRadius(Global.Config.BloodElevator.Range.level3); ForceSpawnNewUnits(); break;
                    }
                    
                    // Existing plates are moved to the new level one by one; null entries are
                    // skipped.
                    for (var _i = 0; _i < buildingUnits.Count; _i++)
                    {
                        var _unit = buildingUnits[_i];
                        if (_unit != null)
                        {
                            _unit.SetLevel(_internalBuildingLevel);
                        }
                    }
                    
                    TryUpgrade(_internalBuildingLevel, _action.price);
                    LogBuildingUpgrade(_internalBuildingLevel);
                    break;
                case "BuyA1":
                    _internalBuildingLevel++;
                    _upgradeType = UpgradeType.A;

                    // Only when no plate is at level 3 yet, the first non-null plate is raised to
                    // level 3 and the loop stops, so this promotes at most one plate. While a
                    // level-3 plate is listed, AddNewUnit gives new plates level 2.
                    if (numOfGolems < 1)
                    {
                        foreach (var unit in buildingUnits)
                        {
                            if (unit != null)
                            {
                                unit.SetLevel(3);
                                break;
                            }
                        }
                    }

                    LogBuildingUpgrade("A1");
                    
                    TryUpgrade(_internalBuildingLevel, _action.price);
                    break;
                case "BuyB1":
                    // From 2 this gives 6, which Upgrade maps to the B panel and
                    // SetAboutBuildingTableContents uses to show the laser count.
                    _internalBuildingLevel += 4;
                    _upgradeType = UpgradeType.B;
                    
                    SetRangeRadius(Global.Config.BloodElevator.Range.levelB1);

                    TryUpgrade(_internalBuildingLevel, _action.price);
                    LogBuildingUpgrade("B1");
                    break;
                case "BuyC1":
                    // From 2 this gives 8, the first C panel level in Upgrade.
                    _internalBuildingLevel += 6;
                    _upgradeType = UpgradeType.C;
                    
                    SetRangeRadius(Global.Config.BloodElevator.Range.levelC1);
                    
                    TryUpgrade(_internalBuildingLevel, _action.price);
                    LogBuildingUpgrade("C1");
                    break;
                case "UpgradeBloodPlatesLives":
                    // A press with this action name from any other panel is ignored.
                    if (_action.control.name != "be_upgrade_A2_A3")
                    {
                        break;
                    }
                    
                    ExpToLevel(ref _unitsLivesLevel, _action.controlButton, () =>
                    {
                        // Applies the new tier to every current plate and records it in
                        // lastLivesUpgradePercents, so plates created later get it through
                        // OnUnitUpgraded.
                        UpgradeBloodPlates(_unitsLivesLevel, BloodPlatesUpgradeType.Lives);
                        
                        // Updates the button text for the next tier. After the first purchase the
                        // plates hold 10 % and the button shows 15 %; after the second it shows 20
                        // %, matching the tiers in UpgradeBloodPlates.
                        _cb.SetInfoTableContent("be_levelA2", _info =>
                        {
                            switch (_unitsLivesLevel)
                            {
                                case 1:
                                    _info.SetColumnWithPercents("lives", 0.15f);
                                    _cb.SetPrice(-150);
                                    SetRangeRadius(Global.Config.BloodElevator.Range.levelA2_1);
                                    break;
                                case 2:
                                    _info.SetColumnWithPercents("lives", 0.2f);
                                    _cb.SetPrice(-150);
                                    SetRangeRadius(Global.Config.BloodElevator.Range.levelA2_2);
                                    break;
                            }
                        });
                        
                        LogBuildingUpgrade("A2:" + _unitsLivesLevel);
                        
                        controls.SetLevelImmediately("be_upgrade_A2_A3");
                    });

                    break;
                case "UpgradeBloodPlatesAttack":
                    if (_action.control.name != "be_upgrade_A2_A3")
                    {
                        break;
                    }
                    
                    ExpToLevel(ref _unitsAttackLevel, _action.controlButton, () =>
                    {
                        // The attack tiers also set the critical values, and AddUpgradeUnitsAttack
                        // records the tier in lastAttackUpgradePercents, which OnUnitUpgraded
                        // reads for later plates.
                        UpgradeBloodPlates(_unitsAttackLevel, BloodPlatesUpgradeType.Attack);
                        
                        _cb.SetInfoTableContent("be_levelA3", _info =>
                        {
                            switch (_unitsAttackLevel)
                            {
                                case 1:
                                    _info.SetColumnWithPercents("attack", 0.15f);
                                    _cb.SetPrice(-150);
                                    SetRangeRadius(Global.Config.BloodElevator.Range.levelA3_1);
                                    break;
                                case 2:
                                    _info.SetColumnWithPercents("attack", 0.2f);
                                    _cb.SetPrice(-150);
                                    SetRangeRadius(Global.Config.BloodElevator.Range.levelA3_2);
                                    break;
                            }
                        });

                        LogBuildingUpgrade("A3:" + _unitsAttackLevel);
                        
                        controls.SetLevelImmediately("be_upgrade_A2_A3");
                    });

                    break;
                case "UpgradeLaser":
                    if (_action.control.name != "be_upgrade_B1_B2")
                    {
                        break;
                    }
                    
                    ExpToLevel(ref _laserLevel, _action.controlButton, () =>
                    {
                        // The text shows the laser count after the next purchase. numSlowingLasers
                        // is _laserLevel + 1, so at level 1 two lasers fire and the button shows
                        // three.
                        switch (_laserLevel)
                        {
                            case 1:
                                _cb.SetInfoTableContent("be_levelB2", _info => 
                                {
                                    _info.SetColumn("slowing_lasers", 3);
                                });
                                _cb.SetPrice(-140);
                                break;
                            case 2:
                                _cb.SetInfoTableContent("be_levelB2", _info => 
                                {
                                    _info.SetColumn("slowing_lasers", 4);
                                });
                                _cb.SetPrice(-140);
                                break;
                        }

                        controls.SetLevelImmediately("be_upgrade_B1_B2");
                        LogBuildingUpgrade("B2:" + _laserLevel);
                    }, 3);
                    break;
                case "UpgradeTeleportRange":
                    if (_action.control.name != "be_upgrade_C2_C3")
                    {
                        break;
                    }

                    ExpToLevel(ref _teleportRangeLevel, _action.controlButton, () =>
                    {
                        // The text shows the next range. At level 1 UpdateTeleportTower already
                        // uses 0.65 and the button shows 0.75; at level 2 it shows 0.85, the last
                        // range case.
                        switch (_teleportRangeLevel)
                        {
                            case 1:
                                _cb.SetInfoTableContent("be_levelC2", _info =>
                                {
                                    _info.SetColumn("teleporting_range", 0.75f);
                                });
                                _cb.SetPrice(-100);
                                SetRangeRadius(Global.Config.BloodElevator.Range.levelC2_1);
                                break;
                            case 2:
                                _cb.SetInfoTableContent("be_levelC2", _info =>
                                {
                                    _info.SetColumn("teleporting_range", 0.85f);
                                });
                                _cb.SetPrice(-100);
                                SetRangeRadius(Global.Config.BloodElevator.Range.levelC2_2);
                                break;
                        }
                        
                        LogBuildingUpgrade("C2:" + _teleportRangeLevel);
                        
                        controls.SetLevelImmediately("be_upgrade_C2_C3");
                    });

                    break;
                case "UpgradeNumTeleportedUnits":
                    if (_action.control.name != "be_upgrade_C2_C3")
                    {
                        break;
                    }

                    ExpToLevel(ref _numTeleportedUnitsLevel, _action.controlButton, () =>
                    {
                        _cb.SetInfoTableContent("be_levelC3", _info =>
                        {
                            // Case 0 here sets only the range and price. From level 1 the text
                            // shows the next flash count; for example, it shows three at level 1,
                            // where UpdateTeleportTower fires two.
                            switch (_numTeleportedUnitsLevel)
                            {
                                case 0:
                                    SetRangeRadius(Global.Config.BloodElevator.Range.levelC3_0);
                                    _cb.SetPrice(-150);
                                    break;
                                case 1:
                                    _info.SetColumn("teleported_units", 3);
                                    SetRangeRadius(Global.Config.BloodElevator.Range.levelC3_1);
                                    _cb.SetPrice(-150);
                                    break;
                                case 2:
                                    _info.SetColumn("teleported_units", 4);
                                    SetRangeRadius(Global.Config.BloodElevator.Range.levelC3_2);
                                    _cb.SetPrice(-150);
                                    break;
                            }
                        });
                        
                        LogBuildingUpgrade("C3:" + _numTeleportedUnitsLevel);
                        
                        controls.SetLevelImmediately("be_upgrade_C2_C3");
                    });

                    break;
                case "Flag":
                    PlaceTheFootprint();
                    break;
                case "Sell":
                    Sell();
                    break;
            }
        }

        /// <summary>
        /// Static, so every elevator shares it; Start copies it into maxLevelInternal.
        /// </summary>
        public static int maxLevel = 9;

        /// <summary>
        /// Previews the range radius the hovered button would give. Only the listed levels preview;
        /// hovering A2, for example, previews only at lives level 1, and at other levels nothing is
        /// set.
        /// </summary>
        public override void OnHoverOver(Controls.ControlContent _action)
        {
            base.OnHoverOver(_action);
            
            switch (_action.name)
            {
                case "UpgradeBuilding":
                    // Keyed on the level before the press, so 0 previews level2 and 1 previews
                    // level3, the same radii OnAction applies after incrementing.
                    switch (_internalBuildingLevel)
                    {
                        case 0:
                            SetNextLevelRangeRadius(Global.Config.BloodElevator.Range.level2);
                            break;
                        case 1:
                            SetNextLevelRangeRadius(Global.Config.BloodElevator.Range.level3);
                            break;
                    }
                    break;
                case "BuyA1":
                    SetNextLevelRangeRadius(Global.Config.BloodElevator.Range.levelA1);
                    break;
                case "BuyB1":
                    SetNextLevelRangeRadius(Global.Config.BloodElevator.Range.levelB1);
                    break;
                case "BuyC1":
                    SetNextLevelRangeRadius(Global.Config.BloodElevator.Range.levelC1);
                    break;
                case "UpgradeBloodPlatesLives":
                    switch (_unitsLivesLevel)
                    {
                        case 1:
                            SetNextLevelRangeRadius(Global.Config.BloodElevator.Range.levelA2_2);
                            break;
                    }
                    break;
                case "UpgradeBloodPlatesAttack":
                    switch (_unitsAttackLevel)
                    {
                        case 1:
                            SetNextLevelRangeRadius(Global.Config.BloodElevator.Range.levelA3_2);
                            break;
                    }
                    break;
                
                case "UpgradeLaser":
                    switch (_laserLevel)
                    {
                        case 1:
                            SetNextLevelRangeRadius(Global.Config.BloodElevator.Range.levelB2_1);
                            break;
                    }
                    break;
                case "UpgradeTeleportRange":
                    switch (_teleportRangeLevel)
                    {
                        case 1:
                            SetNextLevelRangeRadius(Global.Config.BloodElevator.Range.levelC2_2);
                            break;
                    }
                    break;
                case "UpgradeNumTeleportedUnits":
                    switch (_numTeleportedUnitsLevel)
                    {
                        case 0:
                            SetNextLevelRangeRadius(Global.Config.BloodElevator.Range.levelC3_1);
                            break;
                        case 1:
                            SetNextLevelRangeRadius(Global.Config.BloodElevator.Range.levelC3_2);
                            break;
                    }
                    break;
            }
        }
        #endregion
        
        #region Init
        /// <summary>
        /// Counts listed plates at level 3 regardless of state, so a dead level-3 plate still in
        /// the list counts. Each read walks the whole list.
        /// </summary>
        private int numOfGolems
        {
            get
            {
                var _count = 0;
                for (var _i = 0; _i < buildingUnits.Count; _i++)
                {
                    Unit _unit = buildingUnits[_i];
                    if (_unit != null && _unit.level == 3)
                    {
                        _count++;
                    }
                }
                return _count;
            }
        }

        /// <summary>
        /// Creates one plate at the spawn point and registers it. The level is
        /// _internalBuildingLevel while that is below 4, else 2, and it is forced to 2 if a level-3
        /// plate is listed. At level 1 a new plate is level 1; at 3 with no level-3 plate listed it
        /// becomes level 3; at 6 or 8 it is level 2.
        /// </summary>
        public void AddNewUnit()
        {
            var _unit = unitsController.GetUnit<BloodPlate>("BloodPlate", unitsSpawn);
            var _level = _internalBuildingLevel < 4 ? _internalBuildingLevel : 2;
            if (numOfGolems > 0)
            {
                _level = 2;
            }
            
            AddBuildingUnit(_unit);
            _unit.SetActive(true);
            _unit.SetLevel(_level);
            _unit.group = unitGroup;

            // The handlers are attached after SetLevel, and OnUnitUpgraded is then called directly
            // to apply the stats for this plate's level. A death re-queues a spawn through
            // EnqueueNewUnitSpawn.
            _unit.OnUnitDied += EnqueueNewUnitSpawn;
            _unit.OnUnitUpgraded += OnUnitUpgraded;
            OnUnitUpgraded(_unit, _level);

            // The plate waits here until the capsule arrives and OnUp walks it out.
            _unitsToShowQueue.Enqueue(_unit);
        }

        /// <summary>
        /// Loads the group as a child of this building, anchors it at the path point found in
        /// Start, and fills the template stats for the current level.
        /// </summary>
        public void SetupUnitsGroup()
        {
            unitGroup = MonoSingleton<ResourceManager>.GetInstance().GetObject<UnitGroup>(ResourceType.Units, "BloodPlateGroup", transform);
            unitGroup.SetOnClosestPointOnPath(closestPoint);
            UpgradeUnitValues(level);
        }

        /// <summary>
        /// Called by the capsule once per ascent when its progress reaches 0.8; all queued plates
        /// are created together.
        /// </summary>
        public void OnInstantiateUnits()
        {
            while (_unitsToSpawnQueue > 0)
            {
                AddNewUnit();
                _unitsToSpawnQueue--;
            }
        }
        
        /// <summary>
        /// Template stats for base levels 0 to 2. Any other level leaves the fields unchanged;
        /// level-3 plates get their own values in OnUnitUpgraded. Defense is 0 and speed 0.13 at
        /// every listed level.
        /// </summary>
        private void UpgradeUnitValues(int _level)
        {
            switch (_level)
            {
                case 0:
                    lives = 35f;
                    attack = initAttack = 0f;
                    defense = 0f;
                    speed = initSpeed = 0.13f;
                    break;
                case 1:
                    lives = 60f;
                    attack = initAttack = footprintFadeTime;
                    defense = 0f;
                    speed = initSpeed = 0.13f;
                    break;
                case 2:
                    lives = 80f;
                    attack = initAttack = 1.2f;
                    defense = 0f;
                    speed = initSpeed = 0.13f;
                    break;
            }
        }
        #endregion
        
        #region Spawn units
        /// <summary>
        /// Rebuilds a plate's stats when AddNewUnit creates it and whenever it changes level. The
        /// template is refreshed first. Then either the fixed level-3 values or the template are
        /// copied on, and the A2 and A3 tiers, the bonuses from other buildings and the last lives
        /// tier are layered on top.
        /// </summary>
        private void OnUnitUpgraded(Unit _unit, int _level)
        {
            unitGroup.OnUpgraded(_level);
            UpgradeUnitValues(_level);
            
            if (_unit.level == 3)
            {
                // A level-3 plate also writes 4.4 attack and 0.1 speed into the building template.
                // SetAboutBuildingTableContents and the adrenaline handlers read these values
                // until UpgradeUnitValues resets them for a level from 0 to 2.
                _unit.initLives = _unit.lives = 360f;
                attack = initAttack = _unit.attack = _unit.initAttack = 4.4f;
                _unit.defense = 0.2f;
                speed = initSpeed = _unit.speed = _unit.initSpeed = 0.1f;
            }
            else
            {
                _unit.initLives = _unit.lives = lives;
                _unit.attack = _unit.initAttack = attack;
                _unit.defense = defense;
                _unit.speed = _unit.initSpeed = speed;
            }
            
            // UpgradeBloodPlate also sets the range radius and critical attack for the current
            // tiers, so each call here re-applies those building settings.
            UpgradeBloodPlate(_unit, _unitsLivesLevel, BloodPlatesUpgradeType.Lives);
            UpgradeBloodPlate(_unit, _unitsAttackLevel, BloodPlatesUpgradeType.Attack);

            AddUpgradeUnitAttack(_unit, damageBonusPercentsClamped);
            AddUpgradeUnitSpeed(_unit, speedBonusPercentsClamped);
            
            if (lastLivesUpgradePercents > 0f)
            {
                _unit.lives += _unit.lives * lastLivesUpgradePercents;
            }
            
            if (lastAttackUpgradePercents > 0f)
            {
                // Attack is recomputed from initAttack with the last percentage and the bonus from
                // other buildings. For example, 1.2 with 0.15 and a 0.05 bonus gives 1.44.
                _unit.attack = _unit.initAttack + _unit.initAttack * (lastAttackUpgradePercents + damageBonusPercentsClamped);
            }
        }
        
        /// <summary>
        /// Clears null entries before adding, then points the plate back at this building.
        /// </summary>
        public void AddBuildingUnit(BloodPlate _unit)
        {
            if (_unit == null)
            {
                return;
            }

            buildingUnits.RemoveAll(item => item == null);
            buildingUnits.Add(_unit);
            
            _unit.building = this;
        }
        #endregion
        
        #region Capsule
        /// <summary>
        /// Drives the elevator capsule and its doors. Setup stores the two callbacks and starts an
        /// ascent. Go resets the once-per-trip flag and either rises at once or closes the doors,
        /// sinks and rises. During each ascent _onInstantiate fires once at 0.8 progress, and on
        /// arrival the doors open. busy stays true from the start of a trip until 1.2 s after
        /// arrival, when the doors close.
        /// </summary>
        [Serializable]
        private class BloodCapsule
        {
            public enum Direction
            {
                Up,
                UpDown
            }

            private const float upPos = 0.04662526f;
            private const float downPos = -0.0776909f;
            
            private const string doorsOpenAnim = "blood_elevator_doors_open";
            private const string doorsCloseAnim = "blood_elevator_doors_close";
            private const string capsuleDownAnim = "blood_elevator_capsule_down";
            private const string capsuleUpAnim = "blood_elevator_capsule_up";
            
            [SerializeField] private Animation _capsuleAnim;
            [SerializeField] private Animation _doorsAnim;

            private Action _onUp;
            private Action _onInstantiate;
            
            protected SoundManager sound
            {
                get {  return SoundManager.GetInstance(); }
            }

            private Direction _status;
            private bool _doorsOpened;
            private bool _onInstantiateCalled;

            public bool isUp { get; set; }
            public bool busy { get; set; }

            /// <summary>
            /// The callbacks are stored before GoUp because the ascent it starts calls them;
            /// _onInstantiateCalled starts false, so the first ascent can create plates.
            /// </summary>
            public void Setup(Action _onUp, Action _onInstantiate)
            {
                this._onUp = _onUp;
                this._onInstantiate = _onInstantiate;
                GoUp();
            }

            public void Go(Direction _direction)
            {
                // Clearing the once-per-trip flag lets this ascent create plates again, and the
                // capsule is marked busy before any animation starts.
                _onInstantiateCalled = false;
                busy = true;
                
                switch (_direction)
                {
                    case Direction.Up:
                        GoUp();
                        break;
                    case Direction.UpDown:
                        GoUpDown();
                        break;
                }
            }

            private void GoUp()
            {
                GoUpAnimation();
                busy = true;
            }

            private void GoUpAnimation()
            {
                // Both delays start when the ascent ends. _onUp runs 0.1 s after the doors finish
                // opening, while the door close and busy reset run 1.2 s after arrival without
                // waiting for the doors.
                _capsuleAnim.Play(capsuleUpAnim, _t => { OnMoveUp(_t); }, () =>
                {
                    OpenDoors(() =>
                    {
                        Timer.DelayAsync(0.1f, _onUp);
                    });
                    
                    Timer.DelayAsync(1.2f, () =>
                    {
                        CloseDoors();
                        busy = false;
                    });
                });
            }
            
            private void GoUpDown()
            {
                // CloseDoors runs its callback at once when the doors are already shut, so the
                // descent begins either immediately or after the close animation.
                CloseDoors(() =>
                {
                    _capsuleAnim.Play(capsuleDownAnim, null, () =>
                    {
                        sound.Play("SND_BE_LiftDoor", Sound.Tag.Ambient);
                        GoUpAnimation();
                    });
                });
            }

            /// <summary>
            /// Receives the ascent's progress. At 0.79 nothing happens; at 0.81 _onInstantiate runs
            /// and the flag is set, and later frames of the same trip skip it.
            /// </summary>
            private void OnMoveUp(float _normalizedTime)
            {
                if (!_onInstantiateCalled && _normalizedTime >= footprintFadeTime)
                {
                    if (_onInstantiate != null)
                    {
                        _onInstantiate();
                    }

                    _onInstantiateCalled = true;
                }
            }

            private void OpenDoors(Action _onDoorsOpened)
            {
                // The open animation is played only from the closed state, tracked by
                // _doorsOpened.
                if (_doorsOpened)
                {
                    return;
                }
                
                _doorsAnim.Play(doorsOpenAnim, null, _onDoorsOpened);
                _doorsOpened = true;
            }

            private void CloseDoors(Action _onClosed = null)
            {
                if (!_doorsOpened)
                {
                    if (_onClosed != null)
                    {
                        _onClosed();
                    }
                    return;
                }

                // _doorsOpened is cleared only inside the close animation's callback, after
                // _onClosed has run.
                _doorsAnim.Play(doorsCloseAnim, () =>
                {
                    if (_onClosed != null)
                    {
                        _onClosed();
                    }
                        
                    _doorsOpened = false;
                });
            }
        }

        private enum BloodPlatesUpgradeType
        {
            Attack,
            Lives
        }
        
        private enum UpgradeType
        {
            None,
            A,
            B,
            C
        }
        
        /// <summary>
        /// Serialized, so the two Animation references come from the Inspector; Man_LateUpdate
        /// skips spawning and the towers when this is null.
        /// </summary>
        [SerializeField] private BloodCapsule _capsule = new BloodCapsule();
        /// <summary>
        /// Capsule arrival callback. Each plate waiting from OnInstantiateUnits is placed at depth
        /// -20.3 at its current x and y, then walks to the exit point. Without a group it returns,
        /// and the plates stay queued.
        /// </summary>
        private void OnUp()
        {
            if (unitGroup == null)
            {
                return;
            }
            
            while (_unitsToShowQueue.Count > 0)
            {
                var _unit = _unitsToShowQueue.Dequeue();
                _unit.SetPosition(new Vector3(_unit.position.x, _unit.position.y, -20.3f));
                _unit.MoveToExitPoint(buildingExit.position.ToVector2());
            }
        }
        #endregion

        #region Respawn units
        /// <summary>
        /// Counts non-null plates not in the Dead state. Queued spawns are not included, so callers
        /// add _unitsToSpawnQueue themselves.
        /// </summary>
        public int numAliveUnits
        {
            get
            {
                var _count = 0;
                for (var _i = 0; _i < buildingUnits.Count; _i++)
                {
                    Unit _unit = buildingUnits[_i];
                    if (_unit != null && _unit.state != UnitState.Dead)
                    {
                        _count++;
                    }
                }
                return _count;
            }
        }

        /// <summary>
        /// Death handler and spawn request. With maxUnits 3, two alive plus one queued make 3, so
        /// the request is dropped; one alive plus one queued make 2, so the queue becomes 2.
        /// </summary>
        private void EnqueueNewUnitSpawn()
        {
            if (numAliveUnits + _unitsToSpawnQueue >= maxUnits)
            {
                return;
            }
            
            _unitsToSpawnQueue++;
        }

        /// <summary>
        /// Requests enough plates to reach maxUnits; with one alive this asks for two. The queue
        /// cap is checked for each request inside the loop.
        /// </summary>
        private void ForceSpawnNewUnits()
        {
            ForceSpawnNewUnits(maxUnits - numAliveUnits);
        }
        /// <summary>
        /// Values below 1 do nothing. After queuing, UpdateCapsule tries to start a trip at once
        /// instead of waiting for the respawn timer.
        /// </summary>
        private void ForceSpawnNewUnits(int _numUnits)
        {
            if (_numUnits < 1)
            {
                return;
            }
            
            for (var _i = 0; _i < _numUnits; _i++)
            {
                EnqueueNewUnitSpawn();
            }
            
            UpdateCapsule();
        }

        private void UpdateCapsule()
        {
            // A trip starts only when something is queued, no plates are still waiting in the
            // capsule, the capsule is idle and the field is below the cap.
            if (_unitsToSpawnQueue < 1 ||
                _unitsToShowQueue.Count > 0 ||
                _capsule.busy ||
                numAliveUnits >= maxUnits)
            {
                return;
            }

            _capsule.Go(BloodCapsule.Direction.UpDown);
        }
        
        /// <summary>
        /// The timer counts only while a spawn is pending, the capsule is idle and the field is
        /// below the cap. It is not reset when these stop holding, so time already counted carries
        /// over. With a respawn time of 10, the trip starts on the first tick after 10 has built
        /// up, and the timer then restarts at 0.
        /// </summary>
        private void UpdateUnitsSpawn()
        {
            if (_unitsToSpawnQueue < 1 ||
                _capsule.busy ||
                numAliveUnits >= maxUnits)
            {
                return;
            }
            
            if (_respawnTimer < _unitsRespawnTime)
            {
                _respawnTimer += deltaTime;
            }
            else
            {
                UpdateCapsule();
                _respawnTimer = 0f;
            }
        }
        #endregion
        
        #region Upgrade
        /// <summary>
        /// Keyed on the base class level, 0 to 3; at higher levels the respawn time and range are
        /// left as they were. Runs in Start and after every Upgrade.
        /// </summary>
        private void InitUpgrades()
        {
            switch (level)
            {
                case 0:
                    _unitsRespawnTime = 10f;
                    SetRangeRadius(Global.Config.BloodElevator.Range.level1);
                    break;
                case 1:
                    _unitsRespawnTime = 10f;
                    SetRangeRadius(Global.Config.BloodElevator.Range.level2);
                    break;
                case 2:
                    _unitsRespawnTime = 11f;
                    SetRangeRadius(Global.Config.BloodElevator.Range.level3);
                    break;
                case 3:
                    _unitsRespawnTime = 13f;
                    SetRangeRadius(Global.Config.BloodElevator.Range.levelA1);
                    break;
            }
        }
        
        /// <summary>
        /// Maps the new level to a button panel: 1 to the second base upgrade, 2 to the branch
        /// chooser, 3 to 5 to branch A, 6 and 7 to B, and 8 to 10 to C. These groups match the
        /// jumps of 1, 4 and 6 in OnAction.
        /// </summary>
        public override void Upgrade(int _toLevel)
        {
            base.Upgrade(_toLevel);
            
            switch (_toLevel)
            {
                case 1:
                    controls.SetLevelWithUpdate("be_upgrade_to_ABC_3");
                    break;
                case 2:
                    controls.SetLevelWithUpdate("be_buy_ABC");
                    break;
                case 3:
                case 4:
                case 5:
                    controls.SetLevelWithUpdate("be_upgrade_A2_A3");
                    break;
                case 6:
                case 7:
                    controls.SetLevelWithUpdate("be_upgrade_B1_B2");
                    break;
                case 8:
                case 9:
                case 10:
                    controls.SetLevelWithUpdate("be_upgrade_C2_C3");
                    break;
            }
            
            InitUpgrades();
        }
        #endregion
        
        #region Upgrade from another building
        public override void AddUpgradeDamage(float _percents)
        {
            base.AddUpgradeDamage(_percents);
            
            // The bonus is added on top of every unit's attack in proportion to initAttack; the
            // last A3 percentage stays as it is.
            foreach (var _unit in buildingUnits)
            {
                if (_unit != null)
                {
                    _unit.attack += _unit.initAttack * _percents;
                }
            }
        }
        
        public override void AddUpgradeSpeed(float _percents)
        {
            base.AddUpgradeSpeed(_percents);
         
            // Raises the building template speed and each plate's speed by the same share of their
            // initSpeed.
            AddUpgradeUnitsSpeed(_percents);
        }
        
        public override void RemoveDamageUpgrade(float _percents)
        {
            // Plates are reverted before the base removal runs, the reverse of the order in
            // AddUpgradeDamage.
            RemoveUpgradeUnitsAttack(_percents);
            base.RemoveDamageUpgrade(_percents);
        }
        
        public override void RemoveSpeedUpgrade(float _percents)
        {
            RemoveUpgradeUnitsSpeed(_percents);
            base.RemoveSpeedUpgrade(_percents);
        }
        #endregion

        #region Upgrade units
        /// <summary>
        /// Applies a tier to every plate. Attack tiers 1 to 3 add 10, 15 and 20 % and set stronger
        /// critical values, and lives tiers add the same percentages. Level 0 returns, and other
        /// values change nothing.
        /// </summary>
        private void UpgradeBloodPlates(int _level, BloodPlatesUpgradeType _type)
        {
            if (_level == 0)
            {
                return;
            }
            
            switch (_type)
            {
                case BloodPlatesUpgradeType.Attack:
                    switch (_level)
                    {
                        case 1:
                            AddUpgradeUnitsAttack(0.1f);
                            SetRangeRadius(Global.Config.BloodElevator.Range.levelA3_0);
                            SetCriticalAttack(0.05f, 1.1f);
                            break;
                        case 2:
                            AddUpgradeUnitsAttack(0.15f);
                            SetRangeRadius(Global.Config.BloodElevator.Range.levelA3_1);
                            SetCriticalAttack(0.1f, 1.2f);
                            break;
                        case 3:
                            AddUpgradeUnitsAttack(0.2f);
                            SetRangeRadius(Global.Config.BloodElevator.Range.levelA3_2);
                            SetCriticalAttack(0.2f, 1.3f);
                            break;
                    }
                    break;
                case BloodPlatesUpgradeType.Lives:
                    switch (_level)
                    {
                        case 1:
                            AddUpgradeUnitsLives(0.1f);
                            SetRangeRadius(Global.Config.BloodElevator.Range.levelA2_0);
                            break;
                        case 2:
                            AddUpgradeUnitsLives(0.15f);
                            SetRangeRadius(Global.Config.BloodElevator.Range.levelA2_1);
                            break;
                        case 3:
                            AddUpgradeUnitsLives(0.2f);
                            SetRangeRadius(Global.Config.BloodElevator.Range.levelA2_2);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Per-plate copy of the same table, used by OnUnitUpgraded; unlike the list version, it
        /// leaves lastLivesUpgradePercents and lastAttackUpgradePercents unchanged.
        /// </summary>
        private void UpgradeBloodPlate(Unit _unit, int _level, BloodPlatesUpgradeType _type)
        {
            if (_level == 0)
            {
                return;
            }
            
            switch (_type)
            {
                case BloodPlatesUpgradeType.Attack:
                    switch (_level)
                    {
                        case 1:
                            AddUpgradeUnitAttack(_unit, 0.1f);
                            SetRangeRadius(Global.Config.BloodElevator.Range.levelA3_0);
                            SetCriticalAttack(0.05f, 1.1f);
                            break;
                        case 2:
                            AddUpgradeUnitAttack(_unit, 0.15f);
                            SetRangeRadius(Global.Config.BloodElevator.Range.levelA3_1);
                            SetCriticalAttack(0.1f, 1.2f);
                            break;
                        case 3:
                            AddUpgradeUnitAttack(_unit, 0.2f);
                            SetRangeRadius(Global.Config.BloodElevator.Range.levelA3_2);
                            SetCriticalAttack(0.2f, 1.3f);
                            break;
                    }
                    break;
                case BloodPlatesUpgradeType.Lives:
                    switch (_level)
                    {
                        case 1:
                            AddUpgradeUnitLives(_unit, 0.1f);
                            SetRangeRadius(Global.Config.BloodElevator.Range.levelA2_0);
                            break;
                        case 2:
                            AddUpgradeUnitLives(_unit, 0.15f);
                            SetRangeRadius(Global.Config.BloodElevator.Range.levelA2_1);
                            break;
                        case 3:
                            AddUpgradeUnitLives(_unit, 0.2f);
                            SetRangeRadius(Global.Config.BloodElevator.Range.levelA2_2);
                            break;
                    }
                    break;
            }
        }
        
        private void AddUpgradeUnitsLives(float _percents)
        {
            foreach (var _unit in buildingUnits)
            {
                if (_unit != null)
                {
                    AddUpgradeUnitLives(_unit, _percents);
                }
            }

            // The tier is recorded after the loop because AddUpgradeUnitLives strips the previous
            // tier using the old value before adding the new one.
            lastLivesUpgradePercents = _percents;
        }
        
        /// <summary>
        /// First raises lives to maxLives when below it, then swaps the previous tier for the new
        /// one and rounds. With lives already at maxLives, initLives 80, lives 88 after 10 % and a
        /// new 15 % tier: 88 - 8 = 80, then 80 + 12 = 92.
        /// </summary>
        private void AddUpgradeUnitLives(Unit _unit, float _percents)
        {
            if (_unit.lives < _unit.maxLives)
            {
                _unit.lives = _unit.maxLives;
            }

            var _check = _unit.lives - _unit.initLives * lastLivesUpgradePercents;
            var _clampedValue = Mathf.Round(_check);
            
            var _lives = _clampedValue + _unit.initLives * _percents;
            
            _unit.lives = Mathf.Round(_lives);
        }
        
        private void AddUpgradeUnitsSpeed(float _percents)
        {
            // With initSpeed 0.13 and a 0.1 bonus, speed rises by 0.013, from 0.13 to 0.143.
            speed += initSpeed * _percents;
            foreach (var _unit in buildingUnits)
            {
                if (_unit != null)
                {
                    AddUpgradeUnitSpeed(_unit, _percents);
                }
            }
        }
        
        private void AddUpgradeUnitSpeed(Unit _unit, float _percents)
        {
            _unit.speed = _unit.speed + _unit.initSpeed * _percents;
        }

        private void AddUpgradeUnitsAttack(float _percents)
        {
            foreach (var _unit in buildingUnits)
            {
                if (_unit != null)
                {
                    AddUpgradeUnitAttack(_unit, _percents);
                }
            }

            // Only a positive percentage is recorded, so a zero call leaves the previous tier in
            // place.
            if (_percents > 0f)
            {
                lastAttackUpgradePercents = _percents;
            }
        }

        /// <summary>
        /// Tiers last applied to all plates. The add methods subtract initLives or initAttack times
        /// these before adding a new tier, and OnUnitUpgraded reads them for new or re-levelled
        /// plates.
        /// </summary>
        private float lastLivesUpgradePercents = 0f;
        private float lastAttackUpgradePercents = 0f;
        
        /// <summary>
        /// Removes the previous tier, then adds the new one. With initAttack 1.2, attack 1.32 after
        /// 10 % and a new 15 % tier: 1.32 - 0.12 = 1.2, then 1.2 + 0.18 = 1.38. If the subtraction
        /// gives zero or less, as with initAttack 0 at level 0, the attack is kept and only the new
        /// share is added.
        /// </summary>
        private void AddUpgradeUnitAttack(Unit _unit, float _percents)
        {
            var _check = _unit.attack - _unit.initAttack * lastAttackUpgradePercents;
            if (_check <= 0f)
            {
                _check = _unit.attack;
            }
            _unit.attack = _check + _unit.initAttack * _percents;
        }

        /// <summary>
        /// Lowers the template by the share of initSpeed, then sets every plate to that template
        /// speed instead of subtracting from each plate.
        /// </summary>
        private void RemoveUpgradeUnitsSpeed(float _percents)
        {
            speed -= initSpeed * _percents;
            for (var _i = 0; _i < buildingUnits.Count; _i++)
            {
                var _unit = buildingUnits[_i];
                if (_unit != null)
                {
                    _unit.speed = speed;
                }
            }
        }
        
        private void RemoveUpgradeUnitsAttack(float _percents)
        {
            // The exact inverse of AddUpgradeDamage: every unit loses the same share of its
            // initAttack.
            for (var _i = 0; _i < buildingUnits.Count; _i++)
            {
                var _unit = buildingUnits[_i];
                if (_unit != null)
                {
                    _unit.attack -= _unit.initAttack * _percents;
                }
            }
        }
        #endregion
        
        #region Adrenaline
        /// <summary>
        /// percentBonus is read after the base call. When it is positive, the template attack is
        /// divided by it and the result is copied to every plate; 1.2 with 0.5 becomes 2.4.
        /// OnAdrenalineRemoved multiplies by it, taking 2.4 back to 1.2 if the value has not
        /// changed.
        /// </summary>
        public override void OnAdrenalineAdded(float _percents)
        {
            base.OnAdrenalineAdded(_percents);

            if (adrenaline.percentBonus > 0f)
            {
                attack /= adrenaline.percentBonus;
            }
            
            for (var _i = 0; _i < buildingUnits.Count; _i++)
            {
                var _unit = buildingUnits[_i];
                if (_unit != null)
                {
                    _unit.attack = attack;
                }
            }
        }

        public override void OnAdrenalineRemoved(float _percents)
        {
            base.OnAdrenalineRemoved(_percents);
            
            if (adrenaline.percentBonus > 0f)
            {
                attack *= adrenaline.percentBonus;
            }
            
            for (var _i = 0; _i < buildingUnits.Count; _i++)
            {
                var _unit = buildingUnits[_i];
                if (_unit != null)
                {
                    _unit.attack = attack;
                }
            }
        }
        #endregion
        
        #region Towers
        /// <summary>
        /// One laser at B1, rising with _laserLevel: two at level 1, three at 2 and four at 3.
        /// </summary>
        public int numSlowingLasers
        {
            get
            {
                return _laserLevel + 1;
            }
        }

        /// <summary>
        /// Shared by the laser and teleport towers. _upgradeType lets only one of them run, so they
        /// never count in the same building.
        /// </summary>
        private float _laserChargerTimer = 0f;

        /// <summary>
        /// Runs only on branch B. Every _laserLevel case gives a slowdown of footprintFadeTime and
        /// a recharge of 1. The timer stops counting once charged, so with no enemy in range the
        /// tower stays ready and fires on the first tick one appears.
        /// </summary>
        private void UpdateLaserTower()
        {
            if (_upgradeType != UpgradeType.B)
            {
                return;
            }
            
            if (numSlowingLasers < 1)
            {
                return;
            }

            // slowdown & recharge
            var _slowDownPercents = 0f;
            var _rechargeTime = 1f;
            switch (_laserLevel)
            {
                default:
                    _slowDownPercents = footprintFadeTime;
                    _rechargeTime = 1f;
                    break;
                case 1:
                    _slowDownPercents = footprintFadeTime;
                    _rechargeTime = 1f;
                    break;
                case 2:
                    _slowDownPercents = footprintFadeTime;
                    _rechargeTime = 1f;
                    break;
                case 3:
                    _slowDownPercents = footprintFadeTime;
                    _rechargeTime = 1f;
                    break;
            }
            
            if (_laserChargerTimer < _rechargeTime)
            {
                _laserChargerTimer += deltaTime;
            }

            if (_laserChargerTimer >= _rechargeTime &&
                unitsInRadius != null && unitsInRadius.Count > 0)
            {
                // Enemies with the highest nodeIndex are taken first.
                var _sortedUnits = unitsInRadius.OrderByDescending(_unit => _unit.nodeIndex);
                var _closestUnits = new List<Unit>();
                var _counter = 0;
                
                foreach (var _unit in _sortedUnits)
                {
                    if (_unit == null)
                    {
                        continue;
                    }
                    
                    _closestUnits.Add(_unit);
                    
                    if (_counter++ >= numSlowingLasers)
                    {
                        break;
                    }
                }
                
                if (_closestUnits != null && _closestUnits.Count > 0)
                {
                    Unit _unit = null;
                    var _currentUnitIndex = 0;
                    
                    // Lasers take targets round-robin: with three lasers and two targets, the
                    // third laser returns to the first target. A null laser or an invisible target
                    // is skipped without advancing the index, so the next laser tries the same
                    // target.
                    for (_counter = 0; _counter < numSlowingLasers; _counter++)
                    {
                        var _laser = slowingRays[_counter]; 
                        if (_laser == null)
                        {
                            continue;
                        }
                    
                        _unit = _closestUnits[_currentUnitIndex];
                        if (_unit == null || _unit.visibility == Visibility.Invisible)
                        {
                            continue;
                        }
                        
                        _laser.SetDuration(0.1f);
                        _laser.SetDepth(position.z);
                        _laser.SlowDown(_unit as EnemyUnit, _slowDownPercents, _rechargeTime);
                        
                        _currentUnitIndex++;
                        _currentUnitIndex %= _closestUnits.Count();
                    }

                    // The recharge restarts only when a volley was attempted.
                    _laserChargerTimer = 0f;
                }
            }
        }


        /// <summary>
        /// Runs only on branch C. The flash count comes from _numTeleportedUnitsLevel and the range
        /// from _teleportRangeLevel. Targets are taken from unitsInRadius in list order,
        /// round-robin as in the laser tower, and the timer resets after each volley even if every
        /// flash was skipped.
        /// </summary>
        private void UpdateTeleportTower()
        {
            if (_upgradeType != UpgradeType.C)
            {
                return;
            }
            
            int _numTeleports;
            var _teleportRange = 0f;
            var _rechargeTime = 0f;
            switch (_numTeleportedUnitsLevel)
            {
                default:
                    // _rechargeTime is both the recharge interval here and the restore time passed
                    // to Teleport. At 9 the flashes fire at most once every 9 seconds of building
                    // deltaTime.
                    _rechargeTime = 9f;
                    _numTeleports = 1;
                    break;
                case 1:
                    _rechargeTime = 9f;
                    _numTeleports = 2;
                    break;
                case 2:
                    _rechargeTime = 9f;
                    _numTeleports = 3;
                    break;
                case 3:
                    _rechargeTime = 9f;
                    _numTeleports = 4;
                    break;
            }
            
            switch (_teleportRangeLevel)
            {
                default:
                    // The teleport range shown in the C-branch info tables (0.55, 0.65, 0.75,
                    // 0.85) is passed as the range argument of Teleport.
                    _teleportRange = 0.55f;
                    break;
                case 1:
                    _teleportRange = 0.65f;
                    break;
                case 2:
                    _teleportRange = 0.75f;
                    break;
                case 3:
                    _teleportRange = 0.85f;
                    break;
            }
            
            if (_laserChargerTimer < _rechargeTime)
            {
                _laserChargerTimer += deltaTime;
            }
            
            if (_laserChargerTimer >= _rechargeTime &&
                unitsInRadius != null && unitsInRadius.Count > 0)
            {
                Unit _unit = null;
                var _currentUnitIndex = 0;
                for (var _counter = 0; _counter < _numTeleports; _counter++)
                {
                    var _flash = teleportFlashes[_counter]; 
                    if (_flash == null)
                    {
                        continue;
                    }
                    
                    _unit = unitsInRadius[_currentUnitIndex];
                    if (_unit == null || _unit.visibility == Visibility.Invisible)
                    {
                        continue;
                    }
                    
                    _flash.SetDuration(0.1f);
                    _flash.SetDepth(position.z);
                    _flash.Teleport(_unit as EnemyUnit, _teleportRange, _rechargeTime);
                    
                    _currentUnitIndex++;
                    _currentUnitIndex %= unitsInRadius.Count;
                }

                _laserChargerTimer = 0f;
            }
        }
        #endregion
         
        #region AI
        /// <summary>
        /// Retargets plates while enemies are in range. An idle plate picks the nearest valid enemy
        /// on every tick. Moving plates are checked at 0.1 and attacking plates at 0.25 on the
        /// shared _AISearchTimer, and plates in other states are left alone.
        /// </summary>
        private void UpdateAI()
        {
            var _unitsExist = AreThereAnyUnitsForAttack();

            if (!_unitsExist)
            {
                return;
            }
            
            for (var _i = 0; _i < buildingUnits.Count; _i++)
            {
                var _buildingUnit = buildingUnits[_i];
                if (_buildingUnit == null)
                {
                    continue;
                }

                var _enemyUnit = _buildingUnit.attackedUnit;
                EnemyUnit _unit = null;
                
                switch (_buildingUnit.state)
                {
                    case UnitState.Idle:
                        _unit = GetClosestEnemyUnit(_buildingUnit, null);
                        if (_unit != null)
                        {
                            _buildingUnit.MoveToEnemy(_unit);
                        }
                        break;
                    case UnitState.MoveToEnemy:
                    case UnitState.MoveToGroup:
                        var _updateTimestap = 0.1f;
                        if (_AISearchTimer < _updateTimestap)
                        {
                            _AISearchTimer += deltaTime;
                        }
                        else
                        {
                            OnUnitMovingState(_buildingUnit, _enemyUnit);
                            _AISearchTimer = 0f;
                        }
                        break;
                    case UnitState.Attack:
                        var _newUpdateTimestap = 0.25f;
                        if (_AISearchTimer < _newUpdateTimestap)
                        {
                            _AISearchTimer += deltaTime;
                        }
                        else
                        {
                            OnUnitAttackState(_buildingUnit, _enemyUnit);
                            _AISearchTimer = 0f;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Buffer reused by both state handlers and cleared before each use.
        /// </summary>
        private List<Unit> _unitsForAttack;

        /// <summary>
        /// A moving plate changes target when BasicRulesForAttack reports a problem or another
        /// plate already attacks its target. Candidates must pass IsInVisibleRadius with 3, be
        /// alive, fully visible and not excluded, return false from IsAttackedByDefensiveUnit for
        /// this plate, and be no farther than the current target. Because that distance test needs
        /// a current target, a plate with none gets no new target here; only the Idle branch
        /// assigns one.
        /// </summary>
        private void OnUnitMovingState(BloodPlate _buildingUnit, EnemyUnit _enemyUnit)
        {
            var _needToChangeAttackedUnit = BasicRulesForAttack(_buildingUnit, _enemyUnit);

            if (IsEnemyAttackedByMoreUnits(_buildingUnit, _enemyUnit))
            {
                _needToChangeAttackedUnit = true;
            }
            
            if (_needToChangeAttackedUnit)
            {
                if (_unitsForAttack == null)
                {
                    _unitsForAttack = new List<Unit>();
                }
                else
                {
                    _unitsForAttack.Clear();
                }
                
                for (var _i = 0; _i < unitsInRadius.Count; _i++)
                {
                    var _enemy = unitsInRadius[_i] as EnemyUnit;
                    if (_enemy != null &&
                        _enemy != _enemyUnit &&
                        _buildingUnit.IsInVisibleRadius(_enemy, 3f) &&
                        _enemy.state != UnitState.Dead &&
                        !_enemy.IsAttackedByDefensiveUnit(_buildingUnit) &&
                        _enemyUnit != null &&
                        _enemy.DistanceTo(_buildingUnit) <= _enemyUnit.DistanceTo(_buildingUnit) &&
                        _enemy.visibility == Visibility.VisibleAll &&
                        !IsExcludedUnit(_enemy))
                    {
                        _unitsForAttack.Add(_enemy);
                    }
                }
                
                AttackLeastAttackedFromUnits(_buildingUnit, _unitsForAttack);
            }
        }
        
        /// <summary>
        /// Changes target on the same conditions as the moving case, but with stricter candidates.
        /// Each must have strictly fewer attackers than the current target, and the plate's last
        /// target qualifies again only once it has no attackers. No distance limit applies beyond
        /// the visible-radius test.
        /// </summary>
        private void OnUnitAttackState(BloodPlate _buildingUnit, EnemyUnit _enemyUnit)
        {
            var _needToChangeAttackedUnit = BasicRulesForAttack(_buildingUnit, _enemyUnit);
            
            if (IsEnemyAttackedByMoreUnits(_buildingUnit, _enemyUnit))
            {
                _needToChangeAttackedUnit = true;
            }

            if (_needToChangeAttackedUnit)
            {
                var _enemyUnitAttackersCount = _enemyUnit.attackers.Count;

                if (_unitsForAttack == null)
                {
                    _unitsForAttack = new List<Unit>();
                }
                else
                {
                    _unitsForAttack.Clear();
                }

                for (var _i = 0; _i < unitsInRadius.Count; _i++)
                {
                    var _enemy = unitsInRadius[_i] as EnemyUnit;
                    if (_enemy == null ||
                        _enemy == _enemyUnit ||
                        !_buildingUnit.IsInVisibleRadius(_enemy, 3f) ||
                        _enemy.state == UnitState.Dead ||
                        _enemy.IsAttackedByDefensiveUnit(_buildingUnit))
                    {
                        continue;
                    }

                    if (_enemy.attackers.Count >= _enemyUnitAttackersCount)
                    {
                        continue;
                    }
                    
                    var _conditionA = _enemy != _buildingUnit.lastAttackedUnit;
                    var _conditionB = false;
                    if (_enemy == _buildingUnit.lastAttackedUnit &&
                        _enemy.attackers.Count == 0)
                    {
                        _conditionB = true;
                    }

                    if (!_conditionA && !_conditionB)
                    {
                        continue;
                    }

                    if (_enemy.visibility == Visibility.VisibleAll &&
                        !IsExcludedUnit(_enemy))
                    {
                        _unitsForAttack.Add(_enemy);
                    }
                }

                AttackLeastAttackedFromUnits(_buildingUnit, _unitsForAttack);
            }
        }

        /// <summary>
        /// True when any attacker other than this plate is listed: [this] gives false, and [this,
        /// another] gives true. A null target gives false.
        /// </summary>
        private bool IsEnemyAttackedByMoreUnits(BloodPlate _buildingUnit, EnemyUnit _enemyUnit)
        {
            if (_enemyUnit == null)
            {
                return false;
            }
            
            var _attackersCount = 0;
            
            for (var _i = 0; _i < _enemyUnit.attackers.Count; _i++)
            {
                var _attacker = _enemyUnit.attackers[_i];
                if (_attacker != _buildingUnit)
                {
                    _attackersCount++;
                }
            }

            return _attackersCount > 0;
        }

        /// <summary>
        /// Null is not excluded; otherwise an enemy is excluded when its attackState marks it as
        /// not attackable by defensive units.
        /// </summary>
        private bool IsExcludedUnit(Unit _unit)
        {
            if (_unit == null)
            {
                return false;
            }

            return _unit.attackState == Unit.AttackState.NotAtackableByDefensiveUnit;
        }
        
        /// <summary>
        /// True means the plate needs a new target: it has none, or the target is dead or outside
        /// the visible radius. This check calls IsInVisibleRadius without the 3 passed when
        /// scanning candidates.
        /// </summary>
        private bool BasicRulesForAttack(BloodPlate _buildingUnit, EnemyUnit _enemyUnit)
        {
            if (_enemyUnit == null)
            {
                return true;
            }
            
            if (_enemyUnit.state == UnitState.Dead)
            {
                return true;
            }

            if (!_buildingUnit.IsInVisibleRadius(_enemyUnit))
            {
                return true;
            }
            
            return false;
        }

        private void AttackLeastAttackedFromUnits(BloodPlate _buildingUnit, List<Unit> _unitsForAttack)
        {
            // Does nothing when the list is empty or holds no EnemyUnit; otherwise the chosen
            // enemy is handed to the plate.
            if (_unitsForAttack != null && _unitsForAttack.Count > 0)
            {
                EnemyUnit _leastAttackedUnit = null;
                // This picks the enemy with the fewest attackers, not the nearest. On a tie the
                // first in list order wins.
                var _fewestAttackers = 99999;
                for (var _i = 0; _i < _unitsForAttack.Count; _i++)
                {
                    var _enemy = _unitsForAttack[_i] as EnemyUnit;
                    if (_enemy != null)
                    {
                        var _attackersCount = _enemy.attackers.Count;
                        if (_attackersCount < _fewestAttackers)
                        {
                            _fewestAttackers = _attackersCount;
                            _leastAttackedUnit = _enemy;
                        }
                    }
                }

                if (_leastAttackedUnit != null)
                {
                    _buildingUnit.OnChangedUnitForAttack(_leastAttackedUnit);
                }
            }
        }
        
        /// <summary>
        /// With no enemies in range, the timer grows on each call. When it passes 5, every plate is
        /// told there is no enemy and the timer restarts, so the notice repeats about every 5 of
        /// accumulated deltaTime while the area is empty. Any enemy in range resets it.
        /// </summary>
        private bool AreThereAnyUnitsForAttack()
        {
            if (unitsInRadius == null || unitsInRadius.Count < 1)
            {
                if (_noneUnitsTimer < 5f)
                {
                    _noneUnitsTimer += deltaTime;
                }
                else
                {
                    _noneUnitsTimer = 0f;
                    
                    for (var _i = 0; _i < buildingUnits.Count; _i++)
                    {
                        var _buildingUnit = buildingUnits[_i];
                        if (_buildingUnit != null)
                        {
                            _buildingUnit.OnNoneEnemyForAttack();
                        }
                    }
                }
                
                return false;
            }
            
            _noneUnitsTimer = 0f;
            return true;
        }
        
        private float _noneUnitsTimer = 0f;

        /// <summary>
        /// Buffer reused across calls to GetClosestEnemyUnit.
        /// </summary>
        private List<Unit> _closestUnits;
        /// <summary>
        /// Collects valid enemies, then returns the one with the smallest DistanceTo the plate, or
        /// null when none qualify. On a tie, the earlier one in unitsInRadius wins. UpdateAI passes
        /// no ignored unit.
        /// </summary>
        private EnemyUnit GetClosestEnemyUnit(BloodPlate _buildingUnit, Unit _ignoredUnit)
        {
            if (_closestUnits == null)
            {
                _closestUnits = new List<Unit>();
            }
            else
            {
                _closestUnits.Clear();    
            }

            for (var _i = 0; _i < unitsInRadius.Count; _i++)
            {
                var _enemy = unitsInRadius[_i] as EnemyUnit;
                if (_enemy != null &&
                    _enemy != _ignoredUnit && 
                    _buildingUnit.IsInVisibleRadius(_enemy) &&
                    _enemy.state != UnitState.Dead &&
                    !_enemy.IsAttackedByDefensiveUnit(_buildingUnit) &&
                    _enemy.visibility == Visibility.VisibleAll &&
                    !IsExcludedUnit(_enemy))
                {
                    _closestUnits.Add(_enemy);
                }
            }

            if (_closestUnits.Count < 1)
            {
                return null;
            }

            var _smallestDistance = float.PositiveInfinity;
            Unit _resulUnit = null;
            
            for (var _i = 0; _i < _closestUnits.Count; _i++)
            {
                var _enemy = _closestUnits[_i];
                if (_enemy != null)
                {
                    var _distance = _enemy.DistanceTo((Vector2)_buildingUnit.position);
                    if (_distance < _smallestDistance)
                    {
                        _smallestDistance = _distance;
                        _resulUnit = _enemy;
                    }
                }
            }

            return _resulUnit as EnemyUnit;
        }
        #endregion

        #region Sell
        /// <summary>
        /// Marks the building as being sold and starts the OnSell coroutine once. With no plates it
        /// starts at once. Otherwise every living plate is told to sell, and only the first living
        /// one gets the death-animation callback that starts it. If every entry is null or dead, it
        /// starts directly; for [null, dead, A, B], A's callback is used.
        /// </summary>
        public override void Sell()
        {
            var _searchDeathAnimEnded = false;
            beingSold = true;
            
            if (buildingUnits == null || buildingUnits.Count < 1)
            {
                StartCoroutine(OnSell());
            }
            else
            {
                foreach (var _unit in buildingUnits)
                {
                    if (_unit == null || _unit.state == NewUnits.UnitState.Dead)
                    {
                        continue;
                    }
                    
                    if (!_searchDeathAnimEnded)
                    {
                        _unit.OnUnitDeathAnimationEnded = () =>
                        {
                            StartCoroutine(OnSell());
                        };
                        _searchDeathAnimEnded = true;
                    }
                    _unit.OnSell();
                }

                if (!_searchDeathAnimEnded)
                {
                    StartCoroutine(OnSell());
                }
            }
            
            controls.Hide();
        }
        #endregion
        
        #region Get
        /// <summary>
        /// Only level 0 has a price, -80, written negative like the button prices in SetControls;
        /// every other level returns 0.
        /// </summary>
        public override int PriceInLevel(int _level)
        {
            switch (_level)
            {
                case 0:
                    return -80;
            }
            
            return 0;
        }
        #endregion
        
        #region Sound
        /// <summary>
        /// The empty override makes no base call, so the base sound setup does not run for this
        /// building; the capsule plays its lift sound itself.
        /// </summary>
        protected override void SetupSounds()
        {
        }
        #endregion
    }
}
