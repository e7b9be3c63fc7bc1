/*
 * Manages one build slot. It owns the slot's Platform and popup Controller, and fills the
 * controller's "basic_buy" level with the buy buttons that allowedBuildings permits. Chosen
 * actions either become a building loaded through BuildingsController or are forwarded to the
 * existing building. Awake registers the slot with PlaceControllersManager, computes depth, wires
 * controller and click events, builds the controls, sets up the platform and adopts any building
 * already placed under it. totalCost tracks spending so salePrice can be derived. Slot bonuses
 * plus the shared static upgrades are applied to a building when it loads or when upgrades are
 * used.
 */
using System.Linq;
using MelleNex.ZeroOverhead;
using UnityEngine;
using System;
using Buildings;
using Bonuses;
using Controls;

namespace Buildings {
public class PlaceController : MonoBehaviourAG
{
    public Vector2    platformRadius = new Vector2(0.1f, 0.06f);
    public int        price          = 30;
    public Platform   platform;
    public AdrenalineGlow adrenalineGlow;
    public VitamineBonusRadius vitamineBonusRadius;

    public AllowedBuildingType allowedBuildings = AllowedBuildingType.All;

    public ParticleSystem buyBuildingParticleSystem;
    public ParticleSystem sellBuildingParticleSystem;

    /// <summary>
    /// Initial lock state passed to platform.Lock in Awake; after that, ShowAboutInfoTable reads
    /// the platform's own locked flag.
    /// </summary>
    public bool locked;
    /// <summary>
    /// Fractional slot bonuses, so 0.2 means +20%. They are applied through ApplyBonusesOnBuilding
    /// and shown in info tables and in the range preview.
    /// </summary>
    public float rangeBonus;
    public float damageBonus;
    public float speedBonus;
    public bool swampDisabled;
    public Controller controls;
    /// <summary>
    /// Money put into this slot. It is reset to the price on each build action, increased by the
    /// price of other actions, and seeded from the level-0 price for a prebuilt building.
    /// </summary>
    [HideInInspector]
    public int totalCost;

    /// <summary>
    /// One table object is reused by every ShowAboutInfoTable call, so a column set earlier stays
    /// until it is removed.
    /// </summary>
    protected InfoTables.InfoTableContent platformAboutTableContent = new InfoTables.InfoTableContent();

    /// <summary>
    /// Static, so one value is shared by all slots; it is set from outside and read only here,
    /// where it is added to the slot's own bonus.
    /// </summary>
    public static float rangeUpgrade
    {
        private get;
        set;
    }    
    
    public static float damageUpgrade
    {
        private get;
        set;
    }

    public Building building {get;set;}
    public bool loadingBuilding {get;set;}
    private BuildingsController _buildingController;
    private bool colliderScaled;
    /// <summary>
    /// Shared by all slots; only salePrice reads it.
    /// </summary>
    public static float salePercents{private get;set;}
    public tk2dSprite buildingRadiusSprite;

    public int salePrice
    {
        get
        {
            // The cast truncates: totalCost 85 with salePercents 0.5 gives (int)42.5 = 42.
            return (int)(totalCost*salePercents);
        }
    }

    public PlaceDepthSort depthSort { get; set; }

    public float depth
    {
        // This is the transform's z, not depthSort.depth.
        get { return position.z; }
    }

    protected PlaceControllersManager placesManager { get { return PlaceControllersManager.GetInstance(); } }
    protected UI.Help.HelpController helpController { get { return UI.Help.HelpController.GetInstance(); } }
    protected SoundEffects.SoundManager sound { get { return SoundEffects.SoundManager.GetInstance(); } }

    public tk2dUIItem uiItem { get; private set; }

    protected virtual void Awake() {
        placesManager.Register(this);

        // Must run before platform.Setup, because Platform.AdjustDepth reads depthSort.depth.
        DepthSort();

        _buildingController = BuildingsController.GetInstance();

        Assert.IsAssigned(platform);
        Assert.IsAssigned(controls);

        controls.OnAction  += OnAction;
        controls.OnHoverOver += OnHoverOver;
        controls.OnHoverOut += OnHoverOut;

        loadingBuilding = false;

        uiItem = GetComponent<tk2dUIItem>();
        uiItem.OnClickUIItem += OnClick;

        // SetControls selects "basic_buy" before platform.Lock runs, so a locked slot ends on the
        // "platform_unlock" level that Lock selects.
        SetControls();
        SetBuildingRadiusActive(false, null);
        vitamineBonusRadius.SetActive(false);

        if(platform != null) {
            platform.Setup(this);
            platform.Lock(locked);
        } else {
            Debug.LogError("NULL platform! "+transform, transform);
        }

        TryToFindPrefabBuilding();

        sound.Load("SND_Show_Build_Building_Menu");
    }

    /// <summary>
    /// Bonus columns are added only when positive. The price column appears only while the platform
    /// is locked and is removed otherwise, because the table object is reused.
    /// </summary>
    public void ShowAboutInfoTable() {
        platformAboutTableContent.SetPadding(new Vector2(0, 0.01f));
        if(rangeBonus>0)
            platformAboutTableContent.SetColumnWithPercents("range", rangeBonus);

        if(damageBonus>0)
            platformAboutTableContent.SetColumnWithPercents("damage", damageBonus);

        if(speedBonus > 0)
            platformAboutTableContent.SetColumnWithPercents("speed", speedBonus).SetPadding(new Vector2(0, 0.025f));

        if(platform.locked) {
            platformAboutTableContent.SetColumnWithPrefix("cost", "price", price);
        } else {
            platformAboutTableContent.RemoveColumn("price");
        }

        controls.ShowAboutInfoTable(platformAboutTableContent);
    }

    /// <summary>
    /// Rebuilds the controller's "basic_buy" level from allowedBuildings and shows it at once. It
    /// is also rerun after a "Sell" action to restore the buy menu.
    /// </summary>
    private void SetControls() {
        ScaleColliderByDPI();

        controls.OnHidden += OnControlsHidden;
        controls.OnShow   += OnControlsShow;
        controls.OnShown  += OnControlsShown;

        controls.Destroy();

        // Each case adds one level whose callback enables a buy button per building type, or
        // disables it when that type's maxLevel is -1 or stopBuilding is set. OnlyShootingBuilding
        // also disables the other three buy buttons. AllExceptBloodElevator shares the All case
        // and disables only the blood elevator.
        switch(allowedBuildings) {
        case AllowedBuildingType.OxygenBuildingOnly:
            controls.AddLevel("basic_buy", "OB_1", (_control) => {
                if(OxygenBuilding.maxLevel == -1 || OxygenBuilding.stopBuilding) {
                    _control.SetDisabled((int)Controls.Button.BuildOxygenBuilding1);
                    return;
                }

                var oxygenButtonContent = _control.SetAction(Controls.ControlType.UpgradeButton, (int)Controls.Button.BuildOxygenBuilding1, "OxygenBuilding", "OxygenBuilding", -50);
                
                oxygenButtonContent.SetInfoTableContent("ob_level1_buy", _info => {
                    _info.SetColumn ("oxygen_production", 5f);
                });
            });
            break;

        case AllowedBuildingType.OnlyShootingBuilding:
            controls.AddLevel("basic_buy", "PL_0", (_control) => {
                if(ShootingBuilding.maxLevel == -1 || ShootingBuilding.stopBuilding) {
                    _control.SetDisabled((int)Controls.Button.BuildShootingBuilding1);
                } else {
                    var shootingButtonContent = _control.SetAction(Controls.ControlType.UpgradeButton, (int)Controls.Button.BuildShootingBuilding1, "ShootingBuilding", "ShootingBuilding", -50);
                    shootingButtonContent.SetInfoTableContent("sb_level1_buy", _info => {
                        // Damage includes both the slot bonus and the global damage upgrade; shoot
                        // rate includes only speedBonus.
                        _info.SetColumn("damage", BelrivexConfigHelper.AddPercents(0.35f, (damageBonus+damageUpgrade)));
                        _info.SetColumnWithSpeedUnits("shootrate", BelrivexConfigHelper.AddPercents(0.4f, speedBonus));
                    });
                }

                _control.SetDisabled((int)Controls.Button.BuildBloodElevator1);
                _control.SetDisabled((int)Controls.Button.BuildVitamineBuilding1);
                _control.SetDisabled((int)Controls.Button.BuildArtilleryBuilding1);
            });
            break;
        case AllowedBuildingType.All:
        case AllowedBuildingType.AllExceptBloodElevator:
            controls.AddLevel("basic_buy", "PL_0", (_control) => {
                if(BloodElevator.maxLevel == -1 || allowedBuildings == AllowedBuildingType.AllExceptBloodElevator || BloodElevator.stopBuilding) {
                    _control.SetDisabled((int)Controls.Button.BuildBloodElevator1);
                } else {
                    var bloodElevatorButtonContent = _control.SetAction(Controls.ControlType.UpgradeButton, (int)Controls.Button.BuildBloodElevator1, "BloodElevator", "BloodElevator", -80);
                    bloodElevatorButtonContent.SetInfoTableContent("be_level1_buy", _info => {
                        _info.SetColumn("lives", 35f);
                        _info.SetColumn("attack", BelrivexConfigHelper.AddPercents(0.00f, (damageBonus+damageUpgrade)));
                    });
                }

                if(ShootingBuilding.maxLevel == -1 || ShootingBuilding.stopBuilding) {
                    _control.SetDisabled((int)Controls.Button.BuildShootingBuilding1);
                } else {
                    var shootingButtonContent = _control.SetAction(Controls.ControlType.UpgradeButton, (int)Controls.Button.BuildShootingBuilding1, "ShootingBuilding", "ShootingBuilding", -50);
                    shootingButtonContent.SetInfoTableContent("sb_level1_buy", _info => {
                        _info.SetColumn("damage", BelrivexConfigHelper.AddPercents(0.35f, (damageBonus+damageUpgrade)));
                        _info.SetColumnWithSpeedUnits("shootrate", BelrivexConfigHelper.AddPercents(0.4f, speedBonus));
                    });
                }

                if(VitamineBuilding.maxLevel == -1 || VitamineBuilding.stopBuilding) {
                    _control.SetDisabled((int)Controls.Button.BuildVitamineBuilding1);
                } else {
                    var vitaminButtonContent = _control.SetAction(Controls.ControlType.UpgradeButton, (int)Controls.Button.BuildVitamineBuilding1, "VitamineBuilding", "VitamineBuilding", -100);
                    vitaminButtonContent.SetInfoTableContent("vb_level1_buy", _info => {
                        // A single percentage combines all three slot bonuses plus the global
                        // damage upgrade on top of the 0.05 base.
                        _info.SetColumnParam("description", BelrivexConfigHelper.ToPercents(BelrivexConfigHelper.AddPercents(0.05f, rangeBonus+(damageBonus+damageUpgrade)+speedBonus)));
                    });
                }

                if(ArtilleryBuilding.maxLevel == -1 || ArtilleryBuilding.stopBuilding) {
                    _control.SetDisabled((int)Controls.Button.BuildArtilleryBuilding1);
                } else {
                    var artilleryButtonContent = _control.SetAction(Controls.ControlType.UpgradeButton, (int)Controls.Button.BuildArtilleryBuilding1, "ArtilleryBuilding", "ArtilleryBuilding", -80);
                    artilleryButtonContent.SetInfoTableContent("ab_level1_buy", _info => {
                        _info.SetColumn("damage", BelrivexConfigHelper.AddPercents(3f, (damageBonus+damageUpgrade)));
                        _info.SetColumnWithSpeedUnits("shootrate", BelrivexConfigHelper.AddPercents(4.5f, speedBonus));
                    });
                }
            });
            break;
        }

        controls.SetLevelImmediately("basic_buy");
    }

    /// <summary>
    /// Scales only the box's x and y by DPI.scale clamped to 1–1.4, so a DPI scale of 2 gives 1.4
    /// times. colliderScaled limits this to one run, because SetControls, which calls it, runs
    /// again after every Sell.
    /// </summary>
    private void ScaleColliderByDPI() {
        var boxCollider = collider as BoxCollider;
        if(boxCollider == null || colliderScaled)return;
        colliderScaled = true;

        float scale = Mathf.Clamp(DPI.scale, 1f, 1.4f);
        Vector3 size = boxCollider.size;
        size.x *= scale;
        size.y *= scale;
        boxCollider.size = size;
    }

    protected virtual void OnControlsHidden() {
        SetBuildingRadiusActive(false, null);
    }

    protected virtual void OnControlsShow() {
        sound.Play("SND_Show_Build_Building_Menu");

        ShowAboutInfoTable();
    }

    protected virtual void OnControlsShown() {
    }

    public virtual void OnClick(tk2dUIItem _item) {
        UpdateControls(_item);
    }

    protected virtual void OnAction(ControlContent _action) {
        if(_action == null) return;

        // Every action first adds its price. A build action then replaces totalCost with that
        // price, so a new building starts a fresh total.
        totalCost += _action.price;

        switch(_action.name) {
            case "OxygenBuilding":
            case "BloodElevator":
            case "ShootingBuilding":
            case "VitamineBuilding":
            case "ArtilleryBuilding":
                totalCost = _action.price;
                LoadBuilding(_action.name);
                break;
            default:
                // Unrecognised names go to the current building; "Sell" also rebuilds the buy menu
                // first.
                if(_action.name == "Sell") {
                    SetControls();
                }

                // try to use it by building
                if(building != null) {
                    building.OnAction(_action);
                }
                break;
        }
    }

    protected virtual void OnHoverOver(ControlContent _action) {
        // Only active upgrade buttons trigger the building's hover handler and the range preview.
        if(_action == null || _action.controlButton == null || _action.controlButton.type != ControlType.UpgradeButton || _action.controlButton.state != Control.State.Active)return;
        if(building != null) {
            building.OnHoverOver(_action);
        }

        SetBuildingRadiusActive(true, _action.name);
    }

    protected virtual void OnHoverOut(ControlContent _action) {
        // The button state is not checked here, so the preview hides on leaving any upgrade
        // button.
        if(_action == null || _action.controlButton == null || _action.controlButton.type != ControlType.UpgradeButton)return;
        if(building != null) {
            building.OnHoverOut(_action);
        }
        SetBuildingRadiusActive(false, null);
    }

    /// <summary>
    /// With no building, the preview uses the hovered type's level-1 range grown by rangeBonus, so
    /// a (0.4, 0.3) range with rangeBonus 0.25 gives (0.5, 0.375). With a building, it uses
    /// nextLevelRadius unchanged. Any other type leaves setActive false, so nothing shows.
    /// </summary>
    private void SetBuildingRadiusActive(bool _active, string _buildingType) {
        if(buildingRadiusSprite == null)return;

        bool setActive = false;
        if(_active) {
            Vector2 radius = new Vector2(0.36f, 0.27f);
            if(building == null) {
                switch(_buildingType) {
                    case "BloodElevator":
                        radius = Global.Config.BloodElevator.Range.level1;
                        setActive = true;
                        break;
                    case "ShootingBuilding":
                        radius = Global.Config.ShootingBuilding.Range.level1;
                        setActive = true;
                        break;
                    case "VitamineBuilding":
                        radius = Global.Config.VitamineBuilding.Range.level1;
                        setActive = true;
                        break;
                    case "ArtilleryBuilding":
                        radius = Global.Config.ArtilleryBuilding.Range.level1;
                        setActive = true;
                        break;
                }
                radius += radius * rangeBonus;

            } else {
                radius = building.nextLevelRadius;
                setActive = true;
            }

            buildingRadiusSprite.localScale = Vector3.one*0.079f;
            buildingRadiusSprite.scale      = radius*0.87f;
        }

        // Shown only when requested, when a radius was found, and when the controls are fully
        // shown and not hiding.
        buildingRadiusSprite.SetActive(_active&&setActive&&!controls.hiding&&controls.shown);
    }

    protected virtual void DepthSort()
    {
        depthSort = new PlaceDepthSort();
        depthSort.Set(-0.2f, -30);
        depthSort.Sort(position);
        AdjustParticlesDepth(buyBuildingParticleSystem);
        AdjustParticlesDepth(sellBuildingParticleSystem);
    }

    /// <summary>
    /// Places the particle system at z = depthSort.depth - 1, one unit off the slot's computed
    /// depth.
    /// </summary>
    private void AdjustParticlesDepth(ParticleSystem _ps)
    {
        if(_ps == null || depthSort == null)return;

        var newPos = _ps.transform.position;
        newPos.z = depthSort.depth - 1;
        _ps.transform.position = newPos;
    }

    //PRIVATE

    private void LoadBuilding (string _prefabPath) {
        // loadingBuilding blocks a second load, and through UpdateControls it also blocks
        // reopening the menu. It stays set until the callback stores the building, hooks
        // ApplyBonusesOnBuilding to OnLoaded and clears the flag.
        if (loadingBuilding)
            return;

        loadingBuilding = true;
        controls.Hide();

        _buildingController.LoadBuilding (this, _prefabPath, platform.transform, _loadedBuilding => {
            controls.building   = _loadedBuilding;
            building            = _loadedBuilding;
            building.OnLoaded   = ApplyBonusesOnBuilding;
            loadingBuilding     = false;
        });
    }

    /// <summary>
    /// Each child of the platform with a Building is registered and wired to this slot and its
    /// controller. If there are several, the last one becomes building. The upgrade handler reads
    /// the building field when it runs.
    /// </summary>
    private void TryToFindPrefabBuilding() {
        platform.transform.Cast<Transform>().ForEach(_t => {
            var b = _t.GetComponent<Building>();
            if(b != null) {
                _buildingController.AddBuilding(b);
                building = b;
                totalCost = building.PriceInLevel(0);

                building.controls = controls;
                building.placeController = this;
                controls.building = building;

                building.prebuilt = true;

                // Prebuilt buildings get bonuses when upgrades are used, since they never pass
                // through LoadBuilding; UseUpgrades drops its handlers after one call.
                Upgrades.UpgradesController.GetInstance().OnUpgradesUsed += () => {
                    ApplyBonusesOnBuilding(building);
                };
            }
        });
    }

    /// <summary>
    /// Slot and global values are summed, so rangeBonus 0.1 with rangeUpgrade 0.15 gives
    /// AddUpgradeRadius(0.25). Speed has only the slot bonus.
    /// </summary>
    private void ApplyBonusesOnBuilding(Building _building) {
        if(_building == null)return;

        if(rangeBonus > 0 || rangeUpgrade > 0) {
            _building.AddUpgradeRadius(rangeBonus + rangeUpgrade);
        }

        if(damageBonus > 0 || damageUpgrade > 0) {
            _building.AddUpgradeDamage(damageBonus + damageUpgrade);
        }

        if(speedBonus > 0) {
            _building.AddUpgradeSpeed(speedBonus);
        }
    }

    public void SetAdrenalineGlowActive(bool _active)
    {
        if(adrenalineGlow == null)return;

        if(_active) {
            adrenalineGlow.Show();
        } else {
            adrenalineGlow.Hide();
        }
    }

    /// <summary>
    /// Opens or updates the menu only when no slot's controls are in use, help is not in use during
    /// a pause, nothing is loading, and no bonus, footprint or swamp-move mode is active. An empty
    /// slot reacts only to clicks on its own object. A built slot reacts to any item passed in,
    /// unless its building is being sold.
    /// </summary>
    public void UpdateControls(tk2dUIItem _item) {
        if( placesManager.currUsedPlaceControls != null)return;
        if( helpController != null && helpController.beingUsed && GameController.gamePaused)return;
        if(loadingBuilding) return;
        if(Bonuses.BonusController.GetInstance().bonusActive)return;
        if(BloodElevator.footPrintActive)return;
        if(ArtilleryBuilding.moveSwampActive)return;

        if(building != null) {
            if(building.beingSold){
                return;
            }
        } else {
            if(_item.gameObject != gameObject) {
                return;
            }
        }

        controls.UpdateControls();
    }
}
}
