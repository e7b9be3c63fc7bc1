/*
 * Checks the settings and side features the menus hold: sound and music controls, language choice,
 * the notifications flag, analytics events, the review request, social links and debug cheats.
 * Most tests build the UI they need from bare GameObjects. Each object is created inactive, its
 * fields are filled in, and then it is activated, so it wakes the way a loaded scene's objects do.
 * NewRun resets the engine and reloads PlayerPrefs, which shows whether a setting survives a
 * restart. Fields captured at construction hold the UI culture and two debug flags, and Dispose
 * puts them back after each test.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Game;
using GaldaLin.Analytics;
using GaldaLin.Analytics.Implementation;
using SoundEffects;
using UI;
using UI.MainMenu;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

public class SettingsTests : GameTest
{
	/// <summary>
	/// These values are captured when xUnit builds the instance for a test. Dispose restores them,
	/// so changes a test makes to the culture or the ConfigDebug flags do not leak into later
	/// tests.
	/// </summary>
	readonly CultureInfo culture = CultureInfo.CurrentUICulture;
	readonly bool showCheatButtons = AutoSerializedAsset<ConfigDebug>.Instance.showCheatButtons;
	readonly bool allLevelsUnlocked = AutoSerializedAsset<ConfigDebug>.Instance.allLevelsUnlocked;

	public override void Dispose()
	{
		CultureInfo.CurrentUICulture = culture;
		AutoSerializedAsset<ConfigDebug>.Instance.showCheatButtons = showCheatButtons;
		AutoSerializedAsset<ConfigDebug>.Instance.allLevelsUnlocked = allLevelsUnlocked;
		// The base Dispose runs last, after this class's own state has been restored.
		base.Dispose();
	}

	// ---- sound settings ----

	[Fact]
	public void SoundToggleAndMusicStepsOfTheOptionsPanelOutlastARun()
	{
		UIWPSoundButtonsPanel panel = SoundOptions().wpPlatformPanel;
		// One frame lets the panel start up and read the current sound settings before any button
		// is clicked.
		Engine.RunFrame();

		// Sound is switched off. Music goes down twice and up once, in steps of 0.1: 1.0 → 0.9 →
		// 0.8 → 0.9.
		panel.soundButton.uiItem.SimulateClick();
		panel.musicDownButton.SimulateClick();
		panel.musicDownButton.SimulateClick();
		panel.musicUpButton.SimulateClick();

		NewRun();
		SoundManager sound = SoundManager.GetInstance();
		Assert.False(sound.soundEnabled);
		Assert.True(sound.musicEnabled);
		// After the restart the saved values come back: sound off, music on, and volume 0.9
		// compared to three decimals.
		Assert.Equal(0.9f, sound.musicVolume, 3);
		// The panel of the new run starts from the saved values.
		panel = SoundOptions().wpPlatformPanel;
		Engine.RunFrame();
		Assert.False(panel.soundButton.IsOn);
		// One more step down from the reloaded 0.9 gives 0.8, which shows the new panel starts
		// from the saved volume and not from a default.
		panel.musicDownButton.SimulateClick();
		Assert.Equal(0.8f, sound.musicVolume, 3);
		AssertNoException();
	}

	[Fact]
	public void GameSpeedSetsTheVolumeOfTheSoundsButNotOfTheMusic()
	{
		Global.ConfigBase.GetInstance();
		SoundManager sound = SoundManager.GetInstance();
		sound.Play("SND_Test_Shot");
		sound.PlayMenuMusic();
		AudioSource shot = Source(sound, "SND_Test_Shot");

		// Setting timeScale to 4 halves the shot's volume from 0.7 to 0.35. Pausing leaves it at
		// 0.35, and going back to 1 restores 0.7.
		GameController.timeScale = 4;
		Assert.Equal(0.35f, shot.volume, 3);
		GameController.Pause();
		Assert.Equal(0.35f, shot.volume, 3);
		GameController.timeScale = 1;
		Assert.Equal(0.7f, shot.volume, 3);
		// The menu music stays at full volume at every speed.
		Assert.Equal(1f, Source(sound, SoundManager.menuMusicID).volume, 3);
	}

	[Fact]
	public void OnlyTheVolumeStepPanelIsLiveAndItsStepsStayBetweenZeroAndOne()
	{
		UISoundVolumeManager options = SoundOptions();
		Engine.RunFrame();
		// Of the two panels only the step panel is active. The all-platforms panel is switched off
		// when the manager wakes.
		Assert.False(options.allPlatformsPanel.gameObject.activeSelf);
		Assert.True(options.wpPlatformPanel.gameObject.activeSelf);

		SoundManager sound = SoundManager.GetInstance();
		options.wpPlatformPanel.musicUpButton.SimulateClick();
		// Clicking up at full volume stays at 1.
		Assert.Equal(1f, sound.musicVolume);
		// Twelve steps down are more than the ten that 1.0 needs, so the volume stops at 0 and
		// does not go negative.
		for (int i = 0; i < 12; i++) options.wpPlatformPanel.musicDownButton.SimulateClick();
		Assert.Equal(0f, sound.musicVolume);
	}

	[Fact]
	public void TheMusicToggleOfTheAllPlatformsPanelMutesTheMusicOnly()
	{
		SoundManager sound = SoundManager.GetInstance();
		sound.Play("SND_Test_Shot");
		sound.PlayMenuMusic();
		// The panel is built on an inactive root and its toggles are set before SetActive(true),
		// so it wakes with its fields already assigned.
		GameObject root = Inactive("AllSoundButtons");
		UIAllSoundButtonsPanel panel = root.AddComponent<UIAllSoundButtonsPanel>();
		panel.soundButton = Toggle("SoundButton", panel);
		panel.musicButton = Toggle("MusicButton", panel);
		root.SetActive(true);
		Engine.RunFrame();
		// After one frame the music toggle shows on, matching the current setting.
		Assert.True(panel.musicButton.IsOn);

		panel.musicButton.uiItem.SimulateClick();

		Assert.False(sound.musicEnabled);
		Assert.True(sound.soundEnabled);
		// Only the music source is muted. The shot's source keeps playing sound.
		Assert.True(Source(sound, SoundManager.menuMusicID).mute);
		Assert.False(Source(sound, "SND_Test_Shot").mute);
		AssertNoException();
	}

	// ---- language ----

	[Fact]
	public void TextsComeFromTheNativeTableElseEnglishAndTheSwitcherChangesToEnglish()
	{
		// The culture is set before BELRIVEXLocalization is first fetched, so the language is
		// picked from de-DE.
		CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
		BELRIVEXLocalization localization = BELRIVEXLocalization.GetInstance();
		LanguageSwitcher switcher = Switcher();
		Engine.RunFrame();

		Assert.Equal("DE", switcher.buttonText.text);
		Assert.Equal("Sieg!", localization.GetValue("LS_Victory"));
		Assert.Equal("Stufe 3", localization.GetValue("HR_Level", 3));
		Assert.Equal("%", localization.GetValue("percents_unit"));
		// sb_level1_buy has a German entry. sb_level_A1 has none and falls back to its English
		// text.
		Assert.Equal("Kanone", new InfoTables.InfoTableContent("sb_level1_buy").infoData["title"].localizedValue);
		Assert.Equal("Heavy cannon", new InfoTables.InfoTableContent("sb_level_A1").infoData["title"].localizedValue);
		// An unknown key gives null, not the key itself or an empty string.
		Assert.Null(localization.GetValue("No_Such_Key"));

		// The switcher toggles between the native language and English. The labels and lookups
		// change at once.
		switcher.toggle.uiItem.SimulateClick();

		Assert.Equal("EN", switcher.buttonText.text);
		Assert.Equal("Victory!", localization.GetValue("LS_Victory"));
		Assert.Equal("Cannon", new InfoTables.InfoTableContent("sb_level1_buy").infoData["title"].localizedValue);
		NewRun();
		// After a restart the choice of English is still in effect.
		Assert.False(LanguageSwitcher.useNativeLanguage);
		AssertNoException();
	}

	[Fact]
	public void ALanguageWithoutATableIsShownInEnglishAndEnglishHidesTheSwitcher()
	{
		CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
		BELRIVEXLocalization localization = BELRIVEXLocalization.GetInstance();
		// French keeps its language ID "fr" even though it has no table. Its texts come out in
		// English, and the missing file is logged.
		Assert.Equal("fr", localization.LangID);
		Assert.Equal("Victory!", localization.GetValue("LS_Victory"));
		Assert.Contains("localization file Localizations/fr not found", Log);

		NewRun();
		CultureInfo.CurrentUICulture = new CultureInfo("sv-SE");
		// For sv-SE the language ID itself becomes "en", and the switcher hides itself because
		// there is nothing to switch to.
		Assert.Equal("en", BELRIVEXLocalization.GetInstance().LangID);
		LanguageSwitcher switcher = Switcher();
		Engine.RunFrame();
		Assert.False(switcher.gameObject.activeSelf);
	}

	[Fact]
	public void AnsiOnlyLabelsShowEnglishForALanguageOutsideTheAnsiSet()
	{
		CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
		BELRIVEXLocalization.GetInstance();
		// The two labels differ only in ansiOnly. The culture is set and the localization created
		// before they wake.
		BELRIVEXLocalizedTextMesh label = Label("LS_Victory", false);
		BELRIVEXLocalizedTextMesh ansiLabel = Label("LS_Victory", true);
		Engine.RunFrame();

		Assert.Equal("Sieg!", label.textMesh.text);
		// For German the ansiOnly label shows the English text, while the normal label shows the
		// German text.
		Assert.Equal("Victory!", ansiLabel.textMesh.text);
	}

	// ---- notifications ----

	[Fact]
	public void TheNotificationsToggleOfTheMainMenuKeepsItsFlag()
	{
		MainMenuController menu = BootToMainMenu();
		Assert.True(menu.notifications.IsOn);

		menu.notifications.uiItem.SimulateClick();
		// The flag is stored in PlayerPrefs under this key. A default of 1 means an unset flag
		// reads as enabled, so a stored 0 proves the click wrote it.
		Assert.Equal(0, PlayerPrefs.GetInt("MM_Notifications_Enabled", 1));

		NewRun();
		menu = BootToMainMenu();
		// After a restart the toggle starts off, read back from the stored 0.
		Assert.False(menu.notifications.IsOn);
		AssertNoException();
	}

	// ---- analytics ----

	[Fact]
	public void TheMoreGamesClickPushesItsEventWithThePlayersPillsAndDiamonds()
	{
		Singleton<Player>.GetInstance().pills = 12;
		Singleton<Player>.GetInstance().diamonds = 34;
		MainMenuController menu = BootToMainMenu();
		List<GaldaLin.Analytics.Interfaces.IAGAnalyticsEvent> events = AutoSerializedAsset<AGAnalytics>.Instance.pushedEvents;
		// The count is taken before the click, so Skip(before) picks out only the events the click
		// added.
		int before = events.Count;

		menu.menuButtons.Single(b => b.name == "MoreGamesButton").SimulateClick();

		AnalyticsEvent pushed = Assert.IsType<AnalyticsEvent>(Assert.Single(events.Skip(before)));
		Assert.Equal("click", pushed.GetName());
		// The player's pills are reported under the name userTablets, and diamonds under
		// userDiamonds.
		Assert.Equal(new Dictionary<string, object> { { "action", "More Games" }, { "userTablets", 12 }, { "userDiamonds", 34 } },
			pushed.parameters);
		Assert.Contains("AGAnalytics: click {action=More Games, userTablets=12, userDiamonds=34}", Log);
	}

	// ---- review request ----

	[Fact]
	public void ARequestedReviewShowsTheRatingAndYesKeepsTheAnswer()
	{
		// While the rating window is shown the game is paused and the state is RateGame.
		UIRating rating = ShowRatingFrom(GameStateController.State.LevelSummary);
		Assert.True(GameController.gamePaused);
		Assert.Equal(GameStateController.State.RateGame, GameStateController.Instance.state);

		Button(rating, "Yes").SimulateClick();
		Run(1);

		// Yes opens the configured rating link, hides the window, unpauses the game and returns to
		// the state the rating opened over.
		Assert.Contains("Application.OpenURL: " + Global.ConfigBase.itunesLink, Log);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, rating.status);
		Assert.False(GameController.gamePaused);
		Assert.Equal(GameStateController.State.LevelSummary, GameStateController.Instance.state);
		NewRun();
		// The answer is stored, so ReviewRequest.DidRate is still true after a restart.
		Assert.True(ReviewRequest.DidRate);
		AssertNoException();
	}

	[Fact]
	public void RemindLeavesTheQuestionOpenAndNoClosesIt()
	{
		UIRating rating = ShowRatingFrom(GameStateController.State.LevelSummary);
		Button(rating, "Remind").SimulateClick();
		Run(1);
		// Remind closes the window without marking the review as answered and without opening any
		// link.
		Assert.False(ReviewRequest.DidRate);
		Assert.DoesNotContain("Application.OpenURL", Log);

		rating.Show();
		Run(1);
		Button(rating, "No").SimulateClick();
		Run(1);
		// No also counts as answered, even though no link is opened.
		Assert.True(ReviewRequest.DidRate);
		Assert.DoesNotContain("Application.OpenURL", Log);
	}

	[Fact]
	public void OnlyAnEasyLevelRequestsAReviewAndOnlyOnce()
	{
		RegisterRatingScene();
		BELRIVEXReviewRequest review = BELRIVEXReviewRequest.GetInstance();
		// A name with the "_Medium" suffix gets no rating window, even after preload and show.
		review.RequestReview("LevelConfig_5_Kidney_Medium");
		review.PreloadReview();
		review.OnShowReviewRequest();
		Run(1);
		Assert.True(UIRating.IsNull);

		// The base name of the same level does show the window.
		review.RequestReview("LevelConfig_5_Kidney");
		review.PreloadReview();
		review.OnShowReviewRequest();
		Run(1.5f);
		Assert.Equal(UIAnimatedWindowStatus.Shown, UIRating.GetInstance().status);
		Button(UIRating.GetInstance(), "Remind").SimulateClick();
		Run(1);
		// Showing again after Remind, without a new RequestReview, leaves the window hidden.
		review.OnShowReviewRequest();
		Run(1.5f);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, UIRating.GetInstance().status);
	}

	/// <summary>The tiny level under the name of a level that asks for a review.</summary>
	public class LevelConfig_5_Kidney : LevelConfig_Tiny { }

	[Fact]
	public void AFirstEasyWinOfAListedLevelAsksOverItsSummaryAndAnAnswerAsksNoMore()
	{
		// This repeats the level tests' setup, but uses the nested LevelConfig_5_Kidney type, so
		// the level runs under a name that asks for a review.
		ResetSingleton<WayPointPathNavigation.Path>();
		Waves.WaveConfig.SetConfigDifficulty(typeof(LevelConfig_5_Kidney).AssemblyQualifiedName, UI.AboutLevel.UIDifficultySettings.Difficulty.Easy);
		LevelScene.RegisterAll();
		RegisterRatingScene();
		Boot();
		Run(0.5f);
		LevelScene.LoadAndPlay();
		LevelScene.Indicator.uiItem.SimulateClick();
		Run(12f);
		// After the easy win the rating window opens over the level summary.
		Assert.Equal(UIAnimatedWindowStatus.Shown, UIRating.GetInstance().status);

		Button(UIRating.GetInstance(), "No").SimulateClick();
		Run(1);
		Assert.Equal(GameStateController.State.LevelSummary, GameStateController.Instance.state);
		// Once No has been answered, a later request for another level does not open the window
		// again.
		BELRIVEXReviewRequest.GetInstance().RequestReview("Level_7_Appendix");
		BELRIVEXReviewRequest.GetInstance().OnShowReviewRequest();
		Run(1.5f);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, UIRating.GetInstance().status);
		AssertNoException();
	}

	// ---- social links ----

	[Fact]
	public void TheSocialButtonsOpenTheirPages()
	{
		// The buttons are made on an inactive root and assigned before activation, as in the other
		// builders.
		GameObject root = Inactive("SocialShare");
		UISocialShare share = root.AddComponent<UISocialShare>();
		share.fbButton = Make<tk2dUIItem>("Facebook", share);
		share.twButton = Make<tk2dUIItem>("Twitter", share);
		root.SetActive(true);

		share.fbButton.SimulateClick();
		share.twButton.SimulateClick();

		// Each social button logs its own Application.OpenURL call.
		Assert.Contains("Application.OpenURL: http://www.gamestudio.example/belrivex-facebook", Log);
		Assert.Contains("Application.OpenURL: http://www.gamestudio.example/belrivex-twitter", Log);
		AssertNoException();
	}

	// ---- cheats ----

	[Fact]
	public void TheCheatResetClearsTheProgressAndReturnsToTheMainMenu()
	{
		AutoSerializedAsset<ConfigDebug>.Instance.showCheatButtons = true;
		MainMenuController menu = BootToMainMenu();
		Singleton<Player>.GetInstance().pills = 40;
		Singleton<Player>.GetInstance().diamonds = 7;
		// Progress is set up before the reset: 40 pills, 7 diamonds and a saved Easy result for
		// Level_1_Mouth.
		Singleton<GameData>.GetInstance().SaveLevelData("Level_1_Mouth", 3, UI.AboutLevel.UIDifficultySettings.Difficulty.Easy);
		UICheatGameButtons cheats = CheatButtons();

		cheats.resetButton.SimulateClick();
		// Four seconds covers the reload back to the main menu.
		Run(4);

		Assert.False(Singleton<GameData>.GetInstance().LevelCompleted("Level_1_Mouth"));
		Assert.Equal(0, Singleton<GameData>.GetInstance().GetLevelPillsCount("Level_1_Mouth", UI.AboutLevel.UIDifficultySettings.Difficulty.Easy));
		Assert.Equal(0, Singleton<Player>.GetInstance().pills);
		Assert.Equal(0, Singleton<Player>.GetInstance().diamonds);
		// Unity's == reports a destroyed object as null. The old menu is destroyed, and a new
		// MainMenuController instance exists in its place.
		Assert.True(menu == null);
		Assert.False(MainMenuController.IsNull);
		// The cleared progress is also gone from saved data, not just from memory.
		NewRun();
		Assert.False(Singleton<GameData>.GetInstance().LevelCompleted("Level_1_Mouth"));
		AssertNoException();
	}

	[Fact]
	public void WithoutTheDebugFlagTheCheatButtonsAreHiddenAndTakeNoClick()
	{
		AutoSerializedAsset<ConfigDebug>.Instance.showCheatButtons = false;
		Singleton<Player>.GetInstance().pills = 40;
		UICheatGameButtons cheats = CheatButtons();

		// With the flag off, clicking reset changes nothing: the cheats root is inactive and the
		// pills stay at 40.
		cheats.resetButton.SimulateClick();

		Assert.False(cheats.gameObject.activeSelf);
		Assert.Equal(40, Singleton<Player>.GetInstance().pills);
	}

	// ---- scenes ----

	/// <summary>A new run of the game: no objects, the PlayerPrefs read back from their file.</summary>
	static void NewRun()
	{
		// Reset removes every object. Assigning the property its own value runs its setter, which
		// is how the saved prefs are read back from the file.
		Engine.Reset();
		Engine.PlayerPrefsFile = Engine.PlayerPrefsFile;
	}

	static GameObject Inactive(string name)
	{
		GameObject go = new GameObject(name);
		// Objects start inactive so a test can add components and fill their fields before Unity's
		// Awake runs on SetActive(true).
		go.SetActive(false);
		return go;
	}


	static tk2dUIToggleButton Toggle(string name, Component parent)
	{
		// The toggle button is added to the same GameObject as the tk2dUIItem that Make creates.
		return Make<tk2dUIItem>(name, parent).gameObject.AddComponent<tk2dUIToggleButton>();
	}

	static AudioSource Source(SoundManager sound, string id)
	{
		// Single throws unless exactly one AudioSource on the manager plays a clip with that name.
		return sound.GetComponents<AudioSource>().Single(s => s.clip.name == id);
	}

	/// <summary>The options' sound panels under UISoundVolumeManager, woken as a scene's objects are.</summary>
	static UISoundVolumeManager SoundOptions()
	{
		// Both panels are built and assigned before activation. The manager itself decides which
		// panel stays active when it wakes.
		GameObject root = Inactive("SoundOptions");
		UISoundVolumeManager options = root.AddComponent<UISoundVolumeManager>();
		UIWPSoundButtonsPanel wp = Make<UIWPSoundButtonsPanel>("WPSoundButtons", options);
		wp.soundButton = Toggle("SoundButton", wp);
		wp.musicUpButton = Make<tk2dUIItem>("MusicUp", wp);
		wp.musicDownButton = Make<tk2dUIItem>("MusicDown", wp);
		UIAllSoundButtonsPanel all = Make<UIAllSoundButtonsPanel>("AllSoundButtons", options);
		all.soundButton = Toggle("SoundButton", all);
		all.musicButton = Toggle("MusicButton", all);
		options.wpPlatformPanel = wp;
		options.allPlatformsPanel = all;
		root.SetActive(true);
		return options;
	}

	static UICheatGameButtons CheatButtons()
	{
		GameObject root = Inactive("CheatButtons");
		UICheatGameButtons cheats = root.AddComponent<UICheatGameButtons>();
		cheats.unlockButton = Make<tk2dUIItem>("Unlock", cheats);
		cheats.resetButton = Make<tk2dUIItem>("Reset", cheats);
		root.SetActive(true);
		return cheats;
	}

	static LanguageSwitcher Switcher()
	{
		// The switcher wakes with its toggle and text already set, so it can show the language
		// code or hide itself straight away.
		GameObject root = Inactive("LanguageSwitcher");
		LanguageSwitcher switcher = root.AddComponent<LanguageSwitcher>();
		switcher.toggle = Toggle("Toggle", switcher);
		switcher.buttonText = Make<tk2dTextMesh>("Text", switcher);
		root.SetActive(true);
		return switcher;
	}

	static BELRIVEXLocalizedTextMesh Label(string id, bool ansiOnly)
	{
		// The text mesh is added before the localized label, and the ID and ansiOnly are set
		// before activation, so the label has both when it wakes.
		GameObject root = Inactive("Label");
		root.AddComponent<tk2dTextMesh>();
		BELRIVEXLocalizedTextMesh label = root.AddComponent<BELRIVEXLocalizedTextMesh>();
		label.localizationID = id;
		label.ansiOnly = ansiOnly;
		root.SetActive(true);
		return label;
	}

	/// <summary>Boots the game and loads the main menu (with its loading screen) as the level select's back does.</summary>
	static MainMenuController BootToMainMenu()
	{
		// The loading, credits and main menu scenes must be registered before Boot, so the loader
		// can build them by name.
		RegisterLoadingScene();
		Engine.RegisterScene("UICredits", () =>
		{
			UICredits credits = Make<UICredits>("UICredits");
			credits.content = Child("Content", credits);
			credits.versionText = Make<tk2dTextMesh>("Version", credits.content.transform);
			credits.buttons = new[] { Make<tk2dUIItem>("Support_Button", credits.content.transform) };
		});
		Engine.RegisterScene(MainMenuController.sceneName, () =>
		{
			MainMenuController menu = Make<MainMenuController>("MainMenu");
			menu.notifications = Toggle("Notifications", menu);
			// Each menu button is named after its role. Tests find the More Games button by its
			// name.
			menu.menuButtons = new[] { "StartButton", "MoreGamesButton", "CreditsButton" }
				.Select(name => Make<tk2dUIItem>(name, menu)).ToArray();
		});
		// One frame after Boot, LoadMenu starts the load through the loading screen. Four seconds
		// then lets it finish before the new instance is returned.
		Boot();
		Engine.RunFrame();
		MainMenuController.LoadMenu();
		Run(4);
		return MainMenuController.GetInstance();
	}


	static void RegisterRatingScene()
	{
		Engine.RegisterScene("UIRating", () =>
		{
			UIRating rating = Make<UIRating>("UIRating");
			rating.content = Child("Content", rating);
			// The button names Yes, Remind and No are what Button() looks up.
			rating.buttons = new[] { "Yes", "Remind", "No" }
				.Select(name => Make<tk2dUIItem>(name, rating.content.transform)).ToArray();
		});
	}

	/// <summary>The review asked after an easy win, shown over the given screen.</summary>
	static UIRating ShowRatingFrom(GameStateController.State state)
	{
		RegisterRatingScene();
		// The state is set to Level before the requested one, so the rating opens over a state
		// reached from a level, and closing it returns there.
		GameStateController.Instance.SetState(GameStateController.State.Level);
		GameStateController.Instance.SetState(state);
		BELRIVEXReviewRequest review = BELRIVEXReviewRequest.GetInstance();
		review.RequestReview("LevelConfig_5_Kidney");
		review.PreloadReview();
		review.OnShowReviewRequest();
		Run(1.5f);
		UIRating rating = UIRating.GetInstance();
		Assert.Equal(UIAnimatedWindowStatus.Shown, rating.status);
		return rating;
	}

	static tk2dUIItem Button(UIRating rating, string name)
	{
		// Single throws unless exactly one rating button has that name.
		return rating.buttons.Single(b => b.name == name);
	}
}
