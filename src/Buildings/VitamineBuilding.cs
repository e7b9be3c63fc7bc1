/*
 * Implements a support building that gives nearby buildings fractional range, damage and speed
 * bonuses. Start creates a BuildingBuildingTrigger whose enter and exit callbacks add or remove
 * the current bonuses on each neighbour, then searches for neighbours. The player buys one branch
 * through BuyA1, BuyB1 or BuyC1 (A range, B damage, C speed), which sets _buildingLevel and calls
 * Upgrade. The UpgradeBuilding action can then raise that branch twice more. Each Set call records
 * the previous value, so a neighbour's old bonus from this building is swapped for the new one
 * rather than stacked.
 */
using Buildings.VitamineBuildings;
using Controls;
using InfoTables;
using NewUnits;
using Triggers;
using UnityEngine;

namespace Buildings
{
    public class VitamineBuilding : Building
    {
        public static bool stopBuilding = false;

        /// <summary>
        /// Fractional bonuses handed to neighbours. Change them only through SetRange, SetDamage or
        /// SetSpeed, which record the old value in the matching prev field.
        /// </summary>
        public float range { get; set; }

        public float damage { get; set; }

        public float speed { get; set; }

        /// <summary>
        /// Copied into maxLevelInternal in Start. With 4, CanPerformAction allows both further
        /// tiers of a branch.
        /// </summary>
        public static int maxLevel = 4;

        /// <summary>
        /// Created in Start, so it is null before then; the methods here that read it outside Start
        /// check for null first.
        /// </summary>
        public BuildingBuildingTrigger buildingRange { get; set; }

        /// <summary>
        /// Value each bonus had before its last Set call. The UpgradeBuilding helpers subtract it
        /// from a neighbour before adding the new value.
        /// </summary>
        private float prevRange = 0f;
        private float prevDamage = 0f;
        private float prevSpeed = 0f;

        /// <summary>
        /// Tier counters of the A, B and C branches. ExpToLevel advances them by ref, and the code
        /// here reads them as 0, 1 or 2.
        /// </summary>
        private int _rangeLevel = 0;
        private int _damageLevel = 0;
        private int _speedLevel = 0;

        /// <summary>
        /// Chosen branch: 0 until a Buy action, then 1 for A, 2 for B, 3 for C. It selects which
        /// tier counter the UpgradeBuilding action and hover previews use.
        /// </summary>
        private int _buildingLevel = 0;

        /// <summary>
        /// Counts AddBonusesToBuildings passes. The current count is stamped on each neighbour as
        /// vitamineBuildingUpgradeId.
        /// </summary>
        private int _totalLevel = 0;

        /// <summary>
        /// Looks up the VitamineBuildingLevel on the current level object on every access and sets
        /// its building back-reference, which that component's Update reads while the building is
        /// being sold. Returns null if there is no current level or no such component.
        /// </summary>
        public VitamineBuildings.VitamineBuildingLevel currVitamineLevel
        {
            get
            {
                if (currentLevel == null)
                    return null;

                VitamineBuildings.VitamineBuildingLevel _vblevel = currentLevel.GetComponent<VitamineBuildings.VitamineBuildingLevel>();
                if (_vblevel != null)
                    _vblevel.building = this;

                return _vblevel;
            }
        }

        protected override void Start()
        {
            base.Start();

            // The enter and exit callbacks are attached before SearchForNeighbours, so the search
            // runs with them in place.
            buildingRange = new BuildingBuildingTrigger(this);
            buildingRange.OnBuildingInRadius = OnBuildingInRadius;
            buildingRange.OnBuildingOutRadius = OnBuildingOutRadius;

            maxLevelInternal = maxLevel;

            // OnLoaded is raised before the neighbour search.
            if (OnLoaded != null)
                OnLoaded(this);

            buildingRange.SearchForNeighbours();

            // Logs the starting state as "0"; later steps log the branch letter plus tier, such as
            // "A1".
            LogBuildingUpgrade("0");
        }

        public override void Man_Update()
        {
            base.Man_Update();

            // Null until Start has created it.
            if (buildingRange != null)
                buildingRange.Man_Update();
        }

        public override void SetControls()
        {
            base.SetControls();

            // First control level. It has three buy buttons at -150 in slots 0 to 2, each
            // describing the 0.1 bonus InitUpgrades gives that branch, and Sell in slot 3.
            controls.AddLevel("vb_buy_ABC", "VB_1", (Control _control) =>
            {
                ControlButton _cb = _control.SetAction(ControlType.UpgradeButton, 0, "BuyA1", "VB_A1", -150);
                _cb.SetInfoTableContent("vb_buy_A1", (InfoTableContent _info) =>
                {
                    _info.SetColumnParam("description", BelrivexConfigHelper.ToPercents(0.1f));
                });

                _cb = _control.SetAction(ControlType.UpgradeButton, 1, "BuyB1", "VB_B1", -150);
                _cb.SetInfoTableContent("vb_buy_B1", (InfoTableContent _info) =>
                {
                    _info.SetColumnParam("description", BelrivexConfigHelper.ToPercents(0.1f));
                });

                _cb = _control.SetAction(ControlType.UpgradeButton, 2, "BuyC1", "VB_C1", -150);
                _cb.SetInfoTableContent("vb_buy_C1", (InfoTableContent _info) =>
                {
                    _info.SetColumnParam("description", BelrivexConfigHelper.ToPercents(0.1f));
                });

                _control.SetAction(ControlType.SellButton, 3, "Sell", "Sell");
            });

            // Branch A level: one upgrade button at -300 whose description shows 0.2, the range
            // OnAction sets at A tier 1, plus Sell. OnAction later re-prices and re-describes this
            // button.
            controls.AddLevel("vb_upgrade_A", "SH_1", (Control _control) =>
            {
                ControlButton _cb = _control.SetAction(ControlType.UpgradeButton, 0, "UpgradeBuilding", "Upgrade", -300);
                _cb.SetInfoTableContent("vb_buy_A1", (InfoTableContent _info) =>
                {
                    _info.SetColumnParam("description", BelrivexConfigHelper.ToPercents(0.2f));
                });

                _control.SetAction(ControlType.SellButton, 1, "Sell", "Sell");
            });

            // Mirrors branch A; the 0.15 description matches SetDamage(0.15) in B's tier-1 step of
            // OnAction.
            controls.AddLevel("vb_upgrade_B", "SH_1", (Control _control) =>
            {
                ControlButton _cb = _control.SetAction(ControlType.UpgradeButton, 0, "UpgradeBuilding", "Upgrade", -300);
                _cb.SetInfoTableContent("vb_buy_B1", (InfoTableContent _info) =>
                {
                    _info.SetColumnParam("description", BelrivexConfigHelper.ToPercents(0.15f));
                });

                _control.SetAction(ControlType.SellButton, 1, "Sell", "Sell");
            });

            // The 0.15 description matches SetSpeed(0.15) in C's tier-1 step of OnAction.
            controls.AddLevel("vb_upgrade_C", "SH_1", (Control _control) =>
            {
                ControlButton _cb = _control.SetAction(ControlType.UpgradeButton, 0, "UpgradeBuilding", "Upgrade", -300);
                _cb.SetInfoTableContent("vb_buy_C1", (InfoTableContent _info) =>
                {
                    _info.SetColumnParam("description", BelrivexConfigHelper.ToPercents(0.15f));
                });

                _control.SetAction(ControlType.SellButton, 1, "Sell", "Sell");
            });

            // Shown first, so a new building offers the choice of branch.
            controls.SetLevelImmediately("vb_buy_ABC");
        }

        /// <summary>
        /// Fills the about table from the current bonus fractions, so it reflects the last Set
        /// calls; speed is written negated.
        /// </summary>
        protected override void SetAboutBuildingTableContents()
        {
            // let's update building's properties by # in table
            aboutBuildingTableContent.SetColumnWithPercents("range", range);
            aboutBuildingTableContent.SetColumnWithPercents("damage", damage);
            aboutBuildingTableContent.SetColumnWithPercents("speed", -speed);
        }

        /// <summary>
        /// These setters keep the prev field equal to the value just replaced. Example: with range
        /// 0.1, SetRange(0.2) leaves prevRange at 0.1 and range at 0.2. UpgradeBuildingRadius then
        /// removes 0.1 and adds 0.2 on each neighbour.
        /// </summary>
        public void SetRange(float _range)
        {
            prevRange = range;
            range = _range;
        }

        public void SetDamage(float _damage)
        {
            prevDamage = damage;
            damage = _damage;
        }

        public void SetSpeed(float _speed)
        {
            prevSpeed = speed;
            speed = _speed;
        }

        /// <summary>
        /// Applies the base stats of the current level. Level 0 sets all three bonuses to 0.05 with
        /// a rotating ring that does not pulse. Levels 1, 2 and 3 each raise only their branch's
        /// bonus to 0.1 and leave the others at 0.05. Each case sets the range radius from
        /// Global.Config, and the idle sound of the level object current at the end is started.
        /// </summary>
        private void InitUpgrades()
        {
            switch (level)
            {
                case 0:
                    {
                        SetRange(0.05f);
                        SetDamage(0.05f);
                        SetSpeed(0.05f);

                        // A scale speed of 0 turns pulsing off, so only rotation runs.
                        SetupRing(0.2f, 0f, 1f, 1f);
                        SetRangeRadius(Global.Config.VitamineBuilding.Range.level1);
                    }
                    break;
                case 1:
                    {
                        SetRange(0.1f);

                        SetRangeRadius(Global.Config.VitamineBuilding.Range.levelA1);
                    }
                    break;
                case 2:
                    {
                        SetDamage(0.1f);

                        SetRangeRadius(Global.Config.VitamineBuilding.Range.levelB1);
                    }
                    break;
                case 3:
                    {
                        SetSpeed(0.1f);

                        // Branch C pulses the ring between scales 0.8 and 1 at 0.5 per second.
                        SetupRing(1f, 0.5f, 0.8f, 1f);
                        SetRangeRadius(Global.Config.VitamineBuilding.Range.levelC1);
                    }
                    break;
            }

            currVitamineLevel.PlaySound();
        }

        /// <summary>
        /// Stops the idle sound of the level object that is current before base.Upgrade runs, so it
        /// does not keep running alongside the sound InitUpgrades then plays.
        /// </summary>
        public override void Upgrade(int _toLevel)
        {
            if (_toLevel > 0 && _toLevel <= 3)
                currVitamineLevel.StopSound();

            base.Upgrade(_toLevel);

            InitUpgrades();

            // Only branch levels push bonuses to neighbours here. Example for A: range goes from
            // 0.05 to 0.1, and with level 1 UpgradeBuilding swaps each neighbour's 0.05 range
            // bonus for 0.1 while damage and speed stay at 0.05.
            switch (_toLevel)
            {
                case 1:
                    controls.SetLevelWithUpdate("vb_upgrade_A");
                    AddBonusesToBuildings();
                    break;
                case 2:
                    controls.SetLevelWithUpdate("vb_upgrade_B");
                    AddBonusesToBuildings();
                    break;
                case 3:
                    controls.SetLevelWithUpdate("vb_upgrade_C");
                    AddBonusesToBuildings();
                    break;
            }
        }

        /// <summary>
        /// Buy actions choose a branch, UpgradeBuilding advances that branch's tier, and Sell
        /// sells; base.OnAction runs first for every action.
        /// </summary>
        public override void OnAction(ControlContent _action)
        {
            base.OnAction(_action);

            ControlButton _cb = _action.controlButton;
            switch (_action.name)
            {
                case "UpgradeBuilding":
                    {
                        // _buildingLevel picks the branch whose counter ExpToLevel advances, and
                        // the callback switches on that counter when it runs. Tier 1 raises the
                        // bonus, moves the button to -350 and shows the final value. Tier 2 sets
                        // the last value and ends the button's upgrades.
                        switch (_buildingLevel)
                        {
                            case 1:
                                {
                                    ExpToLevel(ref _rangeLevel, _action.controlButton, () =>
                                    {
                                        switch (_rangeLevel)
                                        {
                                            case 1:
                                                SetRange(0.2f);
                                                SetRangeRadius(Global.Config.VitamineBuilding.Range.levelA2);

                                                _cb.SetPrice(-350);
                                                _cb.SetInfoTableContent("vb_buy_A1", (InfoTableContent _info) =>
                                                {
                                                    _info.SetColumnParam("description", BelrivexConfigHelper.ToPercents(0.3f));
                                                });   
                                                break;
                                            case 2:
                                                {
                                                    SetRange(0.3f);
                                                    SetRangeRadius(Global.Config.VitamineBuilding.Range.levelA3);

                                                    _cb.SetEndUpgrade();
                                                }
                                                break;
                                        }

                                        // level is still the branch number, so only this branch's
                                        // stat is swapped on neighbours. The log then reads A2 for
                                        // counter 1 and A3 for counter 2.
                                        AddBonusesToBuildings();

                                        controls.SetLevelWithUpdate("vb_upgrade_A");

                                        LogBuildingUpgrade("A" + (_rangeLevel + 1));
                                    }, 2);
                                }break;
                            case 2:
                                {
                                    // Same pattern as A, with damage going 0.1, 0.15, 0.25.
                                    ExpToLevel(ref _damageLevel, _action.controlButton, () =>
                                    {
                                        switch (_damageLevel)
                                        {
                                            case 1:
                                                {
                                                    SetDamage(0.15f);
                                                    SetRangeRadius(Global.Config.VitamineBuilding.Range.levelB2);

                                                    _cb.SetPrice(-350);
                                                    _cb.SetInfoTableContent("vb_buy_B1", (InfoTableContent _info) =>
                                                    {
                                                        _info.SetColumnParam("description", BelrivexConfigHelper.ToPercents(0.25f));
                                                    });   
                                                }  
                                                break;
                                            case 2:
                                                {
                                                    SetDamage(0.25f);
                                                    SetRangeRadius(Global.Config.VitamineBuilding.Range.levelB3);

                                                    _cb.SetEndUpgrade();
                                                }  
                                                break;
                                        }

                                        AddBonusesToBuildings();

                                        controls.SetLevelWithUpdate("vb_upgrade_B");

                                        LogBuildingUpgrade("B" + (_damageLevel + 1));
                                    }, 2);
                                }break;
                            case 3:
                                {
                                    // Same pattern as A, with speed going 0.1, 0.15, 0.2.
                                    ExpToLevel(ref _speedLevel, _action.controlButton, () =>
                                    {
                                        switch (_speedLevel)
                                        {
                                            case 1:
                                                {
                                                    SetSpeed(0.15f);
                                                    SetRangeRadius(Global.Config.VitamineBuilding.Range.levelC2);

                                                    _cb.SetPrice(-350);
                                                    _cb.SetInfoTableContent("vb_buy_C1", (InfoTableContent _info) =>
                                                    {
                                                        _info.SetColumnParam("description", BelrivexConfigHelper.ToPercents(0.2f));
                                                    });                                                
                                                } 
                                                break;
                                            case 2:
                                                {
                                                    SetSpeed(0.2f);
                                                    SetRangeRadius(Global.Config.VitamineBuilding.Range.levelC3);

                                                    _cb.SetEndUpgrade();
                                                }
                                                break;
                                        }

                                        AddBonusesToBuildings();

                                        controls.SetLevelWithUpdate("vb_upgrade_C");

                                        LogBuildingUpgrade("C" + (_speedLevel + 1));
                                    }, 2);
                                }break;
                        }
                    }break;

                case "BuyA1":
                    // Set before Upgrade, so later UpgradeBuilding actions and hover previews use
                    // this branch's counter.
                    _buildingLevel = 1;
                    Upgrade(_buildingLevel);

                    LogBuildingUpgrade("A1");
                    break;
                case "BuyB1":
                    _buildingLevel = 2;
                    Upgrade(_buildingLevel);

                    LogBuildingUpgrade("B1");
                    break;
                case "BuyC1":
                    _buildingLevel = 3;
                    Upgrade(_buildingLevel);

                    LogBuildingUpgrade("C1"); break;
                case "Sell":
                    Sell();
                    break;
            }
        }

        /// <summary>
        /// Previews the radius the hovered action would give. Buy actions show the branch's first
        /// radius, and UpgradeBuilding shows the next tier's. Once the counter reaches 2, nothing
        /// is previewed.
        /// </summary>
        public override void OnHoverOver(ControlContent _action)
        {
            base.OnHoverOver(_action);
            switch (_action.name)
            {
                case "UpgradeBuilding":
                    {
                        switch (_buildingLevel)
                        {
                            case 1:
                                {
                                    switch (_rangeLevel)
                                    {
                                        case 0:
                                            SetNextLevelRangeRadius(Global.Config.VitamineBuilding.Range.levelA2);
                                            break;
                                        case 1:
                                            SetNextLevelRangeRadius(Global.Config.VitamineBuilding.Range.levelA3);
                                            break;
                                    }
                                }break;
                            case 2:
                                {
                                    switch (_damageLevel)
                                    {
                                        case 0:
                                            SetNextLevelRangeRadius(Global.Config.VitamineBuilding.Range.levelB2);
                                            break;
                                        case 1:
                                            SetNextLevelRangeRadius(Global.Config.VitamineBuilding.Range.levelB3);
                                            break;
                                    }
                                }break;
                            case 3:
                                {
                                    switch (_speedLevel)
                                    {
                                        case 0:
                                            SetNextLevelRangeRadius(Global.Config.VitamineBuilding.Range.levelC2);
                                            break;
                                        case 1:
                                            SetNextLevelRangeRadius(Global.Config.VitamineBuilding.Range.levelC3);
                                            break;
                                    }
                                }break;
                        }
                    }break;

                case "BuyA1":
                    SetNextLevelRangeRadius(Global.Config.VitamineBuilding.Range.levelA1);
                    break;
                case "BuyB1":
                    SetNextLevelRangeRadius(Global.Config.VitamineBuilding.Range.levelB1);
                    break;
                case "BuyC1":
                    SetNextLevelRangeRadius(Global.Config.VitamineBuilding.Range.levelC1);
                    break;
            }
        }

        /// <summary>
        /// Level 0 defers to the base. At a branch level, counter 0 needs maxLevelInternal of at
        /// least 2 and counter 1 needs at least 3. Example: level 2 with _damageLevel 1 and a
        /// maximum of 4 returns true; with _damageLevel 2 it returns false, so a branch ends after
        /// two tier upgrades.
        /// </summary>
        public override bool CanPerformAction()
        {
            if (level == 0)
                return base.CanPerformAction();

            if (maxLevelInternal >= 2)
            {
                if (_rangeLevel == 0 && level == 1)
                    return true;

                if (_damageLevel == 0 && level == 2)
                    return true;

                if (_speedLevel == 0 && level == 3)
                    return true;
            }

            if (maxLevelInternal >= 3)
            {
                if (_rangeLevel == 1 && level == 1)
                    return true;

                if (_damageLevel == 1 && level == 2)
                    return true;

                if (_speedLevel == 1 && level == 3)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The counter is incremented before the loop, so buildings get the id of this pass.
        /// </summary>
        private void AddBonusesToBuildings()
        {
            // Nothing to do before Start creates the trigger.
            if (buildingRange == null)
                return;

            _totalLevel++;

            foreach (Building _building in buildingRange.buildingsInRadius)
            {
                if (_building == null)
                    continue;

                UpgradeBuilding(_building);
            }
        }
        /// <summary>
        /// Called from Sell: takes all three current bonuses off every neighbour, hides their bonus
        /// radius and clears their upgrade id.
        /// </summary>
        private void RemoveBonusesFromBuildings()
        {
            if (buildingRange == null)
                return;

            foreach (Building _building in buildingRange.buildingsInRadius)
            {
                if (_building == null)
                    continue;

                _building.RemoveDamageUpgrade(damage);
                _building.RemoveRadiusUpgrade(range);
                _building.RemoveSpeedUpgrade(speed);

                _building.vitamineBonusRadius.SetActive(false);
                _building.vitamineBuildingUpgradeId = 0;
            }   
        }

        /// <summary>
        /// Pushes only what the current level changed: all three bonuses at level 0, otherwise just
        /// the branch's own. It then stamps the pass number from _totalLevel.
        /// </summary>
        private void UpgradeBuilding(Building _building)
        {
            switch (level)
            {
                case 0:
                    UpgradeBuildingRadius(_building, range);
                    UpgradeBuildingDamage(_building, damage);
                    UpgradeBuildingSpeed(_building, speed);
                    break;
                case 1:
                    UpgradeBuildingRadius(_building, range);
                    break;
                case 2:
                    UpgradeBuildingDamage(_building, damage);
                    break;
                case 3:
                    UpgradeBuildingSpeed(_building, speed);
                    break;
            }

            _building.vitamineBuildingUpgradeId = _totalLevel;
        }

        /// <summary>
        /// Removing prevRange first replaces this building's earlier bonus instead of adding on top
        /// of it; the damage and speed helpers below work the same way.
        /// </summary>
        private void UpgradeBuildingRadius(Building _building, float _radius)
        {
            if (_building == null)
                return;

            _building.RemoveRadiusUpgrade(prevRange);
            _building.AddUpgradeRadius(_radius);
        }
        private void UpgradeBuildingDamage(Building _building, float _damage)
        {
            if (_building == null)
                return;

            _building.RemoveDamageUpgrade(prevDamage);
            _building.AddUpgradeDamage(_damage);
        }
        private void UpgradeBuildingSpeed(Building _building, float _speed)
        {
            if (_building == null)
                return;

            _building.RemoveSpeedUpgrade(prevSpeed);
            _building.AddUpgradeSpeed(_speed);
        }

        /// <summary>
        /// Does nothing when the current level object has no VitamineBuildingLevel.
        /// </summary>
        private void SetupRing(float ringRotationSpeed, float ringScaleSpeed, float ringMinScale, float ringMaxScale)
        {
            if (currVitamineLevel == null)
                return;

            currVitamineLevel.SetupRing(ringRotationSpeed, ringScaleSpeed, ringMinScale, ringMaxScale);
        }

        /// <summary>
        /// While the controls are shown, the building's own range and every neighbour's bonus
        /// radius are displayed; OnControlsHidden hides them again.
        /// </summary>
        protected override void OnControlsShown()
        {
            SetRangeRadiusActive(true);

            ForeachBuildingInRadius((Building _b) =>
            {
                _b.vitamineBonusRadius.SetActive(true);
            });
        }

        protected override void OnControlsHidden()
        {
            SetRangeRadiusActive(false);

            ForeachBuildingInRadius((Building _b) =>
            {
                _b.vitamineBonusRadius.SetActive(false);
            });
        }

        /// <summary>
        /// A building entering range receives all three current bonuses at once, for example at A
        /// tier 1 damage 0.05, range 0.1 and speed 0.05. OnBuildingOutRadius removes the same
        /// current values and resets the upgrade id.
        /// </summary>
        private void OnBuildingInRadius(Building _building)
        {
            _building.AddUpgradeDamage(damage);
            _building.AddUpgradeRadius(range);
            _building.AddUpgradeSpeed(speed);
        }
        private void OnBuildingOutRadius(Building _building)
        {
            _building.RemoveDamageUpgrade(damage);
            _building.RemoveRadiusUpgrade(range);
            _building.RemoveSpeedUpgrade(speed);

            _building.vitamineBuildingUpgradeId = 0;
        }

        /// <summary>
        /// Does nothing before Start or when the trigger has no list.
        /// </summary>
        private void ForeachBuildingInRadius(System.Action<Building> _action)
        {
            if (buildingRange == null || buildingRange.buildingsInRadius == null)
                return;

            buildingRange.buildingsInRadius.ForEach(_action);
        }

        /// <summary>
        /// Bonuses are taken off neighbours first, then the idle sound stops, then base.Sell runs.
        /// </summary>
        public override void Sell()
        {
            RemoveBonusesFromBuildings();

            currVitamineLevel.StopSound();

            base.Sell();
        }

        /// <summary>
        /// Only level 0 has a price here, -100; every other level returns 0.
        /// </summary>
        public override int PriceInLevel(int _level)
        {
            switch (_level)
            {
                case 0:
                    return -100;
            }

            return 0;
        }

        /// <summary>
        /// Empty override, so no sounds are set up through this hook; idle sounds are loaded by the
        /// VitamineBuildingLevel subclasses.
        /// </summary>
        protected override void SetupSounds()
        {
        }
    }
}
