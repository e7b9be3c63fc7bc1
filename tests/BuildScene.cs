using System;
using Buildings;
using Controls;
using InfoTables;
using UnityEngine;

namespace Tests;

/// <summary>
/// The level scene's building objects, as a scene and its prefabs hold them: the level camera, a
/// place with its platform, controls and particle systems, the control prefabs (ResourceType.UI),
/// the InfoTable prefab and the building prefabs (ResourceType.Buildings).
/// </summary>
public static class BuildScene
{
	/// <summary>A level whose config (LevelConfig_15_Brain) lets every building reach level 10.</summary>
	public const string Level = "Level_15_Brain";

	/// <summary>
	/// Registers the prefabs and the level scene, loads it and runs a frame. The scene holds the
	/// WaveConfig (<paramref name="config"/>, else LevelConfig_15_Brain), the UnitsController, the
	/// camera and one place, whose fields <paramref name="setup"/> sets as the scene would, and what
	/// <paramref name="extra"/> adds. The player's oxygen is then set, as a WaveConfig sets it.
	/// </summary>
	public static PlaceController LoadLevel(float oxygen, Action<PlaceController> setup = null, Action extra = null, Type config = null)
	{
		RegisterPrefabs();
		// As LevelLoader does before a level: upgrades back to their base (a sale refunds half).
		Upgrades.UpgradesController.GetInstance().ResetUpgrades();
		// As the about-level screen does: the level's config; the level's first use puts it in place.
		config = config ?? typeof(Waves.LevelConfig_15_Brain);
		Waves.WaveConfig.SetConfigDifficulty(config.AssemblyQualifiedName, UI.AboutLevel.UIDifficultySettings.Difficulty.Easy);
		PlaceController place = null;
		Engine.RegisterScene(Level, () => {
			new GameObject("WaveConfig").AddComponent(config);
			new GameObject("UnitsController").AddComponent<NewUnits.UnitsController>().unitsParent = new GameObject("Units");
			Camera();
			place = Place();
			if (setup != null) setup(place);
			if (extra != null) extra();
		});
		Application.LoadLevel(Level);
		Waves.WaveConfig.GetInstance();
		Singleton<Player>.GetInstance().Set(20, oxygen);
		Engine.RunFrame();
		return place;
	}

	/// <summary>The LevelCamera (a Camera2D) with its Camera, as the level scene holds it.</summary>
	public static LevelCamera Camera()
	{
		GameObject go = new GameObject("LevelCamera");
		Camera camera = go.AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = 1f;
		go.tag = "MainCamera";
		return go.AddComponent<LevelCamera>();
	}

	/// <summary>
	/// A place: tk2dUIItem + PlaceController, with the Platform (locked and unlocked looks) and the
	/// Controller under it, and the buy and sell particle systems.
	/// </summary>
	public static PlaceController Place(string name = "Place")
	{
		GameObject go = new GameObject(name);
		go.AddComponent<BoxCollider>();
		go.AddComponent<tk2dUIItem>();

		Controller controls = Child("Controls", go).AddComponent<Controller>();

		GameObject platformGO = Child("Platform", go);
		Platform platform = platformGO.AddComponent<Platform>();
		platform.lockedPlatform = Child("Locked", platformGO);
		platform.unlockedPlatform = Child("Unlocked", platformGO);
		platform.controls = controls;

		PlaceController place = go.AddComponent<PlaceController>();
		place.platform = platform;
		place.controls = controls;
		place.vitamineBonusRadius = new VitamineBonusRadius();
		place.buyBuildingParticleSystem = Particles("Buy", go);
		place.sellBuildingParticleSystem = Particles("Sell", go);
		return place;
	}

	static ParticleSystem Particles(string name, GameObject parent)
	{
		ParticleSystem ps = Child(name, parent).AddComponent<ParticleSystem>();
		ps.duration = 1f;
		ps.loop = false;
		ps.playOnAwake = false;
		return ps;
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>Prefabs that the controls and buildings load through ResourceManager.</summary>
	public static void RegisterPrefabs()
	{
		InfoTablePrefab();
		ControlPrefab("PL_0", 4);
		ControlPrefab("OB_1", 1);
		ControlPrefab("OB_2", 2);
		ControlPrefab("SH_1", 2);
		ControlPrefab("SH_2", 3);
		ControlPrefab("SH_3", 3);
		ControlPrefab("VB_1", 4);
		ControlPrefab("AB_1", 3);
		ControlPrefab("AB_2", 2);
		ControlPrefab("AB_2_1", 3);
		ControlPrefab("AB_3", 2);
		ControlPrefab("AB_3_1", 3);
		ControlPrefab("LockedPlatform", 1);
		ControlPrefab("BE_1", 3);
		ControlPrefab("BE_2", 5);
		ControlPrefab("BE_3", 4);
		ControlPrefab("BE_4", 3);
		ShootingBuildingPrefab();
		OxygenBuildingPrefab();
		VitamineBuildingPrefab();
		ArtilleryBuildingPrefab();
		BloodElevatorPrefab();
	}

	static void InfoTablePrefab()
	{
		GameObject go = new GameObject("InfoTable");
		Engine.RegisterResource("UI/InfoTable", go);
		InfoTable table = go.AddComponent<InfoTable>();
		GameObject background = Child("Background", go);
		background.AddComponent<MeshFilter>();
		background.AddComponent<MeshRenderer>();
		table.background = background.AddComponent<tk2dSlicedSprite>();
		table.background.dimensions = new Vector2(0.4f, 0.2f);
		table.title = Child("Title", go).AddComponent<tk2dTextMesh>();
		table.description = Child("Description", go).AddComponent<tk2dTextMesh>();
		table.columnsContainer = Child("Columns", go).transform;
	}

	/// <summary>A control level: a Control with its buttons (tk2dUIItem, hover looks, ControlButton).</summary>
	static void ControlPrefab(string name, int buttons)
	{
		GameObject go = new GameObject(name);
		Engine.RegisterResource("UI/" + name, go);
		Control control = go.AddComponent<Control>();
		control.infoContainers = new[] { Child("InfoContainer", go).AddComponent<InfoContainer>() };
		control.buttons = new ControlButton[buttons];
		for (int i = 0; i < buttons; i++)
		{
			GameObject button = Child("Button" + i, go);
			button.AddComponent<tk2dUIItem>();
			UIUpDownInactiveHoverButton looks = button.AddComponent<UIUpDownInactiveHoverButton>();
			looks.upStateGO = Child("Up", button);
			looks.inactiveStateGO = Child("Inactive", button);
			ControlButton cb = button.AddComponent<ControlButton>();
			cb.iconContainer = Child("Icon", button).transform;
			cb.priceText = Child("Price", button).AddComponent<tk2dTextMesh>();
			control.buttons[i] = cb;
		}
	}

	/// <summary>The prefab "Buildings/name": the building's object with its collider and tap item.</summary>
	static GameObject BuildingPrefab(string name)
	{
		GameObject go = new GameObject(name);
		Engine.RegisterResource("Buildings/" + name, go);
		go.AddComponent<BoxCollider>();
		go.AddComponent<tk2dUIItem>();
		return go;
	}

	/// <summary>The building's level objects Level0, Level1, ... under it.</summary>
	static GameObject[] Levels(GameObject building, int count)
	{
		GameObject[] levels = new GameObject[count];
		for (int i = 0; i < count; i++)
			levels[i] = Child("Level" + i, building);
		return levels;
	}

	/// <summary>
	/// ShootingBuilding: one object per level (0 base, 1-5 branch A, 6-9 branch B), the firebolt
	/// projectile and the flash beam.
	/// </summary>
	static void ShootingBuildingPrefab()
	{
		GameObject go = BuildingPrefab("ShootingBuilding");
		GameObject[] levels = Levels(go, 10);

		GameObject fireboltGO = Child("Firebolt", go);
		GameObject projectile = Child("Projectile", fireboltGO);
		projectile.AddComponent<tk2dSprite>();
		projectile.AddComponent<tk2dSpriteAnimator>();
		Firebolt firebolt = fireboltGO.AddComponent<Firebolt>();
		((ProjectileBase)firebolt).projectile = projectile;
		Flash flash = Child("Flash", go).AddComponent<Flash>();

		ShootingBuilding building = go.AddComponent<ShootingBuilding>();
		building.levels = levels;
		building.firebolt = firebolt;
		building.flash = flash;
	}

	/// <summary>OxygenBuilding: one object per level and the oxygen effect (the icon that flies to the HUD).</summary>
	static void OxygenBuildingPrefab()
	{
		GameObject go = BuildingPrefab("OxygenBuilding");
		GameObject[] levels = Levels(go, OxygenBuilding.totalMaxLevel);

		GameObject effectGO = Child("OxygenEffect", go);
		GameObject content = Child("Content", effectGO);
		content.AddComponent<UI.UIAnimatedResourceContent>();
		UI.UIAnimatedResource effect = effectGO.AddComponent<UI.UIAnimatedResource>();
		effect.baseContent = content.transform;
		effect.start = Child("Start", effectGO).transform;
		effect.end = Child("End", effectGO).transform;

		OxygenBuilding building = go.AddComponent<OxygenBuilding>();
		building.levels = levels;
		building.oxygenEffect = effect;
	}

	/// <summary>VitamineBuilding: level 0 and the A, B and C branches, each with its level component.</summary>
	static void VitamineBuildingPrefab()
	{
		GameObject go = BuildingPrefab("VitamineBuilding");
		GameObject[] levels = { Child("Level1", go), Child("LevelA", go), Child("LevelB", go), Child("LevelC", go) };
		levels[0].AddComponent<Buildings.VitamineBuildings.VitamineBuildingLevel1>();
		levels[1].AddComponent<Buildings.VitamineBuildings.VitamineBuildingLevelA>();
		levels[2].AddComponent<Buildings.VitamineBuildings.VitamineBuildingLevelB>();
		levels[3].AddComponent<Buildings.VitamineBuildings.VitamineBuildingLevelC>();
		go.AddComponent<VitamineBuilding>().levels = levels;
	}

	/// <summary>
	/// ArtilleryBuilding: one object per level (0 base, 1-3 cannon path A, 4-6 swamp path B), the
	/// cannon levels with their ArtilleryBuildingLevel and its shell, the swamp and the crosshair
	/// that moves it.
	/// </summary>
	static void ArtilleryBuildingPrefab()
	{
		GameObject go = BuildingPrefab("ArtilleryBuilding");
		GameObject[] levels = Levels(go, 7);
		levels[0].AddComponent<Buildings.Artillery.ArtilleryBuildingLevel>().projectile = Shell<Buildings.Artillery.Level1>(levels[0]);
		levels[1].AddComponent<Buildings.Artillery.ArtilleryBuildingLevel>().projectile = Shell<Buildings.Artillery.LevelA1>(levels[1]);
		levels[2].AddComponent<Buildings.Artillery.ArtilleryBuildingLevel>().projectile = Shell<Buildings.Artillery.LevelA2>(levels[2]);
		levels[3].AddComponent<Buildings.Artillery.ArtilleryBuildingLevel>().projectile = Shell<Buildings.Artillery.LevelA3>(levels[3]);

		GameObject swampGO = Child("Swamp", go);
		Buildings.Artillery.SwampEffect swamp = swampGO.AddComponent<Buildings.Artillery.SwampEffect>();
		swamp.meshRenderer = swampGO.AddComponent<MeshRenderer>();
		swamp.sprite = Child("Sprite", swampGO);
		swamp.bubbleParticles = Particles("Bubbles", swampGO);

		ArtilleryBuilding building = go.AddComponent<ArtilleryBuilding>();
		building.levels = levels;
		building.swampSprite = swamp;
		building.crosshair = Child("Crosshair", go).AddComponent<DraggableCrosshair>();
		swamp.building = building;
	}

	/// <summary>A cannon level's shell T: its spawn point and its projectile sprite.</summary>
	static T Shell<T>(GameObject level) where T : Buildings.Artillery.BallisticProjectile
	{
		GameObject go = Child("Shell", level);
		T shell = go.AddComponent<T>();
		shell.spawn = Child("Spawn", go).transform;
		GameObject sprite = Child("Projectile", go);
		shell.projectileTransform = sprite.transform;
		shell.projectileSprite = sprite.AddComponent<tk2dSprite>();
		return shell;
	}

	/// <summary>
	/// BloodElevator: one object per level, the footprint, the spawn and exit points and the capsule
	/// with its capsule and doors animations; and the prefabs it loads, "Units/BloodPlateGroup"
	/// (a UnitGroup with three empty slots, their default positions and the units container) and
	/// "Units/BloodPlate" with its four levels.
	/// </summary>
	static void BloodElevatorPrefab()
	{
		GameObject go = BuildingPrefab("BloodElevator");
		BloodElevator building = go.AddComponent<BloodElevator>();
		building.levels = Levels(go, 10);
		building.footprint = Child("Footprint", go).AddComponent<DraggableCrosshair>();
		building.unitsSpawn = Child("UnitsSpawn", go).transform;
		building.buildingExit = Child("BuildingExit", go).transform;
		var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
		object capsule = typeof(BloodElevator).GetField("_capsule", flags).GetValue(building);
		capsule.GetType().GetField("_capsuleAnim", flags).SetValue(capsule, Child("Capsule", go).AddComponent<Animation>());
		capsule.GetType().GetField("_doorsAnim", flags).SetValue(capsule, Child("Doors", go).AddComponent<Animation>());

		GameObject groupGO = new GameObject("BloodPlateGroup");
		Engine.RegisterResource("Units/BloodPlateGroup", groupGO);
		NewUnits.UnitGroup group = groupGO.AddComponent<NewUnits.UnitGroup>();
		group.units = new NewUnits.BloodPlate[3];
		group.unitsContainer = Child("Units", groupGO).transform;
		Vector3[] slots = { new Vector3(-0.15f, 0.05f, 0), new Vector3(0.15f, 0.05f, 0), new Vector3(0, -0.1f, 0) };
		group.defaultPositions = new Transform[slots.Length];
		for (int i = 0; i < slots.Length; i++)
		{
			group.defaultPositions[i] = Child("Position" + i, groupGO).transform;
			group.defaultPositions[i].localPosition = slots[i];
		}
		RegisterUnit("BloodPlate", 4);
	}

	/// <summary>
	/// The level's path 0 (nodes as the scene holds them, handed to the Path) from (0,0) to (0.4,0),
	/// for units spawned as a wave spawns them.
	/// </summary>
	public static void Path()
	{
		var nodes = new System.Collections.Generic.List<WayPointPathNavigation.PathNode>();
		for (int i = 0; i < 3; i++)
		{
			var node = new GameObject("Node" + i).AddComponent<WayPointPathNavigation.PathNode>();
			node.transform.position = new Vector3(0.2f * i, 0, 0);
			node.pathIDs = new[] { 0 };
			node.type = i == 0 ? WayPointPathNavigation.PathNode.NodeType.Start : i == 2 ? WayPointPathNavigation.PathNode.NodeType.End : WayPointPathNavigation.PathNode.NodeType.Normal;
			if (i > 0)
			{
				node.neighbors.Add(nodes[i - 1]);
				nodes[i - 1].neighbors.Add(node);
			}
			nodes.Add(node);
		}
		Singleton<WayPointPathNavigation.Path>.GetInstance().SetNodes(nodes);
	}

	/// <summary>
	/// The prefab "Units/name": the unit with its skin levels, one unless told (each with AI radii
	/// and a health bar with its target mark).
	/// </summary>
	public static void RegisterUnit(string name, int levels = 1)
	{
		GameObject prefab = new GameObject(name);
		Engine.RegisterResource("Units/" + name, prefab);
		var levelAnimations = new NewUnits.UnitSpriteAnimationController[levels];
		for (int i = 0; i < levels; i++)
		{
			GameObject level = Child("Level" + i, prefab);
			var animations = level.AddComponent<NewUnits.UnitSpriteAnimationController>();
			animations.animations = new SpriteAnimatorEvent[0];
			GameObject skin = Child("Skin", level);
			animations.skin = skin.AddComponent<NewUnits.UnitSkinLevel>();
			animations.skin.AIProperties = skin.AddComponent<UnitAIProperties>();
			GameObject bar = Child("Health", skin);
			var health = bar.AddComponent<NewUnits.HealthIndicator>();
			health.greenSprite = Child("Green", bar).AddComponent<tk2dSprite>();
			health.redSprite = Child("Red", bar).AddComponent<tk2dSprite>();
			health.targetUnitSprite = Child("Target", bar).AddComponent<tk2dSprite>();
			animations.skin.healthIndicator = health;
			levelAnimations[i] = animations;
		}
		var unit = (NewUnits.Unit)prefab.AddComponent(typeof(NewUnits.Unit).Assembly.GetType("NewUnits." + name));
		unit.animations = levelAnimations;
	}

	/// <summary>The HUD's unit panel: texts, content and the target button.</summary>
	public static HUD.UIAboutUnitPanel UnitPanel()
	{
		GameObject go = new GameObject("UIAboutUnitPanel");
		GameObject content = Child("Content", go);
		var panel = go.AddComponent<HUD.UIAboutUnitPanel>();
		panel.content = content;
		panel.unitName = Child("Name", content).AddComponent<tk2dTextMesh>();
		panel.unitLives = Child("Lives", content).AddComponent<tk2dTextMesh>();
		panel.unitAttack = Child("Attack", content).AddComponent<tk2dTextMesh>();
		panel.unitSpeed = Child("Speed", content).AddComponent<tk2dTextMesh>();
		GameObject target = Child("TargetUnit", content);
		panel.targetUnit = target.AddComponent<UI.Heroes.TargetUnit>();
		panel.targetUnit.parentPanel = panel;
		panel.targetUnit.targetUnitButton = Child("TargetButton", target).AddComponent<tk2dUIItem>();
		return panel;
	}

	/// <summary>The info table row prefab "Icons/name": an InfoTableIcon with its text.</summary>
	public static void RegisterInfoIcon(string name)
	{
		GameObject go = new GameObject(name);
		Engine.RegisterResource("Icons/" + name, go);
		go.AddComponent<InfoTableIcon>().text = Child("Text", go).AddComponent<tk2dTextMesh>();
	}

	/// <summary>The HUD's enemy tips window (scene "UIEnemyTips"), here with no tip pages.</summary>
	public static UI.EnemyTips EnemyTips()
	{
		var tips = new GameObject("EnemyTips").AddComponent<UI.EnemyTips>();
		tips.content = Child("Content", tips.gameObject);
		tips.title = Child("Title", tips.content).AddComponent<tk2dTextMesh>();
		tips.description = Child("Description", tips.content).AddComponent<tk2dTextMesh>();
		tips.okButton = Child("OKButton", tips.content).AddComponent<tk2dUIItem>();
		tips.tips = new Tips.TipContentBase[0];
		return tips;
	}

	/// <summary>A tap (mouse press, then release a frame later) on the world point.</summary>
	public static void Tap(Vector3 world)
	{
		Engine.SetMousePosition(UnityEngine.Camera.main.WorldToScreenPoint(world));
		Engine.SetMouseButton(0, true);
		Engine.RunFrame();
		Engine.SetMouseButton(0, false);
		Engine.RunFrame();
	}

	/// <summary>
	/// LoadLevel with what a level's units need: the path, the prefab "Units/Angina_Pro", and the
	/// HUD's enemy tips window and unit panel.
	/// </summary>
	public static PlaceController LoadLevelWithUnits(float oxygen, out HUD.UIAboutUnitPanel panel)
	{
		RegisterUnit("Angina_Pro");
		HUD.UIAboutUnitPanel made = null;
		PlaceController place = LoadLevel(oxygen, extra: () => {
			Path();
			EnemyTips();
			made = UnitPanel();
		});
		panel = made;
		return place;
	}

	/// <summary>The unit the building was sent at (its serialized target).</summary>
	public static NewUnits.Unit TargetOf(Building building)
	{
		return (NewUnits.Unit)typeof(Building).GetField("_targetedUnit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(building);
	}

	/// <summary>The artillery cannon's stat (shootDamage or shootRate), with the bonuses applied.</summary>
	public static float CannonStat(ArtilleryBuilding building, string stat)
	{
		object cannon = typeof(ArtilleryBuilding).GetField("cannon", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(building);
		return (float)cannon.GetType().GetProperty(stat).GetValue(cannon);
	}

	/// <summary>Spawns an enemy on path 0 as a wave does, and returns it.</summary>
	public static NewUnits.EnemyUnit Spawn(NewUnits.UnitTypes type)
	{
		var units = NewUnits.UnitsController.Instance;
		units.SpawnEnemyUnit(new NewUnits.UnitData(type, 0, 0, 0));
		return units.enemyUnits[units.enemyUnits.Count - 1];
	}

	/// <summary>The button of the place's current control level named by its action.</summary>
	public static ControlButton Button(PlaceController place, string action)
	{
		foreach (ControlButton b in place.controls.currentControl.buttons)
			if (b != null && b.name == action) return b;
		throw new InvalidOperationException("no button " + action + " in " + place.controls.currentControlID);
	}

	/// <summary>Taps the place, waits for its menu, and clicks the button of that action.</summary>
	public static void Choose(PlaceController place, string action)
	{
		place.uiItem.SimulateClick();
		Engine.RunSeconds(0.5f);
		Button(place, action).GetComponent<tk2dUIItem>().SimulateClick();
	}
}
