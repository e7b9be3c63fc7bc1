/*
 * Builds in code the objects that a level scene, its HUD and the prefabs they load would hold, so
 * tests can drive bonuses, the shop and heroes through the game's own components. Load first
 * registers the prefabs with Engine. It then registers builders under the scene names it loads,
 * and those builders fill one shared Level record with the components they create. Finally it
 * loads the level and, additively, the HUD and the enemy tips, and runs a frame. Tests then act
 * through the Level record: Tap and PressButton feed mouse input one frame at a time, Build places
 * a building as the player would, and SpawnEnemy adds an enemy as a wave would.
 */
using System.Collections.Generic;
using Bonuses;
using Decals;
using HUD;
using NewUnits;
using UI.Heroes;
using UnityEngine;
using WayPointPathNavigation;

namespace Tests;

/// <summary>
/// A level (Level_5b_Bladder by default: its WaveConfig, LevelController, UnitsController, camera,
/// decals and a straight path from (-1,0) to (1,0)) and its HUD (BonusController with the bomb,
/// electric shock, adrenaline and shop bonuses, the HUD shop window with its five items, the
/// scoreboard, the hero and unit panels), built as those scenes hold them, with the prefabs that
/// the bonuses, units, buildings and decals load.
/// </summary>
public static class BonusScene
{
	/// <summary>
	/// Keys of Level.items, since ShopItem stores each icon under the name it was given; the tests
	/// also build the Storage key "US_Icon_" plus each name from this list.
	/// </summary>
	public static readonly string[] ShopItems = { "Oxygen", "Health", "Golem", "AllBonuses", "Adrenaline" };

	/// <summary>
	/// Handles to what the scene builders create. The fields are set inside the builder closures,
	/// so they are only filled once Load has loaded the scenes; place stays null unless Load was
	/// given a place position.
	/// </summary>
	public sealed class Level
	{
		public BonusController bonuses;
		public Bomb bomb;
		public Bonuses.ElectricShock shock;
		public Bonuses.Adrenaline adrenaline;
		public Shop shop;
		public HUDShopWindow shopWindow;
		/// <summary>
		/// The shop icons by name; the shop window's icons array is built from its values after all
		/// five are added.
		/// </summary>
		public readonly Dictionary<string, HUDShopIcon> items = new Dictionary<string, HUDShopIcon>();
		public HeroPanel heroPanel;
		public UnitsController units;
		public Buildings.PlaceController place;
	}

	/// <summary>
	/// Loads the level "Level_&lt;_config&gt;" (its WaveConfig Waves.LevelConfig_&lt;_config&gt;, with a
	/// building place at _placeAt when given) and its HUD, as LevelLoader does, and runs the first
	/// frame.
	/// </summary>
	public static Level Load(Vector2? _placeAt = null, string _config = "5b_Bladder")
	{
		// Prefabs go first so that they are already registered when the scene builders below run.
		RegisterPrefabs();
		// The one record that the level and HUD closures both write into.
		var level = new Level();
		// For example, the default "5b_Bladder" gives "Waves.LevelConfig_5b_Bladder", which is
		// looked up as a type in the assembly that holds WaveConfig.
		string config = "Waves.LevelConfig_" + _config;
		Engine.RegisterScene("Level_" + _config, () => {
			new GameObject("WaveConfig").AddComponent(typeof(Waves.WaveConfig).Assembly.GetType(config));
			BuildLevel(level);
			// With no position given, no place is built, so Build cannot be used on this level.
			if (_placeAt != null) level.place = Place(_placeAt.Value);
		});
		Engine.RegisterScene("HUD", () => BuildHud(level));
		Engine.RegisterScene("UIEnemyTips", BuildEnemyTips);
		// UIGameAssistant is only registered here; it is built when something else loads that
		// scene.
		Engine.RegisterScene("UIGameAssistant", BuildGameAssistant);
		// The game state is set to Level before any scene is loaded.
		GameStateController.Instance.SetState(GameStateController.State.Level);
		Application.LoadLevel("Level_" + _config);
		// Additive loading keeps the level's objects while the HUD is added beside them.
		Application.LoadLevelAdditive("HUD");
		Application.LoadLevelAdditive("UIEnemyTips");
		// One frame lets the new components run before the test reads them.
		Engine.RunFrame();
		return level;
	}

	/// <summary>A new object named _name under _parent, then its T (so a prefab's parts don't wake).</summary>
	public static T Child<T>(Component _parent, string _name) where T : Component
	{
		var go = new GameObject(_name);
		// A null parent leaves the new object at the scene root.
		if (_parent != null) go.transform.parent = _parent.transform;
		return go.AddComponent<T>();
	}

	/// <summary>A press and release of the mouse at a world point of the level, one frame each.</summary>
	public static void Tap(Vector2 _world)
	{
		// The world point on the z = 0 plane is turned into a screen point through the main
		// camera, as the game reads the mouse.
		Engine.SetMousePosition(Camera.main.WorldToScreenPoint(new Vector3(_world.x, _world.y, 0)));
		Engine.SetMouseButton(0, true);
		// The button is down for one frame and up on the next, so code that polls the mouse sees
		// both a press and a release.
		Engine.RunFrame();
		Engine.SetMouseButton(0, false);
		Engine.RunFrame();
	}

	/// <summary>Presses a HUD button and releases it, with the mouse going down and up too.</summary>
	public static void PressButton(tk2dUIItem _item)
	{
		// The item's own down and up events and the raw mouse button both change, so handlers on
		// the item and code that reads the mouse both see the press.
		_item.SimulateDown();
		Engine.SetMouseButton(0, true);
		Engine.RunFrame();
		_item.SimulateUp(true);
		Engine.SetMouseButton(0, false);
		Engine.RunFrame();
	}

	/// <summary>Builds a ShootingBuilding on the place through its build menu, as the player does.</summary>
	public static Buildings.Building Build(Level _level)
	{
		// The click opens the place's build menu; half a second gives its control level time to
		// appear.
		_level.place.uiItem.SimulateClick();
		Engine.RunSeconds(0.5f);
		// Only a button whose name is ShootingBuilding is clicked, and null entries are skipped;
		// if no button matches, nothing is built.
		foreach (Controls.ControlButton button in _level.place.controls.currentControl.buttons)
			if (button != null && button.name == "ShootingBuilding")
				button.GetComponent<tk2dUIItem>().SimulateClick();
		// One second is given for the building to be placed before it is read.
		Engine.RunSeconds(1f);
		return Building();
	}

	public static Buildings.Building Building()
	{
		// This is the first building that BuildingsController holds. The scene has at most one
		// place, so it is the one that Build placed.
		return Buildings.BuildingsController.GetInstance().buildings[0];
	}

	/// <summary>An Angina, spawned by UnitsController as a wave spawns it, at the path start.</summary>
	public static EnemyUnit SpawnEnemy(Level _level)
	{
		// The count is taken before spawning, so the new enemy is read at the index it gets when
		// SpawnEnemyUnit appends it. This holds even when an old object is reused.
		int count = _level.units.enemyUnits.Count;
		_level.units.SpawnEnemyUnit(new UnitData(UnitTypes.Angina, 0, 0, 0));
		return _level.units.enemyUnits[count];
	}

	static void BuildLevel(Level _level)
	{
		new GameObject("LevelController").AddComponent<Levels.LevelController>();

		_level.units = new GameObject("UnitsController").AddComponent<UnitsController>();
		// Spawned units are parented under this object.
		_level.units.unitsParent = new GameObject("Units");

		var cameraObject = new GameObject("LevelCamera");
		// The camera sits at z = -10 looking at the z = 0 plane. An orthographic size of 1 shows
		// world y from -1 to 1, which covers the path and the points the tests tap.
		cameraObject.transform.position = new Vector3(0, 0, -10);
		var camera = cameraObject.AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = 1;
		cameraObject.AddComponent<Camera2D>();

		var decals = new GameObject("Decals").AddComponent<DecalController>();
		// Decals such as the bomb's crater are placed under this container.
		decals.container = new GameObject("Container").transform;

		// Start (-1,0) - (0,0) - End (1,0), path 0, linked both ways.
		var path = new GameObject("Path");
		var nodes = new List<PathNode>();
		// For i = 0, 1, 2 this gives nodes at x = -1, 0 and 1. Each node is linked to the one
		// before it before it is added to the list, so nodes[i - 1] is always the previous node.
		for (int i = 0; i < 3; i++)
		{
			var node = Child<PathNode>(path.transform, "Node" + i);
			node.position = new Vector3(i - 1, 0, 0);
			node.pathIDs = new[] { 0 };
			node.type = i == 0 ? PathNode.NodeType.Start : i == 2 ? PathNode.NodeType.End : PathNode.NodeType.Normal;
			if (i > 0)
			{
				node.neighbors.Add(nodes[i - 1]);
				nodes[i - 1].neighbors.Add(node);
			}
			nodes.Add(node);
		}
		// Path is a singleton; BonusTests resets it before each test, since every load hands it a
		// new set of nodes.
		Path.GetInstance().SetNodes(nodes);
	}

	static void BuildHud(Level _level)
	{
		var hud = new GameObject("HUD");
		_level.bonuses = Child<BonusController>(hud.transform, "BonusController");
		_level.bomb = BonusButton<Bomb>(_level.bonuses, "Bomb");
		_level.shock = BonusButton<Bonuses.ElectricShock>(_level.bonuses, "ElectricShock");
		_level.adrenaline = BonusButton<Bonuses.Adrenaline>(_level.bonuses, "Adrenaline");
		_level.shop = BonusButton<Shop>(_level.bonuses, "Shop");
		// The controller's list holds all four bonuses in slot order: bomb, shock, adrenaline,
		// shop.
		_level.bonuses.bonuses = new Bonus[] { _level.bomb, _level.shock, _level.adrenaline, _level.shop };

		_level.shopWindow = Child<HUDShopWindow>(hud.transform, "HUDShopWindow");
		_level.shopWindow.content = Empty(_level.shopWindow.transform, "Content");
		// The shop window and the shop bonus point at each other, so each can reach the other.
		_level.shopWindow.shopBonus = _level.shop;
		_level.shop.shop = _level.shopWindow;
		ShopItem<HUD.Oxygen>(_level, "Oxygen");
		ShopItem<HUD.Health>(_level, "Health");
		ShopItem<HUD.Golem>(_level, "Golem");
		// AllBonuses acts on the three bonuses that charge, not on the shop.
		ShopItem<AllBonuses>(_level, "AllBonuses").bonuses = new Bonus[] { _level.bomb, _level.shock, _level.adrenaline };
		ShopItem<HUD.Adrenaline>(_level, "Adrenaline").adrenalineBonus = _level.adrenaline;
		_level.shopWindow.icons = new List<HUDShopIcon>(_level.items.Values).ToArray();

		_level.heroPanel = Child<HeroPanel>(hud.transform, "HeroPanel");
		_level.heroPanel.content = Empty(_level.heroPanel.transform, "Content");
		// The panel gets a tap item on its own object; the hero tests click it before tapping
		// where the hero should go.
		_level.heroPanel.uiItem = _level.heroPanel.gameObject.AddComponent<tk2dUIItem>();
		_level.heroPanel.levelText = Child<tk2dTextMesh>(_level.heroPanel.content.transform, "Level");
		_level.heroPanel.levelProgress = Child<UI.UIProgressbar>(_level.heroPanel.content.transform, "Progress");
		_level.heroPanel.levelProgress.content = Child<tk2dSprite>(_level.heroPanel.levelProgress, "Bar");

		var scoreboard = Child<Scoreboard>(hud.transform, "Scoreboard");
		// The scoreboard gets a collider on its own object.
		scoreboard.gameObject.AddComponent<BoxCollider>();
		scoreboard._lives = Child<tk2dTextMesh>(scoreboard, "Lives");
		scoreboard._oxygen = Child<tk2dTextMesh>(scoreboard, "Oxygen");
		scoreboard._wave = Child<tk2dTextMesh>(scoreboard, "Wave");
		_level.heroPanel.scoreboard = scoreboard;

		var unitPanel = Child<UIAboutUnitPanel>(hud.transform, "UIAboutUnitPanel");
		unitPanel.content = Empty(unitPanel.transform, "Content");
		unitPanel.unitName = Child<tk2dTextMesh>(unitPanel.content.transform, "Name");
		unitPanel.unitLives = Child<tk2dTextMesh>(unitPanel.content.transform, "Lives");
		unitPanel.unitAttack = Child<tk2dTextMesh>(unitPanel.content.transform, "Attack");
		unitPanel.unitSpeed = Child<tk2dTextMesh>(unitPanel.content.transform, "Speed");
		unitPanel.targetUnit = Child<TargetUnit>(unitPanel.content.transform, "TargetUnit");
		// The target unit points back at its panel.
		unitPanel.targetUnit.parentPanel = unitPanel;
		unitPanel.targetUnit.targetUnitButton = Child<tk2dUIItem>(unitPanel.targetUnit.transform, "TargetButton");
	}

	/// <summary>A place with its platform, controls and the buy and sell particles.</summary>
	static Buildings.PlaceController Place(Vector2 _at)
	{
		var go = new GameObject("Place");
		// The place stands at the given world point; the tests tap that same point to reach the
		// building on it.
		go.transform.position = new Vector3(_at.x, _at.y, 0);
		go.AddComponent<BoxCollider>();
		go.AddComponent<tk2dUIItem>();
		var controls = Child<Controls.Controller>(go.transform, "Controls");
		var platform = Child<Buildings.Platform>(go.transform, "Platform");
		platform.lockedPlatform = Empty(platform.transform, "Locked");
		platform.unlockedPlatform = Empty(platform.transform, "Unlocked");
		platform.controls = controls;
		var place = go.AddComponent<Buildings.PlaceController>();
		place.platform = platform;
		place.controls = controls;
		// This is a plain object, not a component.
		place.vitamineBonusRadius = new VitamineBonusRadius();
		place.buyBuildingParticleSystem = Particles(place, "Buy");
		place.sellBuildingParticleSystem = Particles(place, "Sell");
		return place;
	}

	/// <summary>
	/// The particle systems last 1 s, do not loop and do not play on wake, so they only play when
	/// the place starts them.
	/// </summary>
	static ParticleSystem Particles(Component _parent, string _name)
	{
		var particles = Child<ParticleSystem>(_parent, _name);
		particles.duration = 1f;
		particles.loop = false;
		particles.playOnAwake = false;
		return particles;
	}

	/// <summary>The enemy tips window, here without tips, so that no first sighting pauses a bonus.</summary>
	static void BuildEnemyTips()
	{
		var tips = new GameObject("EnemyTips").AddComponent<UI.EnemyTips>();
		tips.content = Empty(tips.transform, "Content");
		tips.title = Child<tk2dTextMesh>(tips.content.transform, "Title");
		tips.description = Child<tk2dTextMesh>(tips.content.transform, "Description");
		tips.okButton = Child<tk2dUIItem>(tips.content.transform, "OKButton");
		tips.tips = new Tips.TipContentBase[0];
	}

	/// <summary>The game assistant that HelpController loads.</summary>
	static void BuildGameAssistant()
	{
		var assistant = new GameObject("GameAssistant").AddComponent<UI.GameAssistant>();
		assistant.content = Empty(assistant.transform, "Content");
		assistant.anchor = Child<tk2dCameraAnchor>(assistant, "Anchor");
		assistant.bubble = Child<UI.Help.GameAssistantBubble>(assistant.content.transform, "Bubble");
		assistant.bubble.text = Child<tk2dTextMesh>(assistant.bubble, "Text");
	}

	/// <summary>A bonus slot: the button (collider and item) with its container, sprites, icon and percents.</summary>
	static T BonusButton<T>(Component _parent, string _name) where T : Bonus
	{
		// The collider and the tap item sit on the same object as the bonus, so taps on the slot
		// reach its tk2dUIItem.
		var go = new GameObject(_name);
		go.transform.parent = _parent.transform;
		go.AddComponent<BoxCollider>();
		var bonus = go.AddComponent<T>();
		bonus.uiItem = go.AddComponent<tk2dUIItem>();
		bonus.container = Empty(go.transform, "Container");
		bonus.activeSprite = Child<tk2dSprite>(bonus.container.transform, "Active");
		bonus.inactiveSprite = Child<tk2dSprite>(bonus.container.transform, "Inactive");
		bonus.iconContainer = Empty(bonus.container.transform, "Icon").transform;
		bonus.percentsIndicator = Child<tk2dTextMesh>(bonus.container.transform, "Percents");
		return bonus;
	}

	static T ShopItem<T>(Level _level, string _name) where T : HUDShopIcon
	{
		var go = new GameObject(_name);
		go.transform.parent = _level.shopWindow.content.transform;
		go.AddComponent<BoxCollider>();
		go.AddComponent<tk2dUIItem>();
		var item = go.AddComponent<T>();
		item.boughtCountText = Child<tk2dTextMesh>(go.transform, "Count");
		// Storing under the name means a second item with the same name would replace the first.
		_level.items[_name] = item;
		return item;
	}

	static GameObject Empty(Component _parent, string _name)
	{
		var go = new GameObject(_name);
		go.transform.parent = _parent.transform;
		return go;
	}

	static GameObject Prefab(string _path)
	{
		// The object is named after the last path segment: "Other/Bomb" gives "Bomb". A path with
		// no '/' keeps its whole name, because LastIndexOf returns -1 and the substring then
		// starts at 0.
		var go = new GameObject(_path.Substring(_path.LastIndexOf('/') + 1));
		Engine.RegisterResource(_path, go);
		return go;
	}

	static void RegisterPrefabs()
	{
		// There is one icon prefab per bonus slot, each a BonusIcon with a mask child.
		foreach (string icon in new[] { "Bomb", "ElectricShock", "Adrenaline", "Shop" })
		{
			var go = Prefab("UI/" + icon);
			var mask = Child<tk2dUIMask>(go.transform, "Mask");
			go.AddComponent<BonusIcon>().mask = mask;
		}

		var bombObject = Prefab("Other/Bomb");
		var levels = new List<BombLevel>();
		// The bomb has three levels, each with its sprite and a non-looping 1 s explosion that
		// does not play on wake.
		for (int i = 0; i < 3; i++)
		{
			var level = Child<BombLevel>(bombObject.transform, "Level" + i);
			level.bombSprite = Child<tk2dSprite>(level, "Sprite");
			level.explosionParticles = Child<ParticleSystem>(level, "Explosion");
			level.explosionParticles.loop = false;
			level.explosionParticles.playOnAwake = false;
			level.explosionParticles.duration = 1f;
			levels.Add(level);
		}
		var bomb = bombObject.AddComponent<BombExplosion>();
		bomb.levels = levels.ToArray();
		bomb.invalidPositionSprite = Child<tk2dSprite>(bomb, "Invalid");

		var injectionObject = Prefab("Other/AdrenalineInjection");
		var injectionBody = Empty(injectionObject.transform, "Injection");
		var piston = Child<tk2dSprite>(injectionBody.transform, "Piston");
		var radius = Child<tk2dSprite>(injectionObject.transform, "Radius");
		var invalid = Child<tk2dSprite>(injectionObject.transform, "Invalid");
		var injection = injectionObject.AddComponent<AdrenalineInjection>();
		injection.injection = injectionBody;
		injection.piston = piston.transform;
		injection.radius = radius;
		injection.invalidPositionSprite = invalid;

		var craterObject = Prefab("Decal/Crater");
		// The crater prefab gets two sprites.
		var craterSprites = new[] { Child<tk2dSprite>(craterObject.transform, "Crater0"), Child<tk2dSprite>(craterObject.transform, "Crater1") };
		craterObject.AddComponent<Crater>().sprites = craterSprites;

		BuildingPrefabs();
		UnitPrefab<Angina>("Units/Angina");
		UnitPrefab<NewUnits.Golem>("Units/Golem");
		UnitPrefab<BloodplateGeneral>("Units/BloodplateGeneral");
	}

	/// <summary>The info table, the control levels of a place and of a ShootingBuilding, and the ShootingBuilding.</summary>
	static void BuildingPrefabs()
	{
		var tableObject = Prefab("UI/InfoTable");
		var table = tableObject.AddComponent<InfoTables.InfoTable>();
		table.background = Child<tk2dSlicedSprite>(tableObject.transform, "Background");
		table.title = Child<tk2dTextMesh>(tableObject.transform, "Title");
		table.description = Child<tk2dTextMesh>(tableObject.transform, "Description");
		table.columnsContainer = Empty(tableObject.transform, "Columns").transform;

		// Each pair is a prefab name and a button count. For example, ("PL_0", 4) registers
		// "UI/PL_0" with the buttons Button0 to Button3.
		foreach (var level in new[] { ("PL_0", 4), ("SH_1", 2), ("SH_2", 3), ("SH_3", 3), ("LockedPlatform", 1) })
		{
			var control = Prefab("UI/" + level.Item1).AddComponent<Controls.Control>();
			control.buttons = new Controls.ControlButton[level.Item2];
			for (int i = 0; i < level.Item2; i++)
			{
				var button = Empty(control.transform, "Button" + i);
				button.AddComponent<tk2dUIItem>();
				var looks = button.AddComponent<UIUpDownInactiveHoverButton>();
				looks.upStateGO = Empty(button.transform, "Up");
				looks.inactiveStateGO = Empty(button.transform, "Inactive");
				var controlButton = button.AddComponent<Controls.ControlButton>();
				controlButton.iconContainer = Empty(button.transform, "Icon").transform;
				controlButton.priceText = Child<tk2dTextMesh>(button.transform, "Price");
				control.buttons[i] = controlButton;
			}
		}

		var buildingObject = Prefab("Buildings/ShootingBuilding");
		buildingObject.AddComponent<BoxCollider>();
		buildingObject.AddComponent<tk2dUIItem>();
		// The building gets ten level objects, Level0 to Level9.
		var levels = new GameObject[10];
		for (int i = 0; i < levels.Length; i++)
			levels[i] = Empty(buildingObject.transform, "Level" + i);
		var fireboltObject = Empty(buildingObject.transform, "Firebolt");
		var projectile = Empty(fireboltObject.transform, "Projectile");
		projectile.AddComponent<tk2dSprite>();
		projectile.AddComponent<tk2dSpriteAnimator>();
		var firebolt = fireboltObject.AddComponent<Buildings.Firebolt>();
		((Buildings.ProjectileBase)firebolt).projectile = projectile;
		var building = buildingObject.AddComponent<Buildings.ShootingBuilding>();
		building.levels = levels;
		building.firebolt = firebolt;
		building.flash = Child<Buildings.Flash>(buildingObject.transform, "Flash");
	}

	/// <summary>
	/// A unit prefab: one skin level (AI properties with an attack point, health bar) and the clips
	/// Idle, Running, Attack (its third frame raises "AttackEvent") and Death (played once); an
	/// enemy also gets its electric shock look, a hero its tap item.
	/// </summary>
	static T UnitPrefab<T>(string _path) where T : Unit
	{
		var go = Prefab(_path);
		// A unit has a single skin level, Level0.
		var container = Child<UnitSpriteAnimationController>(go.transform, "Level0");
		var skin = Child<UnitSkinLevel>(container, "Skin");
		skin.AIProperties = Child<UnitAIProperties>(skin, "AI");
		skin.AIProperties.attackPoint = Child<UnitAttackPoint>(skin.AIProperties, "AttackPoint");
		// The attack point sits 0.02 in front of the unit along x.
		skin.AIProperties.attackPoint.localPosition = new Vector3(0.02f, 0, 0);
		skin.healthIndicator = Child<HealthIndicator>(skin, "Health");
		skin.healthIndicator.greenSprite = Child<tk2dSprite>(skin.healthIndicator, "Green");
		skin.healthIndicator.redSprite = Child<tk2dSprite>(skin.healthIndicator, "Red");
		skin.healthIndicator.targetUnitSprite = Child<tk2dSprite>(skin.healthIndicator, "Target");
		container.skin = skin;
		// A clip's event frame is 0-based, so 2 is the third frame of Attack, and -1 matches no
		// frame. Death is the only clip that plays once.
		container.animations = new[]
		{
			Clip(container, "Idle", 4, tk2dSpriteAnimationClip.WrapMode.Loop, -1),
			Clip(container, "Running", 4, tk2dSpriteAnimationClip.WrapMode.Loop, -1),
			Clip(container, "Attack", 4, tk2dSpriteAnimationClip.WrapMode.Loop, 2),
			Clip(container, "Death", 3, tk2dSpriteAnimationClip.WrapMode.Once, -1),
		};

		tk2dUIItem item = null;
		// Only hero types get a tap item, with a 0.05 by 0.05 box collider.
		if (typeof(Hero).IsAssignableFrom(typeof(T)))
		{
			item = Child<tk2dUIItem>(go.transform, "UIItem");
			item.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.05f, 0.05f, 0.1f);
		}
		NewUnits.ElectricShock shock = null;
		// Only enemy types get the electric shock child with its firebolt sprite.
		if (typeof(EnemyUnit).IsAssignableFrom(typeof(T)))
		{
			shock = Child<NewUnits.ElectricShock>(go.transform, "ElectricShock");
			shock.firebolt = Empty(shock.transform, "Firebolt");
			Child<tk2dSprite>(shock.firebolt.transform, "Sprite");
		}
		// The unit component is added after its children exist, and the fields below are wired to
		// them afterwards.
		T unit = go.AddComponent<T>();
		unit.animations = new[] { container };
		if (unit is Hero hero) hero.uiItem = item;
		if (unit is EnemyUnit enemy) enemy.electricShock = shock;
		return unit;
	}

	/// <summary>A clip object: the SpriteAnimatorEvent named as the clip, its animator on a child.</summary>
	static SpriteAnimatorEvent Clip(Component _parent, string _name, int _frames, tk2dSpriteAnimationClip.WrapMode _wrap, int _eventFrame)
	{
		var clipEvent = Child<SpriteAnimatorEvent>(_parent, _name);
		var animator = Child<tk2dSpriteAnimator>(clipEvent, "Sprite");
		animator.gameObject.AddComponent<tk2dSprite>();
		var frames = new tk2dSpriteAnimationFrame[_frames];
		for (int i = 0; i < _frames; i++)
			frames[i] = new tk2dSpriteAnimationFrame { spriteId = i, triggerEvent = i == _eventFrame, eventInfo = i == _eventFrame ? "AttackEvent" : "" };
		// At 8 fps, a 4-frame clip lasts 0.5 s and Death's 3 frames last 0.375 s.
		animator.Library = new tk2dSpriteAnimation { clips = new[] { new tk2dSpriteAnimationClip { name = _name, fps = 8, frames = frames, wrapMode = _wrap } } };
		clipEvent.animation = animator;
		return clipEvent;
	}
}
