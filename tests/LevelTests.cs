/*
 * Drives a tiny level end to end through the real level loader, HUD, wave indicator, pause menu
 * and summary. It advances simulated game time with Run and presses buttons with SimulateClick.
 * Each test starts from the state the constructor leaves: the game is booted with the Easy tiny
 * config, and the level scenes are registered but not loaded. The helpers follow the order a
 * player goes through: load, press PLAY, tap the wave indicator, then let the wave play out. After
 * each step the tests check the player's lives, the time scale, the state controllers and the
 * summary window.
 */
using System.Linq;
using HUD;
using Levels;
using UI;
using UnityEngine;
using Waves;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

public class LevelTests : GameTest
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this setup runs once per test. The path
	/// singleton is cleared first. The tiny config is picked at Easy before the scenes are
	/// registered and the game boots. Half a second of game time then lets boot work finish. Tests
	/// that need another config call SetConfigDifficulty again before loading.
	/// </summary>
	public LevelTests()
	{
		ResetSingleton<WayPointPathNavigation.Path>();
		WaveConfig.SetConfigDifficulty(typeof(LevelConfig_Tiny).AssemblyQualifiedName, UI.AboutLevel.UIDifficultySettings.Difficulty.Easy);
		LevelScene.RegisterAll();
		Boot();
		Run(0.5f);
	}

	/// <summary>
	/// These properties look the instance up on every read, so they still point at the live objects
	/// after a restart or reload has replaced them.
	/// </summary>
	static LoadingController loading { get { return LoadingController.GetInstance(); } }
	static Player player { get { return Player.GetInstance(); } }

	/// <summary>Loads the level as the level select does behind its gate, up to the PLAY button.</summary>
	void LoadLevel()
	{
		// Six seconds covers the scene and HUD loading. Time then stays at scale 0 until Play is
		// pressed.
		LevelLoader.GetInstance().LoadLevelWithHUD(LevelScene.Name);
		Run(6f);
	}

	void Play()
	{
		// The loading screen's PLAY control is a component nested inside its playButton field,
		// which is why the field appears twice.
		loading.playButton.playButton.SimulateClick();
		Run(0.5f);
	}

	/// <summary>Plays the tiny level's only wave out: its one unit reaches the end of the path.</summary>
	LevelSummary PlayWaveOut()
	{
		// Twelve seconds is long enough for the single unit to walk the whole path, so by then the
		// level has ended and the summary has been filled in.
		LevelScene.Indicator.uiItem.SimulateClick();
		Run(12f);
		return LevelSummary.Instance;
	}

	/// <summary>The level as the about-level screen picks it: the scene's config gives way to the chosen one.</summary>
	void LoadTwoWaveLevel()
	{
		// The chosen config is set before LoadLevel, so the load uses it in place of the scene's
		// own config. The helper returns with the first wave launched but no time run yet.
		WaveConfig.SetConfigDifficulty(typeof(LevelConfig_TwoWaves).AssemblyQualifiedName, UI.AboutLevel.UIDifficultySettings.Difficulty.Easy);
		LoadLevel();
		Play();
		LevelScene.Indicator.uiItem.SimulateClick();
	}

	/// <summary>
	/// This is looked up again on each use, because the SpeedMultiplier instance belongs to the
	/// loaded HUD.
	/// </summary>
	static tk2dUIItem speedButton { get { return SpeedMultiplier.GetInstance().GetComponentInChildren<tk2dUIItem>(); } }

	static void Click(Component window, string button)
	{
		// Every item with a matching name is clicked, not just the first one. If no item has that
		// name, nothing happens.
		foreach (tk2dUIItem item in window.GetComponentsInChildren<tk2dUIItem>())
			if (item.name == button) item.SimulateClick();
	}

	void OpenPauseMenu()
	{
		// One second lets the pause window finish animating to Shown before the caller checks it.
		Click(HUDController.GetInstance(), "Menu");
		Run(1f);
	}

	[Fact]
	public void LoadingALevelLoadsItAndTheHudAndStaysPausedUntilPlay()
	{
		LoadLevel();

		Assert.Equal(LevelScene.Name, Application.loadedLevelName);
		Assert.Equal(LevelScene.Name, LevelStateController.GetInstance().currLoadedLevel);
		Assert.True(HUDController.GetInstance().loaded);
		Assert.True(loading.playButton.content.activeSelf);
		// Time stays frozen after loading until the PLAY button is pressed.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(20f, player.lives);

		Play();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(GameStateController.State.Level, GameStateController.Instance.state);
		AssertNoException();
	}

	[Fact]
	public void TappingTheWaveIndicatorLaunchesTheWaveWhoseUnitWalksThePathAndCostsALife()
	{
		LoadLevel();
		Play();
		var units = NewUnits.UnitsController.GetInstance().enemyUnits;
		Run(3f);
		Assert.Empty(units);
		// The expected level time is 10 × 0.28 = 2.8, compared to three decimal places, at a point
		// where no unit has spawned yet because the wave has not been tapped.
		Assert.Equal(10f * 0.28f, LevelController.Instance.levelTime, 3);
		Assert.True(LevelScene.Indicator.content.activeSelf);

		LevelScene.Indicator.uiItem.SimulateClick();
		Run(1.5f);
		NewUnits.EnemyUnit unit = Assert.Single(units);
		Assert.IsType<NewUnits.Angina>(unit);
		// An x position between 0.02 and 0.3 after 1.5 seconds shows the unit has only just
		// started along the path.
		Assert.InRange(unit.position.x, 0.02f, 0.3f);
		Assert.Equal(20f, player.lives);

		// Five more seconds is enough for the unit to reach the end of the path. It is removed and
		// costs exactly one life, taking 20 down to 19.
		Run(5f);
		Assert.Empty(units);
		Assert.Equal(19f, player.lives);
		AssertNoException();
	}

	[Fact]
	public void ClearingAllWavesWinsTheLevelSavesItsPillsAndShowsTheSummaryWithItsStars()
	{
		LoadLevel();
		Play();
		LevelSummary summary = PlayWaveOut();

		Assert.Equal(UIAnimatedWindowStatus.Shown, summary.status);
		Assert.Equal("Victory!", summary.title.text);
		Assert.All(summary.pills.pills, pill => Assert.True(pill.activeGO.activeSelf));
		// An Easy win saves 3 pills for the level under its scene name, and every pill icon on the
		// summary is lit.
		Assert.Equal(3, Singleton<GameData>.GetInstance().GetLevelPillsCount(LevelScene.Name, UI.AboutLevel.UIDifficultySettings.Difficulty.Easy));
		Assert.Equal(3, player.pills);
		// A win awards 10 diamonds, compared with 5 on a defeat in the loss test below.
		Assert.Equal("10", summary.numDiamonds.text);
		// The summary window freezes time once the level is over.
		Assert.Equal(0f, Time.timeScale);
		AssertNoException();
	}

	[Fact]
	public void TheInjectionBarFillsTowardsTheLastWaveAndMarksEachMainWave()
	{
		WaveConfig.SetConfigDifficulty(typeof(LevelConfig_2_Larynx).AssemblyQualifiedName, UI.AboutLevel.UIDifficultySettings.Difficulty.Easy);
		LoadLevel();
		Play();
		Run(3f);

		// The Injection bar's fill width grows with level time toward 450 at the last wave, which
		// is at 595. For example, a level time of 119 gives 450 × 119 / 595 = 90.
		Injection bar = (Injection)Object.FindObjectOfType(typeof(Injection));
		float lastWaveTime = 595f;
		Assert.Equal(450f * LevelController.Instance.levelTime / lastWaveTime, bar.fluidSprite.dimensions.x, 3);
		// GetComponentsInChildren also returns the container's own Transform, so the container is
		// filtered out to leave only the thumb markers.
		float[] thumbs = bar.thumbContainer.GetComponentsInChildren<Transform>().Where(t => t != bar.thumbContainer).Select(t => t.localPosition.x).ToArray();
		// Each wave time is scaled to 0.5512398 at the last wave. For example, 110 gives 110 / 595
		// × 0.5512398 ≈ 0.10191, and 595 lands exactly on 0.5512398. The tolerance is 0.0001.
		Assert.Equal(new[] { 110f, 290f, 420f, 595f }.Select(time => time / lastWaveTime * 0.5512398f), thumbs, (a, b) => Mathf.Abs(a - b) < 0.0001f);
		AssertNoException();
	}

	[Fact]
	public void TheSpeedButtonStepsTheTimeScaleThroughOneTwoAndFour()
	{
		LoadLevel();
		Play();

		// Each click takes effect at once, with no Run needed. The sequence goes 1 → 2 → 4 and
		// then wraps back to 1.
		speedButton.SimulateClick();
		Assert.Equal(2f, Time.timeScale);
		Assert.Equal("2x", SpeedMultiplier.GetInstance().speedText.text);
		speedButton.SimulateClick();
		Assert.Equal(4f, Time.timeScale);
		speedButton.SimulateClick();
		Assert.Equal(1f, Time.timeScale);
		AssertNoException();
	}

	[Fact]
	public void ThePauseMenuStopsTimeAndResumeRestoresTheChosenSpeed()
	{
		LoadLevel();
		Play();
		// One click before pausing sets the speed to 2x.
		speedButton.SimulateClick();

		OpenPauseMenu();
		Assert.Equal(UIAnimatedWindowStatus.Shown, GamePaused.Instance.status);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(GameStateController.State.LevelPaused, GameStateController.Instance.state);
		float levelTime = LevelController.Instance.levelTime;
		// A click on the speed button while paused neither unfreezes time nor moves the speed on:
		// after Resume the scale is back at 2, not 4.
		speedButton.SimulateClick();
		Run(1f);
		Assert.Equal(levelTime, LevelController.Instance.levelTime);
		Assert.Equal(0f, Time.timeScale);

		Click(GamePaused.Instance, "Resume");
		Run(1f);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, GamePaused.Instance.status);
		Assert.Equal(2f, Time.timeScale);
		Assert.Equal(GameStateController.State.Level, GameStateController.Instance.state);
		AssertNoException();
	}

	// A restart after the run is lost; the lost run's pending end never reaches the new one
	[Fact]
	public void RestartFromThePauseMenuLoadsTheLevelAfreshAndWaitsForPlay()
	{
		LoadLevel();
		Play();
		// With one life left, the single unit reaching the end is enough to lose the run.
		player.lives = 1;
		LevelScene.Indicator.uiItem.SimulateClick();
		Run(6f);
		Assert.Equal(0f, player.lives);

		OpenPauseMenu();
		Click(GamePaused.Instance, "Restart");
		LevelStateController state = LevelStateController.GetInstance();
		// The loaded flag drops as soon as Restart is clicked, before any game time runs.
		Assert.False(state.levelLoaded);
		Run(6f);

		// The state object is fetched once before the reload. These checks rely on the same
		// LevelStateController instance surviving the restart.
		Assert.Equal(LevelScene.Name, state.currLoadedLevel);
		Assert.Equal(20f, player.lives);
		Assert.False(state.levelStarted);
		Assert.Equal(0f, Time.timeScale);
		Play();
		Assert.Equal(1f, Time.timeScale);
		LevelScene.Indicator.uiItem.SimulateClick();
		Run(3f);
		Assert.Single(NewUnits.UnitsController.GetInstance().enemyUnits);
		// The new run's levelEnded flag stays false even though the previous run ended in defeat.
		Assert.False(state.levelEnded);
		AssertNoException();
	}

	// Rules, branches and error paths the jobs rest on

	[Fact]
	public void LosingTheLastLifeEndsTheLevelInDefeatWithoutSavingIt()
	{
		LoadLevel();
		Play();
		player.lives = 1;
		LevelSummary summary = PlayWaveOut();

		Assert.Equal(UIAnimatedWindowStatus.Shown, summary.status);
		Assert.Equal("Defeat", summary.title.text);
		// On a defeat no pill is lit, nothing is saved for the level, and the player's pill count
		// stays at 0.
		Assert.All(summary.pills.pills, pill => Assert.False(pill.activeGO.activeSelf));
		Assert.False(Singleton<GameData>.GetInstance().LevelCompleted(LevelScene.Name));
		Assert.Equal(0, player.pills);
		Assert.Equal("5", summary.numDiamonds.text);
		// A defeat summary hides its play button and leaves only the menu button.
		Assert.False(summary.playButton.gameObject.activeSelf);
		Assert.True(summary.menuButton.gameObject.activeSelf);
		AssertNoException();
	}

	[Fact]
	public void MenuFromThePauseMenuAfterALossLeavesTheLevelForTheLevelSelect()
	{
		LoadLevel();
		Play();
		player.lives = 1;
		LevelScene.Indicator.uiItem.SimulateClick();
		Run(6f);
		OpenPauseMenu();

		Click(GamePaused.Instance, "Menu");
		// As with Restart, leaving through Menu clears levelLoaded at once, before the scene
		// change happens.
		Assert.False(LevelStateController.GetInstance().levelLoaded);
		Run(4f);

		Assert.Equal("UILevelSelect", Application.loadedLevelName);
		Assert.True(HUDController.IsNull);
		// Both the HUD and the LevelController are gone once the level select is loaded.
		Assert.True(Object.FindObjectOfType(typeof(LevelController)) == null);
		// The map's windows resume the game as they close: the lost run's end stays behind.
		GameController.Play();
		Run(3f);
		Assert.False(LevelStateController.GetInstance().levelEnded);
		AssertNoException();
	}

	[Fact]
	public void AReusedUnitCostsALifeAgainAndTheLevelWaitsForItsLastWave()
	{
		LoadTwoWaveLevel();
		// After 16 seconds the two-wave level has lost two lives, from 20 to 18. The level has not
		// ended and the summary stays hidden while a later wave is still pending.
		Run(16f);

		Assert.Equal(18f, player.lives);
		Assert.Empty(NewUnits.UnitsController.GetInstance().enemyUnits);
		Assert.False(LevelStateController.GetInstance().levelEnded);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, LevelSummary.Instance.status);

		// Thirty more seconds brings the last wave's unit to the end, costing one more life (17).
		// Only then is the summary shown.
		Run(30f);
		Assert.Equal(17f, player.lives);
		Assert.Equal(UIAnimatedWindowStatus.Shown, LevelSummary.Instance.status);
		AssertNoException();
	}

	[Fact]
	public void CallingTheNextWaveEarlyLaunchesItAtOnceAndPaysOxygen()
	{
		LoadTwoWaveLevel();
		Run(16f);
		Assert.True(LevelScene.Indicator.content.activeSelf);
		Assert.Equal(100f, player.oxygen);

		// Tapping the indicator while the next wave is pending launches it straight away. Oxygen
		// rises from 100 to somewhere between 101 and 134, and the level time jumps into the 40 to
		// 42 range.
		LevelScene.Indicator.uiItem.SimulateClick();
		Run(2f);
		Assert.InRange(player.oxygen, 101f, 134f);
		Assert.Single(NewUnits.UnitsController.GetInstance().enemyUnits);
		Assert.InRange(LevelController.Instance.levelTime, 40f, 42f);
		AssertNoException();
	}

	[Fact]
	public void GoingToTheBackgroundDuringALevelOpensThePauseMenu()
	{
		LoadLevel();
		Play();

		// This simulates the application being sent to the background, as Unity's
		// OnApplicationPause(true) would. The level reacts by opening its pause window and
		// freezing time.
		Engine.SendApplicationPause(true);
		Run(1f);
		Assert.Equal(UIAnimatedWindowStatus.Shown, GamePaused.Instance.status);
		Assert.Equal(0f, Time.timeScale);
		AssertNoException();
	}

	[Fact]
	public void AMediumWinShowsTheMediumStarsAndSavesThemUnderTheLevelsBaseName()
	{
		var medium = UI.AboutLevel.UIDifficultySettings.Difficulty.Medium;
		// The Medium variant is loaded under the scene name with "_Medium" added. The difficulty
		// is set both on the wave config and on the LevelStateController.
		LevelScene.RegisterLevel(LevelScene.Name + "_Medium");
		WaveConfig.SetConfigDifficulty(typeof(LevelConfig_Tiny).AssemblyQualifiedName, medium);
		LevelStateController.GetInstance().SetDifficulty(medium);

		LevelLoader.GetInstance().LoadLevelWithHUD(LevelScene.Name + "_Medium");
		Run(6f);
		Play();
		LevelSummary summary = PlayWaveOut();

		Assert.Equal(UIAnimatedWindowStatus.Shown, summary.status);
		// At Medium the Easy pill row stays hidden, and two lights in the pillsMediumHard row.
		Assert.False(summary.pills.gameObject.activeSelf);
		Assert.Equal(2, summary.pillsMediumHard.pills.FindAll(pill => pill.activeGO.activeSelf).Count);
		GameData data = Singleton<GameData>.GetInstance();
		// The result is saved under the level's base name, not the "_Medium" scene name, together
		// with the difficulty it was completed at.
		Assert.Equal(2, data.GetLevelPillsCount(LevelScene.Name, medium));
		Assert.Equal(medium, data.GetLevelCompletedDifficulty(LevelScene.Name));
		Assert.Equal(2, player.pills);
		AssertNoException();
	}

	[Fact]
	public void ReloadOnTheDefeatSummaryPlaysTheLevelAgainWithFreshLives()
	{
		LoadLevel();
		Play();
		player.lives = 1;
		LevelSummary summary = PlayWaveOut();

		// Reload from the defeat summary loads the same level again. After 6 seconds the level has
		// 20 lives, is frozen waiting for PLAY, and the summary is hidden.
		summary.reloadButton.SimulateClick();
		Run(6f);
		Assert.Equal(LevelScene.Name, LevelStateController.GetInstance().currLoadedLevel);
		Assert.Equal(20f, player.lives);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, LevelSummary.Instance.status);
		AssertNoException();
	}
}
