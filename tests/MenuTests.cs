/*
 * Exercises the loading screen, main menu and credits against the simulated engine of the GameTest
 * base. Each test registers the scenes or resources it needs as factories, then boots or loads a
 * scene. It advances simulated time with Run and checks component state, singletons and the
 * captured Log. Scenes are assembled in code with Make and Child. Most tests finish with
 * AssertNoException so that errors raised during the simulated frames fail the test.
 */
using System.Linq;
using GaldaLin.Analytics;
using UI;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

public class MenuTests : GameTest
{
	[Fact]
	public void LoadingScreenShowsHidesAndItsPlayButtonStartsTheGame()
	{
		// The level and the tip resource are registered before Boot so that the loading screen can
		// instantiate the tip, which is why a "(Clone)" child is expected below.
		LevelScene.RegisterAll();
		Engine.RegisterResource("UI/Menu/LoadingTips/LT_Health_Money", new GameObject("LT_Health_Money"));
		Boot();
		Run(0.2f);
		LoadingController loading = LoadingController.GetInstance();
		bool hidden = false, started = false;

		LevelLoader.GetInstance().LoadLevelWithHUD(LevelScene.Name);
		// After 1.5 simulated seconds the level is still partway loaded, so the indicator reads
		// 20% and the play button stays hidden; four more seconds finish the load.
		Run(1.5f);
		Assert.True(loading.content.activeSelf);
		Assert.True(loading.shown);
		Assert.Equal("20%", loading.loadingIndicator.percents.text);
		Assert.Equal("LT_Health_Money(Clone)", loading.tips.tipsContainer.Cast<Transform>().Single().name);
		Assert.False(loading.playButton.content.activeSelf);	// the level is still loading
		Run(4);
		Assert.True(loading.playButton.content.activeSelf);
		// The game stays paused after loading until the player presses play.
		Assert.True(GameController.gamePaused);

		// The callbacks are attached only now, so they record just the effects of the click.
		loading.OnHidden = () => hidden = true;
		loading.OnGameStarted = () => started = true;
		loading.playButton.playButton.SimulateClick();
		Run(0.5f);
		Assert.True(hidden && started);
		Assert.False(loading.shown);
		Assert.False(GameController.gamePaused);
		Assert.Equal(GameStateController.State.Level, GameStateController.Instance.state);
		Assert.False(loading.content.activeSelf);
		// Hiding removes the spawned tip and leaves the container empty.
		Assert.Empty(loading.tips.tipsContainer.Cast<Transform>());
		AssertNoException();
	}

	[Fact]
	public void MainMenuButtonsShowTheCreditsOpenMoreGamesAndStartTheLevelSelect()
	{
		RegisterLoadingScene();
		RegisterCreditsScene();
		// The level select scene only needs an object named LevelSelectMap, which is looked up
		// after the start button is pressed.
		Engine.RegisterScene("UILevelSelect", () => new GameObject("LevelSelectMap"));
		Engine.RegisterScene(MainMenuController.sceneName, () =>
		{
			MainMenuController menu = Make<MainMenuController>("MainMenu");
			menu.notifications = Make<tk2dUIToggleButton>("Notifications", menu);
			// These names must match the ones that Button searches for below.
			menu.menuButtons = new[] { "StartButton", "MoreGamesButton", "CreditsButton" }
				.Select(name => Make<tk2dUIItem>(name, menu)).ToArray();
		});
		Boot();
		Application.LoadLevel(MainMenuController.sceneName);
		Run(0.5f);
		MainMenuController menuController = MainMenuController.GetInstance();
		// Single throws if a button name is missing or duplicated.
		tk2dUIItem Button(string name) => menuController.menuButtons.Single(b => b.name == name);

		Button("CreditsButton").SimulateClick();
		Run(1);
		Assert.Equal(UIAnimatedWindowStatus.Shown, UICredits.GetInstance().status);
		UICredits.GetInstance().Hide();
		// The credits are hidden again so that the next clicks reach the main menu.
		Run(1);

		Button("MoreGamesButton").SimulateClick();
		// Log captures the OpenURL call, and the analytics click event is logged with its action
		// and zero counters.
		Assert.Contains("Application.OpenURL: http://games.example/belrivex-more-games", Log);
		Assert.Equal("click", AGAnalytics.Instance.pushedEvents.Last().GetName());
		Assert.Contains("AGAnalytics: click {action=More Games, userTablets=0, userDiamonds=0}", Log);

		Button("StartButton").SimulateClick();
		Run(4);
		Assert.Equal("UILevelSelect", Application.loadedLevelName);
		Assert.Contains(Object.FindObjectsOfType(typeof(Transform)), t => t.name == "LevelSelectMap");
		// Loading the level select scene removes the main menu instance.
		Assert.True(MainMenuController.IsNull);
		Assert.True(LoadingController.GetInstance().content.activeSelf);	// the curtain stays closed a while after the load
		// After 16 more seconds the loading curtain has lifted.
		Run(16);
		Assert.False(LoadingController.GetInstance().content.activeSelf);
		AssertNoException();
	}

	[Fact]
	public void CreditsShowPauseAndHideAndTheSupportButtonOpensTheSupportAddress()
	{
		BELRIVEXLocalization.GetInstance();
		RegisterCreditsScene();
		UICredits.LoadScene();
		Run(0.2f);
		UICredits credits = UICredits.GetInstance();

		credits.Show();
		Run(1);
		Assert.Equal(UIAnimatedWindowStatus.Shown, credits.status);
		Assert.True(GameController.gamePaused);
		Assert.Equal(GameStateController.State.Credits, GameStateController.Instance.state);
		Assert.StartsWith("Version", credits.versionText.text);

		credits.buttons.Single(b => b.name == "Support_Button").SimulateClick();
		const string support = "Application.OpenURL: http://support.example/support/?gameid=com.example.belrivex&dbg=";
		// Single requires exactly one logged line with the support prefix.
		string url = Log.Split('\n').Single(line => line.StartsWith(support));
		// Whatever follows the fixed prefix is the debug value, and it must contain no raw spaces.
		Assert.DoesNotContain(" ", url.Substring(support.Length).Trim());	// the device model is escaped

		credits.Hide();
		Run(1);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, credits.status);
		Assert.False(credits.content.activeSelf);
		Assert.False(GameController.gamePaused);
		Assert.Equal(GameStateController.State.MainMenu, GameStateController.Instance.state);
		AssertNoException();
	}

	[Fact]
	public void BackKeyHidesTheCreditsAndOnTheMainMenuQuits()
	{
		BELRIVEXLocalization.GetInstance();
		RegisterCreditsScene();
		UICredits.LoadScene();
		Run(0.2f);
		UICredits credits = UICredits.GetInstance();
		credits.Show();
		Run(1);

		// The first back press closes the credits and returns to the main menu without quitting;
		// the second press, with no window open, requests quit.
		PressBack();
		Run(1);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, credits.status);
		Assert.Equal(GameStateController.State.MainMenu, GameStateController.Instance.state);
		Assert.False(Engine.QuitRequested);

		PressBack();
		Assert.True(Engine.QuitRequested);
	}

	/// <summary>
	/// Escape is held for one frame and released on the next, so exactly one press edge is seen.
	/// </summary>
	static void PressBack()
	{
		Engine.SetKey(KeyCode.Escape, true);
		Engine.RunFrame();
		Engine.SetKey(KeyCode.Escape, false);
		Engine.RunFrame();
	}

	[Fact]
	public void LoadingScreenIgnoresAHideWhileClosingAndRunsItsShownCallbackOnce()
	{
		RegisterLoadingScene();
		Boot();
		Run(0.2f);
		LoadingController loading = LoadingController.GetInstance();
		int shownCalls = 0;

		loading.OnShown = () => shownCalls++;
		// A Hide issued during the show animation is ignored. The content stays active and OnShown
		// runs once, and a second Show on the already shown screen does not run it again.
		loading.Show();
		loading.Hide();
		Run(0.5f);
		Assert.Equal(1, shownCalls);
		Assert.True(loading.content.activeSelf);

		loading.Show();
		Run(0.5f);
		Assert.Equal(1, shownCalls);
	}

	[Fact]
	public void LoadingPercentsAreClampedToAFullBar()
	{
		RegisterLoadingScene();
		Boot();
		Run(0.2f);
		LoadingController loading = LoadingController.GetInstance();

		// An input of 1.5 exceeds a full bar, so it is clamped to 100% and the bar reaches its
		// full width of 779.76.
		loading.SetLoadingPercents(1.5f);
		Assert.Equal("100%", loading.loadingIndicator.percents.text);
		Assert.Equal(779.76f, loading.loadingIndicator.content.dimensions.x, 2);
	}

	[Fact]
	public void LoadingTipsCoverTheirLevelsWithBothEndsIncluded()
	{
		// The config singleton is created before the tips controller is used.
		Global.ConfigBase.GetInstance();
		UILoadingTipsController tips = Singleton<UILoadingTipsController>.GetInstance();

		// Level 7 has some tip. Levels 8 and 9 both give LT_Target, so both ends of its range
		// count. Level 16 has no tip.
		Assert.NotNull(tips.GetRandomTipForLevel(7));
		Assert.Equal("LT_Target", tips.GetRandomTipForLevel(8).ID);
		Assert.Equal("LT_Target", tips.GetRandomTipForLevel(9).ID);
		Assert.Null(tips.GetRandomTipForLevel(16));
	}

	[Fact]
	public void CreditsIgnoreAHideWhileSlidingInAndTheirBackdropClosesThem()
	{
		BELRIVEXLocalization.GetInstance();
		RegisterCreditsScene();
		UICredits.LoadScene();
		Run(0.2f);
		UICredits credits = UICredits.GetInstance();

		// The Hide issued during the slide-in is ignored, so the window still ends up Shown.
		credits.Show();
		credits.Hide();
		Run(1);
		Assert.Equal(UIAnimatedWindowStatus.Shown, credits.status);

		credits.background.GetComponent<tk2dUIItem>().SimulateClick();
		Run(1);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, credits.status);
		Assert.False(GameController.gamePaused);
	}

	/// <summary>The credits scene: UICredits with its content, version text and support button.</summary>
	static void RegisterCreditsScene()
	{
		// The scene is registered as a factory, so each load builds a fresh hierarchy.
		Engine.RegisterScene("UICredits", () =>
		{
			UICredits credits = Make<UICredits>("UICredits");
			credits.content = Child("Content", credits.transform);
			credits.background = Make<tk2dSprite>("Backdrop", credits);
			// The tk2dUIItem makes the backdrop clickable, so clicking it closes the credits.
			credits.background.gameObject.AddComponent<tk2dUIItem>();
			credits.versionText = Make<tk2dTextMesh>("Version", credits.content.transform);
			credits.buttons = new[] { Make<tk2dUIItem>("Support_Button", credits.content.transform) };
		});
	}
}
