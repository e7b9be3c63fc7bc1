/*
 * Checks level-specific scene objects through the game loop. Each test registers a builder for one
 * level's scene with Engine, loads that level and advances time with Run or RunUntil. It then
 * asserts on what the objects left visible: animation playback, active sprites, unit lives and
 * speed, and the pause flag. The static helpers Animator, Bridge and Gate build reusable pieces
 * inside those builders, and every test ends with AssertNoException.
 */
using System.Collections.Generic;
using Levels;
using Levels.Level12;
using Levels.Level2;
using Levels.Level5;
using Levels.Level6;
using Levels.Level9;
using NewUnits;
using UI;
using Waves;
using WayPointPathNavigation;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

public class LevelObjectTests : GameTest
{
	public LevelObjectTests()
	{
		// xUnit creates a new instance for each test, so this reset runs before every test; the
		// bridge test fills Path through SetNodes.
		ResetSingleton<Path>();
	}

	[Fact]
	public void TheTrainOfLevel2PassesAfterTwoSecondsAndAgainLater()
	{
		// The scene builder assigns this, so it stays null until LoadLevel runs the builder.
		Animation animation = null;
		Engine.RegisterScene(LevelNames.level2, () =>
		{
			Train train = new GameObject("Train").AddComponent<Train>();
			animation = train.animation = train.gameObject.AddComponent<Animation>();
			// With automatic play off, any playback seen later must come from Train starting the
			// clip; the 60 s length keeps a started clip playing through each check.
			animation.playAutomatically = false;
			animation.clip = new AnimationClip { name = "TrainPass", length = 60f };
		});
		Application.LoadLevel(LevelNames.level2);

		// The two checks bracket the first pass: not playing at 1.8 s, playing by 2.2 s.
		Run(1.8f);
		Assert.False(animation.isPlaying);
		Run(0.4f);
		Assert.True(animation.isPlaying);
		// Stopping the clip means the next check can only pass if the train starts it again; that
		// happens by 52.3 s in total (1.8 + 0.4 + 50.1).
		animation.Stop();
		Run(50.1f);
		Assert.True(animation.isPlaying);
		AssertNoException();
	}

	[Fact]
	public void AWorkerWithAnEmptyAnimationSlotStillPlaysItsOthersAndLoadsItsSound()
	{
		tk2dSpriteAnimator[] animations = null;
		Engine.RegisterScene("Level_Workers", () =>
		{
			GameObject go = new GameObject("Worker");
			go.SetActive(false);	// wired before Awake, as the scene holds it
			// The middle slot is left null, so the worker must skip an empty entry and still
			// handle both real animators.
			animations = new[] { Animator("Idle", go), null, Animator("Working", go) };
			go.AddComponent<Units.WorkerWithDrill>().animations = animations;
			go.SetActive(true);
		});
		Application.LoadLevel("Level_Workers");
		Run(5f);

		// The children are created active, so Assert.Single passes only if the worker deactivated
		// every non-null animator but one, and that one must be playing.
		tk2dSpriteAnimator shown = Assert.Single(animations, animator => animator != null && animator.gameObject.activeSelf);
		Assert.True(shown.Playing);
		Assert.Contains(SoundEffects.SoundManager.GetInstance().GetComponents<AudioSource>(), source => source.clip.name == "SND_Drill_Ambient");
		AssertNoException();
	}

	/// <summary>An animator on a child, its default clip a looping one of two frames.</summary>
	static tk2dSpriteAnimator Animator(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		tk2dSpriteAnimator animator = go.AddComponent<tk2dSpriteAnimator>();
		// Two frames at 4 fps make a 0.5 s cycle.
		animator.Library = new tk2dSpriteAnimation { clips = new[] { new tk2dSpriteAnimationClip { name = name, fps = 4, frames = new[] { new tk2dSpriteAnimationFrame(), new tk2dSpriteAnimationFrame() } } } };
		return animator;
	}

	[Fact]
	public void ThePathOfLevel6UnhidesWhilePausedAndPlayResumesWhenItsAnimationEnds()
	{
		PathUnhide unhide = null;
		Engine.RegisterScene(LevelNames.level6, () =>
		{
			unhide = GuideScene.PathUnhide();
		});
		Application.LoadLevel(LevelNames.level6);
		Run(0.1f);
		Assert.False(unhide.pathAnimation.gameObject.activeSelf);

		// UnhidePath pauses the game at once; 2.6 s later the path animation is playing and the
		// overlay alpha is 1, while the game is still paused.
		unhide.UnhidePath();
		Assert.True(GameController.gamePaused);
		Run(2.6f);
		Assert.True(unhide.pathAnimation.Playing);
		Assert.Equal(1f, unhide.pathOverlay.color.a, 3);
		Assert.True(GameController.gamePaused);

		// At 4.6 s in total the animation has ended, which unpauses the game and hides both
		// overlays.
		Run(2f);
		Assert.False(GameController.gamePaused);
		Assert.False(unhide.darkOvelay.activeSelf);
		Assert.False(unhide.pathOverlay.gameObject.activeSelf);
		AssertNoException();
	}

	[Fact]
	public void TheRockyBossOfLevel5LaunchesTheRockAndBreaksTheBarrierWhenItReachesIt()
	{
		GuideScene.UnitPrefab<RockyBoss>("RockyBoss");
		GuideScene.RegisterEnemyTips();
		GuideScene.RegisterGameAssistant();
		BossController boss = null;
		Engine.RegisterScene(LevelNames.level5, () =>
		{
			new GameObject("Level").AddComponent<LevelConfig_5_Kidney>();
			GuideScene.LevelUnits(Vector2.zero);
			boss = new GameObject("BossController").AddComponent<BossController>();
			boss.rockAnimation = boss.gameObject.AddComponent<Animation>();
			boss.rockAnimation.playAutomatically = false;
			boss.rockAnimation.clip = new AnimationClip { name = "Rock", length = 2f };
			boss.barrier = GuideScene.Child(boss, "Barrier").AddComponent<BossBarrier>();
			boss.barrier.barrierUndamaged = GuideScene.Child(boss.barrier, "Undamaged").AddComponent<tk2dSprite>();
			boss.barrier.barrierDamaged = GuideScene.Child(boss.barrier, "Damaged").AddComponent<tk2dSprite>();
			boss.barrier.barrierCenter = GuideScene.Child(boss.barrier, "Center").transform;
			// The barrier center sits at x = 0.4, the third node of the path below, so the boss
			// meets it partway along.
			boss.barrier.barrierCenter.position = new Vector3(0.4f, 0f, 0f);
			PathNode[] nodes = GuideScene.Path(Vector2.zero, new Vector2(0.1f, 0f), new Vector2(0.4f, 0f), new Vector2(0.6f, 0f));
			// Every node is on path id 2, the same value passed last to UnitData at spawn.
			foreach (PathNode node in nodes) node.pathIDs = new[] { 2 };
			nodes[1].priority = 0;
			nodes[2].priority = 1;
		});
		Application.LoadLevel(LevelNames.level5);
		EnemyTips.LoadScene();
		Run(0.1f);

		UnitsController.GetInstance().SpawnEnemyUnit(new UnitData(UnitTypes.RockyBoss, 0, 0, 2));
		Run(0.1f);
		Assert.True(boss.rockAnimation.isPlaying);
		Assert.True(boss.barrier.barrierUndamaged.gameObject.activeSelf);

		// Within 8 s the boss reaches the barrier, and the undamaged sprite gives way to the
		// damaged one.
		Run(8f);
		Assert.False(boss.barrier.barrierUndamaged.gameObject.activeSelf);
		Assert.True(boss.barrier.barrierDamaged.gameObject.activeSelf);
		AssertNoException();
	}

	[Fact]
	public void TheTurnstilesOfLevel9HealAndSpeedTheEnemiesThatPassThem()
	{
		GuideScene.UnitPrefab<Angina>("Angina");
		GuideScene.RegisterEnemyTips();
		Engine.RegisterScene(LevelNames.level9, () =>
		{
			// The path runs along y = 0 from x = -1.2 to 1.2; the healing gate is centred at x =
			// -0.9 and the speeding gate at x = 0.2, so the unit crosses both in turn.
			GuideScene.LevelUnits(new Vector2(-1.2f, 0f));
			GuideScene.Path(new Vector2(-1.2f, 0f), new Vector2(1.2f, 0f));
			Gate<HealingTurnstile>(new Vector2(-0.6f, 0f), new Vector2(-0.9f, 0f));
			Gate<SpeedingTurnstile>(new Vector2(0.5f, 0f), new Vector2(0.2f, 0f));
		});
		Application.LoadLevel(LevelNames.level9);
		EnemyTips.LoadScene();
		Run(0.1f);

		UnitsController.GetInstance().SpawnEnemyUnit(new UnitData(UnitTypes.Angina, 0, 0, 0));
		EnemyUnit angina = UnitsController.GetInstance().enemyUnits[0];
		// Lives start at 30% of initLives so healing can show; past the healing gate they should
		// be 90%, with speed unchanged.
		angina.lives = angina.initLives * 0.3f;
		RunUntil(() => angina.position.x > -0.7f, 20f);
		Assert.Equal(angina.initLives * 0.9f, angina.lives, 3);
		Assert.Equal(angina.initSpeed, angina.speed);

		// Past the speeding gate the speed is more than double, and the unit's turnstile reference
		// is cleared within 10.5 s.
		RunUntil(() => angina.position.x > 0.3f, 20f);
		Assert.True(angina.speed > 2 * angina.initSpeed);
		Assert.NotNull(angina.speedingTurnstile);
		Run(10.5f);
		Assert.Null(angina.speedingTurnstile);
		AssertNoException();
	}

	[Fact]
	public void TheBridgeOfLevel12FallsKillingTheEnemiesOnItAndTheOthersGoAround()
	{
		GuideScene.UnitPrefab<Angina>("Angina");
		GuideScene.RegisterEnemyTips();
		Bridge bridge = null;
		Engine.RegisterScene(LevelNames.level12, () =>
		{
			GuideScene.LevelUnits(new Vector2(-1f, 0f));
			// Two routes join start to end: one through onBridge, the other through the detour
			// raised to y = 0.7.
			PathNode start = GuideScene.Node(new Vector2(-1f, 0f));
			PathNode onBridge = GuideScene.Node(new Vector2(-0.1f, 0f), start);
			PathNode end = GuideScene.Node(new Vector2(1f, 0f), onBridge);
			PathNode detour = GuideScene.Node(new Vector2(0f, 0.7f), start, end);
			start.type = PathNode.NodeType.Start;
			end.type = PathNode.NodeType.End;
			Path.GetInstance().SetNodes(new List<PathNode> { start, onBridge, end, detour });
			// A building place by the path start: its collider is not the bridge's.
			GameObject place = new GameObject("Place");
			place.transform.position = new Vector3(-0.8f, 0f, 0f);
			place.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 100f);

			bridge = Bridge(onBridge);
		});
		Application.LoadLevel(LevelNames.level12);
		EnemyTips.LoadScene();
		Run(0.1f);

		UnitsController units = UnitsController.GetInstance();
		units.SpawnEnemyUnit(new UnitData(UnitTypes.Angina, 0, 0, 0));
		EnemyUnit onIt = units.enemyUnits.Find(unit => unit is Angina);
		// The first Angina waits until it is past x = -0.15, next to the bridge node at -0.1; the
		// second one starts back at x = -1.
		RunUntil(() => onIt.position.x > -0.15f, 20f);
		units.SpawnEnemyUnit(new UnitData(UnitTypes.Angina, 0, 0, 0));
		EnemyUnit behind = units.enemyUnits.FindLast(unit => unit is Angina);
		Run(0.5f);

		// Using up all the bridge's lives drops it: the unit on it dies, the one behind survives,
		// and the bridge is not listed as an enemy unit.
		bridge.Hit(bridge.lives);
		Run(0.1f);
		Assert.True(bridge.damagedSprite.gameObject.activeSelf);
		Assert.False(bridge.undamagedSprite.gameObject.activeSelf);
		Assert.Equal(UnitState.Dead, onIt.state);
		Assert.NotEqual(UnitState.Dead, behind.state);
		Assert.DoesNotContain(bridge, units.enemyUnits);
		RunUntil(() => bridge.destroyed, 2f);

		// With the bridge route gone, the survivor must reach x = -0.1 by the detour, so it is
		// above y = 0.2 there.
		RunUntil(() => behind.position.x > -0.1f, 20f);
		Assert.True(behind.position.y > 0.2f);
		AssertNoException();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheBridgeOfLevel12CanBeTargetedOnlyOnceTheFirstWaveIsLaunched(bool pathDirections)
	{
		GuideScene.UnitPrefab<Angina>("Angina");
		GuideScene.RegisterGameAssistant();
		Engine.RegisterResource("Other/PathDirection", new GameObject("PathDirection"));
		Bridge bridge = null;
		WaveIndicator indicator = null;
		Engine.RegisterScene(LevelNames.level12, () =>
		{
			new GameObject("Level").AddComponent<LevelConfig_12_LeftLung>();
			GuideScene.LevelUnits(new Vector2(-1f, 0f));
			PathNode[] nodes = GuideScene.Path(new Vector2(-1f, 0f), new Vector2(0f, 0f), new Vector2(1f, 0f));
			if (pathDirections) new GameObject("PathDirections").AddComponent<PathDirectionsController>();
			indicator = GuideScene.WaveLauncher(new Vector2(-1.1f, 0f));
			bridge = Bridge(nodes[1]);
		});
		Application.LoadLevel(LevelNames.level12);
		// Before launch the bridge is Invisible; clicking the indicator, placed just before the
		// path start at x = -1, launches the wave.
		Run(0.5f);
		Assert.Equal(Visibility.Invisible, bridge.visibility);

		indicator.uiItem.SimulateClick();
		Run(0.1f);
		Assert.Equal(Visibility.VisibleAll, bridge.visibility);
		AssertNoException();
	}

	/// <summary>Level 12's bridge over the node, with its sprites, fall animation and collider.</summary>
	static Bridge Bridge(PathNode onBridge)
	{
		Bridge bridge = GuideScene.WireUnit(new GameObject("Bridge").AddComponent<Bridge>());
		bridge.undamagedSprite = GuideScene.Child(bridge, "Undamaged").AddComponent<tk2dSprite>();
		bridge.damagedSprite = GuideScene.Child(bridge, "Damaged").AddComponent<tk2dSprite>();
		bridge.destroyAnimation = GuideScene.Child(bridge, "Destroy").AddComponent<tk2dSpriteAnimator>();
		bridge.destroyAnimation.Library = GuideScene.Clip("BridgeFalls", 10);
		bridge.affectedNodes = new[] { onBridge };
		bridge.meshCollider = bridge.gameObject.AddComponent<MeshCollider>();
		// The mesh bounds are 0.4 by 0.2 around the bridge's origin, 100 deep like the building
		// place's box.
		bridge.meshCollider.sharedMesh = new Mesh { bounds = new Bounds(Vector3.zero, new Vector3(0.4f, 0.2f, 100f)) };
		return bridge;
	}

	/// <summary>A turnstile building of level 9 at the point, with its one gate across the path at the gate point.</summary>
	static T Gate<T>(Vector2 at, Vector2 gateAt) where T : Turnstile
	{
		TurnstileController controller = new GameObject("TurnstileController").AddComponent<TurnstileController>();
		controller.transform.position = at;
		controller.SetRangeRadius(new Vector2(0.3f, 0.3f));
		T gate = GuideScene.Child(controller, typeof(T).Name).AddComponent<T>();
		// The gate's center is given separately, so it can cross the path away from the
		// controller's own position.
		gate.center = gateAt;
		gate.extents = new Vector3(0.2f, 0.4f, 0f);
		controller.turnstiles = new Turnstile[] { gate };
		return gate;
	}

	/// <summary>Runs frames until the condition holds, failing after the given seconds.</summary>
	static void RunUntil(System.Func<bool> condition, float seconds)
	{
		// The condition is checked before each frame, so one that already holds runs no frames; t
		// grows by 1/60 s per frame, so a 2 s limit allows about 120 frames.
		for (float t = 0; !condition(); t += 1f / 60f)
		{
			Assert.True(t < seconds, "timed out");
			Engine.RunFrame();
		}
	}
}
