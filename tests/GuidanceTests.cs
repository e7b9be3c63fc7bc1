/*
 * Tests of the game's guidance: the help assistant's steps and the enemy tip window. Each test
 * registers scene builders from GuideScene, loads a level or adds help steps by hand, advances
 * game time with Run, then checks the window's status, its bubble text and
 * GameController.gamePaused. Expected texts are looked up through the same localization the game
 * uses, so the tests do not depend on the wording. GameTest resets the engine, player prefs and
 * singletons before each test.
 */
using Levels;
using Levels.Level6;
using NewUnits;
using UI;
using UI.Help;
using UnityEngine;
using Waves;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

public class GuidanceTests : GameTest
{
	public GuidanceTests()
	{
		// The path singleton is also cleared, so path nodes from one test never leak into the
		// next.
		ResetSingleton<WayPointPathNavigation.Path>();
	}

	[Fact]
	public void LevelHelpShowsTheAssistantWithTheWelcomeStepWhenHelpStarts()
	{
		// Creating the localization before the level loads lets the Text helper and the game read
		// from the same instance.
		BELRIVEXLocalization.GetInstance();
		GuideScene.RegisterGameAssistant();
		Engine.RegisterScene(LevelNames.level1, () => new GameObject("Level").AddComponent<LevelConfig_1_Mouth>());
		Application.LoadLevel(LevelNames.level1);
		// One second is enough for the level to load, help to start, and the welcome step to open
		// and pause the game.
		Run(1f);

		GameAssistant assistant = GameAssistant.Instance;
		Assert.Equal(UIAnimatedWindowStatus.Shown, assistant.status);
		Assert.Equal(Text("HP_Mentor_Level1_Welcome"), assistant.bubble.text.text);
		Assert.True(GameController.gamePaused);
		AssertNoException();
	}

	[Fact]
	public void WithTheLoadingScreenUpHelpWaitsForItsPlayButton()
	{
		GameTest.RegisterLoadingScene();
		GuideScene.RegisterGameAssistant();
		Engine.RegisterScene(LevelNames.level1, () => new GameObject("Level").AddComponent<LevelConfig_1_Mouth>());
		// Boot builds the first scene's object, and Run(0.1f) lets it start before the loading
		// screen is fetched.
		Boot();
		Run(0.1f);
		LoadingController loading = LoadingController.GetInstance();
		loading.Show();
		Run(1f);
		Application.LoadLevel(LevelNames.level1);
		Run(2f);
		// While the loading screen is up, the welcome step waits and the assistant stays hidden.
		Assert.Equal(UIAnimatedWindowStatus.Hidden, GameAssistant.Instance.status);

		loading.ShowPlayButton();	// as the level's HUD does once loaded
		loading.playButton.playButton.SimulateClick();
		Run(1f);
		Assert.Equal(UIAnimatedWindowStatus.Shown, GameAssistant.Instance.status);
		Assert.Equal(Text("HP_Mentor_Level1_Welcome"), GameAssistant.Instance.bubble.text.text);
		AssertNoException();
	}

	[Fact]
	public void TappingTheAssistantPassesItsStepAndAHiddenAssistantLeavesTheArrowOfTheNextStep()
	{
		BELRIVEXLocalization.GetInstance();
		GuideScene.RegisterGameAssistant();
		// Assigned inside the scene builder, so it stays null until LoadLevel runs that builder.
		InteractiveArrow placeArrow = null;
		Engine.RegisterScene(LevelNames.level1, () =>
		{
			new GameObject("Level").AddComponent<LevelConfig_1_Mouth>();
			placeArrow = new GameObject("PlaceArrow").AddComponent<InteractiveArrow>();
			placeArrow.identifier = "HP_ClickPlaceArrow";
			placeArrow.container = GuideScene.Child(placeArrow, "Container");
		});
		Application.LoadLevel(LevelNames.level1);
		Run(1f);
		// The arrow's step comes after the welcome and build steps, so its container is still
		// inactive.
		Assert.False(placeArrow.container.activeSelf);

		Tap();
		Run(0.5f);
		GameAssistant assistant = GameAssistant.Instance;
		Assert.Equal(Text("HP_Mentor_Level1_BuildBuildings"), assistant.bubble.text.text);
		Assert.True(GameController.gamePaused);

		// The second tap passes the build step. The assistant then hides, the game resumes, and
		// the place arrow, as the next step, becomes active.
		Tap();
		Run(1f);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, assistant.status);
		Assert.False(GameController.gamePaused);
		Assert.True(placeArrow.container.activeSelf);
		AssertNoException();
	}

	[Fact]
	public void TheLaunchOfTheLevel6WaveWithTheNewPathSkipsAheadToItsStepWhosePassingUnhidesThePath()
	{
		BELRIVEXLocalization.GetInstance();
		GuideScene.RegisterGameAssistant();
		PathUnhide unhide = null;
		Engine.RegisterScene(LevelNames.level6, () =>
		{
			new GameObject("Level").AddComponent<LevelConfig_6_SmallIntestine>();
			unhide = GuideScene.PathUnhide();
		});
		Application.LoadLevel(LevelNames.level6);
		Run(1f);
		GameAssistant assistant = GameAssistant.Instance;
		Assert.Equal(Text("HP_Mentor_Level6_Welcome"), assistant.bubble.text.text);

		// A launch of the wave just before launchingWaveID leaves the welcome step up. Only the
		// exact ID jumps ahead to the new-path step.
		HelpController.Instance.OnWaveLaunchStarted(PathUnhide.launchingWaveID - 1);
		Run(0.5f);
		Assert.Equal(Text("HP_Mentor_Level6_Welcome"), assistant.bubble.text.text);
		HelpController.Instance.OnWaveLaunchStarted(PathUnhide.launchingWaveID);
		Run(0.5f);
		Assert.Equal(Text("HP_Mentor_Level4_CreatedNewPath"), assistant.bubble.text.text);
		Assert.False(unhide.pathShown);

		Tap();
		Run(1f);
		Assert.True(unhide.pathShown);
		// Passing the step shows the path, and the game is still paused afterwards.
		Assert.True(GameController.gamePaused);
		AssertNoException();
	}

	[Fact]
	public void AStepWhoseConditionFailsIsDismissedAndItsEventGoesToTheNextStep()
	{
		BELRIVEXLocalization.GetInstance();
		GuideScene.RegisterGameAssistant();
		bool vitamineBought = false;
		// The step's last argument is 10, the same wave number that OnWaveLaunchStarted receives
		// below.
		HelpStep middleBuild = new HelpStep(HelpType.GameAssistant, "HP_Mentor_Level5_MiddleBuild", HelpEvent.OnWaveLaunchStarted, "HP_Mentor_Level5_MiddleBuild", 10);
		middleBuild.SetShowCondition(() => !vitamineBought);
		HelpController.GetInstance().AddStep(middleBuild);
		HelpController.GetInstance().AddStep(new HelpStep(HelpType.GameAssistant, "HP_Mentor_Level1_SpeedMultiplier", HelpEvent.OnWaveLaunchStarted));
		Run(1f);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, GameAssistant.Instance.status);

		// The condition turns false before the event arrives. The step is dismissed, and that same
		// launch opens the speed step instead.
		vitamineBought = true;
		HelpController.Instance.OnWaveLaunchStarted(10);
		Run(1f);
		Assert.Equal(Text("HP_Mentor_Level1_SpeedMultiplier"), GameAssistant.Instance.bubble.text.text);
		AssertNoException();
	}

	[Fact]
	public void ADelayedStepShowsAfterItsDelayOfGameTimeAndHoldsTheEventsThatComeMeanwhile()
	{
		BELRIVEXLocalization.GetInstance();
		GuideScene.RegisterGameAssistant();
		HelpStep speed = new HelpStep(HelpType.GameAssistant, "HP_Mentor_Level1_SpeedMultiplier", HelpEvent.OnWaveLaunchStarted);
		// The delay is traced in game time. The first launch happens at 0 s, the check at 9.5 s
		// still finds the assistant hidden, and by 10.5 s the step has shown. The launch at 5 s
		// does not restart or skip it.
		speed.SetDelay(10);
		HelpController.GetInstance().AddStep(speed);
		HelpController.GetInstance().AddStep(new HelpStep(HelpType.GameAssistant, "HP_Mentor_Level1_UseBonusBomb", HelpEvent.OnWaveLaunchStarted));
		Run(1f);

		HelpController.Instance.OnWaveLaunchStarted(1);
		Run(5f);
		HelpController.Instance.OnWaveLaunchStarted(2);
		Run(4.5f);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, GameAssistant.Instance.status);
		Run(1f);
		Assert.Equal(Text("HP_Mentor_Level1_SpeedMultiplier"), GameAssistant.Instance.bubble.text.text);

		// Hiding the assistant frees it, so the bomb step can show within the next 6 s.
		GameAssistant.Instance.Hide();
		HelpController.Instance.OnWaveLaunchStarted(3);
		Run(6f);
		Assert.Equal(Text("HP_Mentor_Level1_UseBonusBomb"), GameAssistant.Instance.bubble.text.text);
		AssertNoException();
	}

	[Fact]
	public void AnEnemysFirstUnitShowsItsTipOnceWhichPausesTheGameUntilOK()
	{
		LevelScene.RegisterAll();
		Boot();
		LevelScene.LoadAndPlay();
		Run(0.5f);
		bool allUnlimited = ConfigDebug.Asset.allUnlimited;
		ConfigDebug.Asset.allUnlimited = false;	// as a saved asset may hold it
		// The finally block restores the shared asset flag even when an assertion fails.
		try
		{
			UnitsController.GetInstance().SpawnEnemyUnit(new UnitData(UnitTypes.Angina, 0, 0, 0));
			Run(1f);
			EnemyTips tips = EnemyTips.Instance;
			Assert.Equal(UIAnimatedWindowStatus.Shown, tips.status);
			Assert.Equal(Text("ET_Angina_Title"), tips.title.text);
			Assert.True(GameController.gamePaused);

			tips.okButton.SimulateClick();
			Run(1f);
			Assert.Equal(UIAnimatedWindowStatus.Hidden, tips.status);
			Assert.False(GameController.gamePaused);

			// A second unit of the same type shows no tip, even after 6 s.
			UnitsController.GetInstance().SpawnEnemyUnit(new UnitData(UnitTypes.Angina, 0, 0, 0));
			Run(6f);
			Assert.Equal(UIAnimatedWindowStatus.Hidden, tips.status);
			Assert.False(GameController.gamePaused);
			AssertNoException();
		}
		finally
		{
			ConfigDebug.Asset.allUnlimited = allUnlimited;
		}
	}

	[Fact]
	public void TheEnemyTipPageFillsItsTextsAndStatsOnceThenTheSeenFlagRefusesIt()
	{
		BELRIVEXLocalization.GetInstance();
		// The tip page needs these three icon prefabs under "Other/", and the test expects exactly
		// three icons.
		foreach (string icon in new[] { "ET_HealthIcon", "ET_SpeedIcon", "ET_AttackIcon" })
		{
			GameObject prefab = new GameObject(icon);
			Engine.RegisterResource("Other/" + icon, prefab);
			prefab.AddComponent<EnemyTipIcon>().text = GuideScene.Child(prefab.transform, "Text").AddComponent<tk2dTextMesh>();
		}
		GuideScene.RegisterEnemyTips();
		EnemyTips.LoadScene();
		Run(0.1f);
		EnemyTips tips = EnemyTips.Instance;

		// An unknown unit name is refused and fills nothing.
		Assert.False(tips.baseTip.ShowContent(tips, "NoSuchUnit"));
		Assert.True(tips.baseTip.ShowContent(tips, "Angina"));
		Assert.Equal(Text("ET_Angina_Title"), tips.title.text);
		Assert.Equal(Text("ET_Angina_Description"), tips.description.text);
		Assert.Equal(3, tips.baseTip.iconContainer.GetComponentsInChildren<EnemyTipIcon>(true).Length);
		// Showing a tip sets its seen flag in PlayerPrefs to 1, and the next call for Angina
		// returns false.
		Assert.Equal(1, PlayerPrefs.GetInt("ET_Content_Angina"));

		Assert.False(tips.baseTip.ShowContent(tips, "Angina"));
		AssertNoException();
	}

	static string Text(string id)
	{
		return BELRIVEXLocalization.GetInstance().GetValue(id);
	}

	/// <summary>A touch released on the screen, over two frames.</summary>
	static void Tap()
	{
		// The button is held for one frame and released on the next, so the game sees a press and
		// then a release.
		Engine.SetMouseButton(0, true);
		Engine.RunFrame();
		Engine.SetMouseButton(0, false);
		Engine.RunFrame();
	}
}
