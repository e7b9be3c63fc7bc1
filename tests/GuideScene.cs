using System.Collections.Generic;
using NewUnits;
using WayPointPathNavigation;
using UI;
using UI.Help;
using UnityEngine;

namespace Tests;

/// <summary>
/// Builds the objects of the guidance and level-object scenes as those scenes hold them.
/// </summary>
static class GuideScene
{
	/// <summary>Scene "UIGameAssistant": the assistant window with its anchor, content and bubble text.</summary>
	public static void RegisterGameAssistant()
	{
		Engine.RegisterScene("UIGameAssistant", () =>
		{
			GameAssistant assistant = new GameObject("GameAssistant").AddComponent<GameAssistant>();
			assistant.content = Child(assistant, "Content");
			assistant.anchor = Child(assistant, "Anchor").AddComponent<tk2dCameraAnchor>();
			assistant.bubble = Child(assistant.content.transform, "Bubble").AddComponent<GameAssistantBubble>();
			assistant.bubble.text = Child(assistant.bubble, "Text").AddComponent<tk2dTextMesh>();
		});
	}

	/// <summary>
	/// A unit prefab registered as "Units/&lt;name&gt;" (no Awake: it is an asset), with the one skin level
	/// that Unit.SetLevel reads: AI properties and a health indicator with its bars.
	/// </summary>
	public static T UnitPrefab<T>(string name) where T : Unit
	{
		GameObject go = new GameObject(name);
		Engine.RegisterResource("Units/" + name, go);
		return WireUnit(go.AddComponent<T>());
	}

	/// <summary>Gives a unit its skin level, as the unit prefabs hold it.</summary>
	public static T WireUnit<T>(T unit) where T : Unit
	{
		UnitSpriteAnimationController skinLevel = Child(unit, "Level0").AddComponent<UnitSpriteAnimationController>();
		skinLevel.animations = new SpriteAnimatorEvent[0];
		skinLevel.skin = skinLevel.gameObject.AddComponent<UnitSkinLevel>();
		skinLevel.skin.AIProperties = skinLevel.gameObject.AddComponent<UnitAIProperties>();
		HealthIndicator health = Child(skinLevel, "Health").AddComponent<HealthIndicator>();
		health.greenSprite = Child(health, "Green").AddComponent<tk2dSprite>();
		health.redSprite = Child(health, "Red").AddComponent<tk2dSprite>();
		skinLevel.skin.healthIndicator = health;
		unit.animations = new[] { skinLevel };
		return unit;
	}

	/// <summary>
	/// Path nodes at the given points, each linked to the next, the first a Start and the last an End
	/// of path 0, handed to the Path as a level scene does. Returns the nodes.
	/// </summary>
	public static PathNode[] Path(params Vector2[] points)
	{
		PathNode[] nodes = new PathNode[points.Length];
		for (int i = 0; i < points.Length; i++)
			nodes[i] = i == 0 ? Node(points[i]) : Node(points[i], nodes[i - 1]);
		nodes[0].type = PathNode.NodeType.Start;
		nodes[points.Length - 1].type = PathNode.NodeType.End;
		Singleton<WayPointPathNavigation.Path>.GetInstance().SetNodes(new List<PathNode>(nodes));
		return nodes;
	}

	/// <summary>A node of path 0 at the point, linked both ways to the given nodes.</summary>
	public static PathNode Node(Vector2 at, params PathNode[] linked)
	{
		PathNode node = new GameObject("Node").AddComponent<PathNode>();
		node.transform.position = at;
		node.pathIDs = new[] { 0 };
		foreach (PathNode other in linked) { node.neighbors.Add(other); other.neighbors.Add(node); }
		return node;
	}

	/// <summary>The level's UnitsController, with the parent (at the spawn point) that its units go under.</summary>
	public static UnitsController LevelUnits(Vector2 spawnPoint)
	{
		UnitsController units = new GameObject("UnitsController").AddComponent<UnitsController>();
		units.unitsParent = new GameObject("Units");
		units.unitsParent.transform.position = spawnPoint;
		return units;
	}

	/// <summary>A wave launcher of path 0 with its wave indicator at the point (near the path start); returns the indicator.</summary>
	public static WaveIndicator WaveLauncher(Vector2 at)
	{
		WaveIndicator indicator = new GameObject("WaveIndicator").AddComponent<WaveIndicator>();
		indicator.transform.position = at;
		indicator.uiItem = indicator.gameObject.AddComponent<tk2dUIItem>();
		indicator.content = Child(indicator, "Content");
		indicator.additionIcon = Child(indicator, "AdditionIcon").AddComponent<WaveIndicatorIcon>();
		indicator.additionIcon.content = Child(indicator.additionIcon, "Content");
		indicator.additionIcon.icon = Child(indicator.additionIcon.content.transform, "Icon").AddComponent<tk2dSprite>();
		indicator.additionIcon.text = Child(indicator.additionIcon.content.transform, "Text").AddComponent<tk2dTextMesh>();
		Waves.WaveLauncher launcher = new GameObject("WaveLauncher").AddComponent<Waves.WaveLauncher>();
		launcher.waveIndicators = new[] { indicator };
		return indicator;
	}

	/// <summary>A sprite animation library holding one clip that plays its frames once.</summary>
	public static tk2dSpriteAnimation Clip(string name, int frames)
	{
		tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip { name = name, fps = 10f, wrapMode = tk2dSpriteAnimationClip.WrapMode.Once };
		clip.frames = new tk2dSpriteAnimationFrame[frames];
		for (int i = 0; i < frames; i++) clip.frames[i] = new tk2dSpriteAnimationFrame();
		return new tk2dSpriteAnimation { clips = new[] { clip } };
	}

	/// <summary>Scene "UIEnemyTips" (loaded with the HUD): the tip window with its texts, OK button and the enemy tip page.</summary>
	public static void RegisterEnemyTips()
	{
		Engine.RegisterScene("UIEnemyTips", () =>
		{
			EnemyTips tips = new GameObject("EnemyTips").AddComponent<EnemyTips>();
			tips.content = Child(tips, "Content");
			tips.title = Child(tips.content.transform, "Title").AddComponent<tk2dTextMesh>();
			tips.description = Child(tips.content.transform, "Description").AddComponent<tk2dTextMesh>();
			tips.okButton = Child(tips.content.transform, "OKButton").AddComponent<tk2dUIItem>();
			tips.baseTip = Child(tips.content.transform, "EnemyTip").AddComponent<Tips.EnemyTipContent>();
			tips.baseTip.iconContainer = Child(tips.baseTip, "Icons").transform;
			tips.baseTip.thumbnailSprite = Child(tips.baseTip, "Thumbnail").AddComponent<tk2dSprite>();
			tips.tips = new Tips.TipContentBase[] { tips.baseTip };
		});
	}

	/// <summary>Level 6's PathUnhide with its path overlay, dark overlay sprites and path animation.</summary>
	public static Levels.Level6.PathUnhide PathUnhide()
	{
		Levels.Level6.PathUnhide unhide = new GameObject("PathUnhide").AddComponent<Levels.Level6.PathUnhide>();
		unhide.pathOverlay = Child(unhide, "PathOverlay").AddComponent<tk2dSprite>();
		unhide.darkOvelay = Child(unhide, "DarkOverlay");
		Child(unhide.darkOvelay.transform, "Dark").AddComponent<tk2dSprite>();
		unhide.pathAnimation = Child(unhide, "PathAnimation").AddComponent<tk2dSpriteAnimator>();
		unhide.pathAnimation.Library = Clip("NewPath", 10);
		return unhide;
	}

	/// <summary>A new child object of the component's object.</summary>
	public static GameObject Child(Component parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}
}
