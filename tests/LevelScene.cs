using System.Collections.Generic;
using System.Linq;
using HUD;
using Levels;
using NewUnits;
using UI;
using UnityEngine;
using Waves;
using WayPointPathNavigation;

namespace Tests;

/// <summary>
/// A tiny level for the level tests: one wave of one Angina on a straight path of three nodes.
/// The level starts with 20 lives and 100 oxygen; the wave is due at 10 s.
/// </summary>
public class LevelConfig_Tiny : WaveConfig
{
	protected override void SetupLevel()
	{
		player.Set(20, 100);
		SetDiamonds(10, 11);
	}

	protected override void SetupWaves()
	{
		WaveData wave = new WaveData(0, 10);
		wave.SetTimeMove(0);
		wave.SetPathIndex(0);
		wave.SetWaveBlockDefenseOne(UnitTypes.Angina);
		AddNewWave(wave);
	}

	protected override void SetupHelp()
	{
	}
}

/// <summary>
/// The tiny level with two waves: two Angina 6 s apart at 10 s, and one more at 40 s.
/// </summary>
public class LevelConfig_TwoWaves : LevelConfig_Tiny
{
	protected override void SetupWaves()
	{
		WaveData first = new WaveData(0, 10);
		first.SetPathIndex(0);
		first.SetTimeMove(0);
		first.SetWaveBlockDefenseOne(UnitTypes.Angina);
		first.SetTimeMove(6);
		first.SetWaveBlockDefenseOne(UnitTypes.Angina);
		AddNewWave(first);

		WaveData second = new WaveData(0, 40);
		second.SetPathIndex(0);
		second.SetWaveBlockDefenseOne(UnitTypes.Angina);
		AddNewWave(second);
	}
}

/// <summary>
/// Builds the scenes a level needs (loading curtain, the level, HUD, summary, pause menu) as the
/// scenes hold them, and registers them and the unit and wave-thumb prefabs with the engine.
/// </summary>
public static class LevelScene
{
	public const string Name = "Level_Test";

	/// <summary>The path runs from (0,0) to (0.4,0); the wave indicator sits beside its start.</summary>
	public static readonly Vector3[] PathPoints = { new Vector3(0, 0, 0), new Vector3(0.2f, 0, 0), new Vector3(0.4f, 0, 0) };

	public static WaveIndicator Indicator { get { return Object.FindObjectOfType(typeof(WaveIndicator)) as WaveIndicator; } }

	/// <summary>Loads the level as the level select does behind its gate, and presses PLAY.</summary>
	public static void LoadAndPlay()
	{
		LevelLoader.GetInstance().LoadLevelWithHUD(Name);
		Engine.RunSeconds(6f);
		LoadingController.GetInstance().playButton.playButton.SimulateClick();
	}

	/// <summary>Every scene and the unit prefab, for the level named Name.</summary>
	public static void RegisterAll()
	{
		GameTest.RegisterLoadingScene();
		RegisterLevel(Name);
		Engine.RegisterScene(HUDController.sceneName, BuildHud);
		Engine.RegisterScene("UILevelSummary", BuildSummary);
		Engine.RegisterScene("UIGamePaused", BuildPaused);
		GuideScene.RegisterEnemyTips();
		RegisterUnit("Angina");
		Engine.RegisterResource("UI/InjectionWaveThumb", new GameObject("InjectionWaveThumb"));
	}

	static GameObject Go(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	/// <summary>The level's scene under another name, such as a difficulty's "_Medium" scene.</summary>
	public static void RegisterLevel(string name)
	{
		Engine.RegisterScene(name, BuildLevel);
	}

	static void BuildLevel()
	{
		Add<LevelConfig_Tiny>("WaveConfig");
		Add<LevelController>("LevelController");
		Add<Camera>("LevelCamera").gameObject.AddComponent<LevelCamera>();

		UnitsController units = Add<UnitsController>("UnitsController");
		units.unitsParent = Go("Units", units.gameObject);

		List<PathNode> nodes = new List<PathNode>();
		for (int i = 0; i < PathPoints.Length; i++)
		{
			PathNode node = Add<PathNode>("Node" + i);
			node.transform.position = PathPoints[i];
			node.pathIDs = new[] { 0 };
			node.type = i == 0 ? PathNode.NodeType.Start : i == PathPoints.Length - 1 ? PathNode.NodeType.End : PathNode.NodeType.Normal;
			if (i > 0)
			{
				node.neighbors.Add(nodes[i - 1]);
				nodes[i - 1].neighbors.Add(node);
			}
			nodes.Add(node);
		}
		Singleton<Path>.GetInstance().SetNodes(nodes);

		WaveIndicator indicator = Add<WaveIndicator>("WaveIndicator");
		indicator.transform.position = new Vector3(-0.1f, 0, 0);
		indicator.uiItem = indicator.gameObject.AddComponent<tk2dUIItem>();
		indicator.content = Go("Content", indicator.gameObject);
		WaveIndicatorIcon icon = Add<WaveIndicatorIcon>("AdditionIcon", indicator.gameObject);
		icon.content = Go("Content", icon.gameObject);
		icon.content.AddComponent<Animation>();
		icon.icon = Add<tk2dSprite>("Icon", icon.content);
		icon.text = Add<tk2dTextMesh>("Text", icon.content);
		indicator.additionIcon = icon;

		WaveLauncher launcher = Add<WaveLauncher>("WaveLauncher");
		launcher.pathID = 0;
		launcher.pathVisibility = PathVisibility.Visible;
		launcher.waveIndicators = new[] { indicator };
	}

	static void BuildHud()
	{
		HUDController hud = Add<HUDController>("HUD");
		hud.camera = Add<tk2dUICamera>("UICamera", hud.gameObject);
		hud.controlsCamera = Add<Camera>("ControlsCamera", hud.gameObject);
		hud.HUDCamera = Add<Camera>("HUDCamera", hud.gameObject);
		hud.buttons = new[] { Add<tk2dUIItem>("Menu", hud.gameObject) };

		SpeedMultiplier speed = Go("SpeedMultiplier", hud.gameObject).AddComponent<SpeedMultiplier>();
		speed.container = speed.gameObject;
		speed.speedText = Add<tk2dTextMesh>("Text", speed.gameObject);
		Add<tk2dUIItem>("Button", speed.gameObject);

		Injection injection = Go("Injection", hud.gameObject).AddComponent<Injection>();
		injection.fluidSprite = Add<tk2dSlicedSprite>("Fluid", injection.gameObject);
		injection.thumbContainer = Go("Thumbs", injection.gameObject).transform;
	}

	static void BuildSummary()
	{
		LevelSummary summary = Add<LevelSummary>("LevelSummary");
		summary.content = Go("Content", summary.gameObject);
		summary.background = Add<tk2dSprite>("Background", summary.gameObject);
		summary.title = Add<tk2dTextMesh>("Title", summary.content);
		summary.numDiamonds = Add<tk2dTextMesh>("Diamonds", summary.content);
		summary.reloadButton = Add<tk2dUIItem>("Reload", summary.content);
		summary.playButton = Add<tk2dUIItem>("Play", summary.content);
		summary.menuButton = Add<tk2dUIItem>("Menu", summary.content);
		summary.supportButton = Add<tk2dUIItem>("Support", summary.content);
		summary.pills = Pills("Pills", summary.content);
		summary.pillsMediumHard = Pills("PillsMediumHard", summary.content);
	}

	static PillsAnimated Pills(string name, GameObject parent)
	{
		PillsAnimated pills = Add<PillsAnimated>(name, parent);
		for (int i = 0; i < 3; i++)
		{
			UI.Pill pill = Add<UI.Pill>("Pill" + i, pills.gameObject);
			pill.gameObject.AddComponent<Animation>();
			pill.activeGO = Go("Active", pill.gameObject);
			pill.inactiveGO = Go("Inactive", pill.gameObject);
			pills.pills.Add(pill);
		}
		return pills;
	}

	static void BuildPaused()
	{
		GamePaused paused = Add<GamePaused>("GamePaused");
		paused.content = Go("Content", paused.gameObject);
		paused.title = Add<tk2dTextMesh>("Title", paused.content);
		paused.buttons = new[] { "Resume", "Restart", "Menu" }.Select(n => Add<tk2dUIItem>(n, paused.content)).ToArray();
	}

	/// <summary>The prefab "Units/name": the unit with one skin level (AI radii and a health bar).</summary>
	public static void RegisterUnit(string name)
	{
		GameObject prefab = new GameObject(name);
		Engine.RegisterResource("Units/" + name, prefab);

		UnitSpriteAnimationController animations = Add<UnitSpriteAnimationController>("Level0", prefab);
		animations.animations = new SpriteAnimatorEvent[0];
		animations.skin = Add<UnitSkinLevel>("Skin", animations.gameObject);
		animations.skin.AIProperties = animations.skin.gameObject.AddComponent<UnitAIProperties>();
		HealthIndicator health = Add<HealthIndicator>("Health", animations.skin.gameObject);
		health.greenSprite = Add<tk2dSprite>("Green", health.gameObject);
		health.redSprite = Add<tk2dSprite>("Red", health.gameObject);
		animations.skin.healthIndicator = health;

		System.Type type = typeof(Unit).Assembly.GetType("NewUnits." + name);
		Unit unit = (Unit)prefab.AddComponent(type);
		unit.animations = new[] { animations };
	}
}
