/*
 * Tests the level-select map and the windows it opens, with every scene built in code.
 * RegisterLevelSelect builds one LevelSelector per level name, plus the controller and its menu
 * buttons. RegisterWindows builds the about-level, upgrades, encyclopedia, shop and heroes-room
 * windows. OpenLevelSelect registers both, boots and loads the map. Tests then drive the UI with
 * Click, which presses the first active tk2dUIItem with a given name, advance time with Run, and
 * check window status, difficulty, pills and markers. Saved progress is written through GameData
 * before the map is opened, so it is in place when the map loads.
 */
using System.Linq;
using System.Reflection;
using Levels;
using UI;
using UI.AboutLevel;
using UI.Encyclopedia;
using UI.Heroes;
using UI.LevelSelect;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

public class LevelSelectTests : GameTest
{
	// A selector opens the about-level screen; the menu buttons open their windows.
	[Fact]
	public void SelectorAndMenuButtonsOpenTheirWindows()
	{
		LevelSelectController controller = OpenLevelSelect("Level_1_Mouth", "Level_2_Larynx");

		// Each selector's button object is named after its level, so clicking selector 1 by name
		// opens the about-level screen for Level_2_Larynx.
		Click(controller.selectors[1].name);
		Run(1f);
		Assert.Equal(UIAnimatedWindowStatus.Shown, UIAboutLevel.GetInstance().status);
		Assert.Equal("Level_2_Larynx", UIAboutLevel.GetInstance().selectedLevelName);
		Click("Close");
		Run(1f);

		// Each of these windows was loaded with the map; AssertOpens shows it with its button and
		// hides it with Done.
		AssertOpens<UpgradesMenu>("Upgrades");
		AssertOpens<UIEncyclopedia>("Encyclopedia");
		AssertOpens<UIShop>("Shop");
		AssertOpens<UIHeroesRoom>("Heroes");
		AssertNoException();
	}

	// Under ConfigDebug.allLevelsUnlocked every level is open; a node shows the difficulty and
	// the Easy pills that GameData saved for it.
	[Fact]
	public void SelectorsShowTheSavedProgress()
	{
		// Level 1 gets two pills on Easy and one on Medium, the Medium entry saved under the
		// "_Medium" scene name; level 2 gets nothing.
		GameData.GetInstance().SaveLevelData("Level_1_Mouth", 2, UIDifficultySettings.Difficulty.Easy);
		GameData.GetInstance().SaveLevelData("Level_1_Mouth_Medium", 1, UIDifficultySettings.Difficulty.Medium);
		LevelSelectController controller = OpenLevelSelect("Level_1_Mouth", "Level_2_Larynx");
		LevelSelector played = controller.selectors[0], fresh = controller.selectors[1];

		Assert.Equal(2, controller.numUnlockedLevels);
		// Markers are read in Easy, Medium, Hard order: the played level shows only Medium, and
		// the fresh one shows only Easy.
		Assert.Equal(new[] { false, true, false }, Markers(played));
		Assert.Equal(new[] { true, true, false }, played.pills.pills.Select(p => p.activeGO.activeSelf));
		Assert.Equal(new[] { true, false, false }, Markers(fresh));
		Assert.Equal(new[] { false, false, false }, fresh.pills.pills.Select(p => p.activeGO.activeSelf));
		// Only the level with no progress has its way object shown.
		Assert.True(fresh.wayGO.activeSelf);
		Assert.False(controller.shopButton.content.activeSelf);   // from four levels on
		AssertNoException();
	}

	// The upgrades and shop windows lock the map while shown: other buttons and the nodes
	// are ignored until the window is hidden.
	[Fact]
	public void UpgradesAndShopLockTheMapWhileShown()
	{
		LevelSelectController controller = OpenLevelSelect("Level_1_Mouth");

		// Each window is opened in turn; while it is shown, a click on another menu button and a
		// click on a node must both be ignored.
		foreach (string button in new[] { "Upgrades", "Shop" })
		{
			Click(button);
			Run(1f);
			Assert.True(controller.levelSelectDisabled);
			Assert.True(controller.contentCamera.freezed);
			Click("Encyclopedia");
			Click("Level_1_Mouth");
			Run(1f);
			Assert.Equal(UIAnimatedWindowStatus.Hidden, UIEncyclopedia.GetInstance().status);
			Assert.Equal(UIAnimatedWindowStatus.Hidden, UIAboutLevel.GetInstance().status);

			// Click takes the first active item named Done, which relies on the hidden windows'
			// contents being inactive, so it reaches the window just opened.
			Click("Done");
			Run(1f);
			Assert.False(controller.levelSelectDisabled);
			Assert.False(controller.contentCamera.freezed);
		}
		AssertNoException();
	}

	// A difficulty chosen on the about-level screen builds that level's config and passes it
	// to the level state; Start asks to load the level, which the protection check refuses.
	[Fact]
	public void StartAsksForTheChosenLevelWhichTheProtectionRefuses()
	{
		bool levelBuilt = false;
		// The builder only raises a flag, so the test can show that the Hard scene was never
		// loaded.
		Engine.RegisterScene("Level_2_Larynx_Hard", () => { levelBuilt = true; });
		OpenLevelSelect("Level_1_Mouth", "Level_2_Larynx");
		UIAboutLevel about = OpenAboutLevel("Level_2_Larynx");

		Click("Hard");
		Engine.RunFrame();   // the previous config goes at the end of the frame
		Assert.IsType<Waves.LevelConfig_2_Larynx_Hard>(about.tempPlaceholder.GetComponentInChildren<Waves.WaveConfig>());
		Assert.Equal(UIDifficultySettings.Difficulty.Hard, LevelStateController.GetInstance().difficulty);
		// LevelStateController holds the chosen difficulty and a pill maximum of 2 for Hard.
		Assert.Equal(2, LevelStateController.GetInstance().maxNumPills);
		Assert.False(about.difficultySettings.startButton.isDeactivated);   // allLevelsUnlocked
		Assert.False(about.difficultySettings.lockedDialog.content.activeSelf);

		Click("Start");
		// Five seconds gives a level load time to happen; levelBuilt stays false and the map scene
		// is still the loaded one.
		Run(5f);
		Assert.False(levelBuilt);
		Assert.Equal(LevelSelectController.sceneName, Application.loadedLevelName);
		Assert.NotNull(LevelSelectController.GetInstance());
		Assert.Equal(0, LevelSelectController.currLevelIdToLoad);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, about.status);
		AssertNoException();
	}

	// The screen opens on the difficulty after the highest one completed (the last when all
	// are), with its pills still to gain; closing returns to Easy.
	[Fact]
	public void AboutLevelOpensOnTheNextDifficultyWithItsPills()
	{
		// Level 1 has all three Easy pills, so it opens on Medium; level 2 has Hard done, the last
		// difficulty, so it opens on Hard.
		GameData.GetInstance().SaveLevelData("Level_1_Mouth", 3, UIDifficultySettings.Difficulty.Easy);
		GameData.GetInstance().SaveLevelData("Level_2_Larynx_Hard", 1, UIDifficultySettings.Difficulty.Hard);
		OpenLevelSelect("Level_1_Mouth", "Level_2_Larynx");

		UIAboutLevel about = OpenAboutLevel("Level_1_Mouth");
		Assert.Equal(UIDifficultySettings.Difficulty.Medium, about.difficultySettings.selectedDifficulty);
		Assert.IsType<Waves.LevelConfig_1_Mouth_Medium>(about.tempPlaceholder.GetComponentInChildren<Waves.WaveConfig>());
		// Glows are read in the same Easy, Medium, Hard order as the buttons built in
		// RegisterWindows.
		Assert.Equal(new[] { false, true, false }, Glows(about));
		Click("Close");
		Run(1f);
		// Closing the window puts the selection back to Easy.
		Assert.Equal(UIDifficultySettings.Difficulty.Easy, about.difficultySettings.selectedDifficulty);

		about = OpenAboutLevel("Level_2_Larynx");
		Assert.Equal(UIDifficultySettings.Difficulty.Hard, about.difficultySettings.selectedDifficulty);
		Assert.Equal(new[] { false, false, true }, Glows(about));
		Assert.Equal(new[] { true, false, false }, about.pills.pills.Select(p => p.activeGO.activeSelf)); // 2 - 1 left
		AssertNoException();
	}

	// A level whose config class does not exist (4_Stomach has no Easy one) logs it and the
	// screen still opens.
	[Fact]
	public void MissingLevelConfigIsLoggedAndTheScreenStillOpens()
	{
		OpenLevelSelect("Level_4_Stomach");

		UIAboutLevel about = OpenAboutLevel("Level_4_Stomach");

		// The missing config is reported in the log, yet the window still reaches Shown.
		Assert.Contains("Unable to find config Waves.LevelConfig_4_Stomach", Log);
		Assert.Equal(UIAnimatedWindowStatus.Shown, about.status);
		// Medium has a config class, which lands in the placeholder after one frame.
		Click("Medium");
		Engine.RunFrame();
		Assert.IsType<Waves.LevelConfig_4_Stomach_Medium>(about.tempPlaceholder.GetComponentInChildren<Waves.WaveConfig>());
		AssertNoException();
	}

	[Fact]
	public void StartOnALevelWithoutAConfigStillAsksForTheLevel()
	{
		OpenLevelSelect("Level_4_Stomach");
		UIAboutLevel about = OpenAboutLevel("Level_4_Stomach");

		Click("Start");
		Run(1f);
		// Start still hides the screen even though no config was built for the opening difficulty.
		Assert.Equal(UIAnimatedWindowStatus.Hidden, about.status);
		AssertNoException();
	}

	// The pill warning of a late level, closed, leaves the map in the menu, so the next
	// about-level config keeps to its menu branches.
	[Fact]
	public void ClosingThePillWarningReturnsToTheMenu()
	{
		// The flag is cleared first, so the final assert shows that reopening level 11 from the
		// menu leaves it false.
		Buildings.OxygenBuilding.stopBuilding = false;
		EconomyTests.RegisterAlertBox();
		// Level_1 to Level_10 plus Level_11_Liver make eleven nodes, so level 11 is late enough to
		// raise the pill warning.
		OpenLevelSelect(Enumerable.Range(1, 10).Select(i => "Level_" + i).Append("Level_11_Liver").ToArray());
		OpenAboutLevel("Level_11_Liver");
		Click("Hard");
		Click("Start");
		Run(1f);
		Assert.Equal(UIAnimatedWindowStatus.Shown, UIAlertBox.GetInstance().status);

		// The left button closes the alert; afterwards the state is LevelSelect and isInMenu is
		// true.
		UIAlertBox.GetInstance().buttonLeft.SimulateClick();
		Run(1f);
		Assert.Equal(GameStateController.State.LevelSelect, GameStateController.Instance.state);
		Assert.True(GameController.isInMenu);
		OpenAboutLevel("Level_11_Liver");
		Click("Hard");
		Assert.False(Buildings.OxygenBuilding.stopBuilding);
		AssertNoException();
	}

	// ---- the scenes, as they hold their objects ----

	static LevelSelectController OpenLevelSelect(params string[] levels)
	{
		// The localization instance is created before any scene is registered or loaded.
		BELRIVEXLocalization.GetInstance();
		RegisterLevelSelect(levels);
		RegisterWindows();
		Boot();
		Application.LoadLevel(LevelSelectController.sceneName);
		// Two seconds let the map scene load and wake before the controller is fetched.
		Run(2f);
		return LevelSelectController.GetInstance();
	}

	static UIAboutLevel OpenAboutLevel(string level)
	{
		Click(level);
		Run(1f);
		return UIAboutLevel.GetInstance();
	}

	/// <summary>Clicks the first live item of that name.</summary>
	static void Click(string name)
	{
		// Only items active in the hierarchy count, so buttons inside hidden content are skipped;
		// First throws when nothing matches, which fails the test.
		Object.FindObjectsOfType(typeof(tk2dUIItem)).Cast<tk2dUIItem>().First(i => i.name == name && i.gameObject.activeInHierarchy).SimulateClick();
	}

	/// <summary>The window that the level select loaded is shown by the button and closed by its Done.</summary>
	static void AssertOpens<T>(string button) where T : UIAnimatedWindow<T>
	{
		// The window must already exist before its button is pressed.
		Assert.False(MonoSingletonFromScene<T>.IsNull);
		T window = MonoSingletonFromScene<T>.Instance;
		Click(button);
		Run(1f);
		Assert.Equal(UIAnimatedWindowStatus.Shown, window.status);
		Click("Done");
		Run(1f);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, window.status);
	}

	static bool[] Markers(LevelSelector s)
	{
		// Returns whether each difficulty marker is active, in Easy, Medium, Hard order.
		return new[] { s.easyDifficulty, s.mediumDifficulty, s.hardDifficulty }.Select(m => m.gameObject.activeSelf).ToArray();
	}

	static bool[] Glows(UIAboutLevel about)
	{
		return about.difficultySettings.difficultyButtons.Select(b => b.glowSprite.gameObject.activeSelf).ToArray();
	}

	static GameObject Content(Component parent)
	{
		GameObject content = new GameObject("Content");
		content.transform.parent = parent.transform;
		return content;
	}

	static tk2dUIItem Button(string name, Component parent) { return Make<tk2dUIItem>(name, parent); }
	static tk2dTextMesh Text(string name, Component parent) { return Make<tk2dTextMesh>(name, parent); }
	static tk2dSprite Sprite(string name, Component parent) { return Make<tk2dSprite>(name, parent); }

	/// <summary>
	/// Builds three pills, each with its own active and inactive objects, and adds them to the
	/// controller's list in order.
	/// </summary>
	static TC Pills<TC, TP>(Component parent) where TC : PillsControllerBase<TP> where TP : PillBase
	{
		TC pills = Make<TC>("Pills", parent);
		for (int i = 0; i < 3; i++)
		{
			TP pill = Make<TP>("Pill" + i, pills);
			pill.activeGO = Content(pill);
			pill.inactiveGO = Content(pill);
			pills.pills.Add(pill);
		}
		return pills;
	}

	static void RegisterLevelSelect(string[] levels)
	{
		Engine.RegisterScene(LevelSelectController.sceneName, () =>
		{
			// The nodes wake before the controller, whose Awake sets them up.
			LevelSelector[] selectors = levels.Select(level =>
			{
				// The selector sits on a button named after its level, which is what lets
				// Click(level) press it.
				LevelSelector selector = Button(level, null).gameObject.AddComponent<LevelSelector>();
				selector.easyDifficulty = Sprite("Easy", selector);
				selector.mediumDifficulty = Sprite("Medium", selector);
				selector.hardDifficulty = Sprite("Hard", selector);
				selector.lastLevelGO = Content(selector);
				selector.wayGO = Content(selector);
				selector.pills = Pills<PillsController, UI.Pill>(selector);
				return selector;
			}).ToArray();

			LevelSelectController controller = Make<LevelSelectController>("LevelSelect");
			controller.UICamera = Make<Camera>("UICamera", controller);
			// The content camera is a separate root object, not a child of the controller.
			GameObject contentCamera = new GameObject("ContentCamera");
			contentCamera.AddComponent<Camera>();
			controller.contentCamera = contentCamera.AddComponent<LevelSelectCamera>();
			// These names are the ones Click uses for the menu buttons.
			controller.menuButtons = new[] { "Menu", "Upgrades", "Encyclopedia", "Shop", "Heroes" }.Select(n => Button(n, controller)).ToArray();
			controller.selectors = selectors;
			controller.shopButton = Make<UIShopButton>("ShopButton", controller);
			controller.shopButton.content = Content(controller.shopButton);
			controller.heroesRoomButton = Button("HeroesButton", controller).gameObject.AddComponent<UIHeroesRoomButton>();
		});
	}

	/// <summary>
	/// A window's object with its content. Where the content's components do work in Awake, they are
	/// added before the window (Window), so that they wake with the scene before the window hides
	/// its content, as a scene's objects all wake when it loads.
	/// </summary>
	static Transform WindowContent(string name)
	{
		return Content(new GameObject(name).transform).transform;
	}

	static T Window<T>(Transform content) where T : UIAnimatedWindow<T>
	{
		// The window goes on the content's parent, the root object that WindowContent created.
		T window = content.parent.gameObject.AddComponent<T>();
		window.content = content.gameObject;
		return window;
	}

	static void RegisterWindows()
	{
		Engine.RegisterScene("UIAboutLevel", () =>
		{
			Transform content = WindowContent("AboutLevel");
			// Following the rule above, the content's components are added before the window, so
			// they wake first.
			UIDifficultySettings settings = Make<UIDifficultySettings>("Difficulty", content);
			settings.title = Text("Title", settings);
			settings.lockedDialog = Make<UILockedModeDialog>("LockedDialog", settings);
			settings.lockedDialog.content = Content(settings.lockedDialog);
			settings.difficultyButtons = new[] { "Easy", "Medium", "Hard" }.Select(n =>
			{
				UIDifficultyButton b = Button(n, settings).gameObject.AddComponent<UIDifficultyButton>();
				b.glowSprite = Sprite("Glow", b);
				return b;
			}).ToArray();
			tk2dUIItem start = Button("Start", content);
			settings.startButton = start.gameObject.AddComponent<UIDeactivableButton>();
			settings.startButton.activeSprite = Sprite("Active", start);
			settings.startButton.inactiveSprite = Sprite("Inactive", start);
			UIGameRestrictions restrictions = Make<UIGameRestrictions>("Restrictions", content);
			restrictions.container = Content(restrictions).transform;
			PillsGainController pills = Pills<PillsGainController, UI.AboutLevel.Pill>(content);

			UIAboutLevel about = Window<UIAboutLevel>(content);
			about.difficultySettings = settings;
			about.restrictions = restrictions;
			about.pills = pills;
			// Start is the same item that carries the deactivable button, so the test's
			// Click("Start") presses the window's own button.
			about.buttons = new[] { Button("Close", content), start };
			about.levelNameText = Text("LevelName", content);
			about.leftPartTitle = Text("LeftTitle", content);
			about.rightPartTitle = Text("RightTitle", content);
			about.diamondsCountText = Text("Diamonds", content);
			// The placeholder is an empty child; the tests look for the chosen level's WaveConfig
			// beneath it.
			about.tempPlaceholder = Content(about).transform;
		});

		Engine.RegisterScene("UIUpgrades", () =>
		{
			// Here the window is added first, and its children are then placed under menu.content.
			UpgradesMenu menu = Window<UpgradesMenu>(WindowContent("Upgrades"));
			Transform content = menu.content.transform;
			menu.title = Text("Title", content);
			menu.upgradeDescription = Text("Description", content);
			menu.pillsText = Text("Pills", content);
			menu.doneButton = Button("Done", content);
			menu.cancelButton = Button("Reset", content);
			menu.buyButton = Button("Buy", content);
			menu.disabledButton = Button("Disabled", content);
			menu.sellButton = Button("Sell", content);
			menu.iconContainer = Content(content).transform;
			menu.icons = new Upgrades.UpgradeIcon[0];
		});

		Engine.RegisterScene("UIEncyclopedia", () =>
		{
			UIEncyclopedia encyclopedia = Window<UIEncyclopedia>(WindowContent("Encyclopedia"));
			Transform content = encyclopedia.content.transform;
			encyclopedia.categories = new UIEncyclopediaCategory[0];
			encyclopedia.nextButton = Button("Next", content);
			// The next button also appears in the buttons array, alongside Done.
			encyclopedia.buttons = new[] { Button("Done", content), encyclopedia.nextButton };
		});

		Engine.RegisterScene("UIShop", () =>
		{
			UIShop shop = Window<UIShop>(WindowContent("Shop"));
			Transform content = shop.content.transform;
			shop.buyButton = Button("Buy", content);
			shop.disabledBuyButton = Button("BuyDisabled", content);
			shop.buttons = new[] { Button("Done", content) };
		});

		Engine.RegisterScene("UIHeroesRoom", () =>
		{
			// As with the about-level screen, the heroes container, the hero template and the buy
			// effect are built before the window is added.
			Transform content = WindowContent("HeroesRoom");
			Transform heroes = Content(content).transform;
			UIHeroesRoomHero hero = Button("Hero", heroes).gameObject.AddComponent<UIHeroesRoomHero>();
			hero.selectFrame = Content(hero);
			hero.buyFrame = Content(hero);
			hero.thumb = Sprite("Thumb", hero);
			UIHeroesRoomTemplate comingSoon = Make<UIHeroesRoomTemplate>("ComingSoon", heroes);
			UIAnimatedResource buyEffect = Make<UIAnimatedResource>("BuyEffect", content);
			buyEffect.baseContent = Content(buyEffect).transform;

			UIHeroesRoom room = Window<UIHeroesRoom>(content);
			room.heroesContainer = heroes;
			room.heroTemplate = hero;
			room.comingSoonTemplate = comingSoon;
			room.buyHeroEffect = buyEffect;
			room.heroTitle = Text("Title", content);
			room.thumb = Sprite("Thumb", content);
			room.bigThumbnail = Sprite("BigThumb", content);
			room.pointsText = Text("Points", content);
			room.levelText = Text("Level", content);
			room.attackText = Text("Attack", content);
			room.livesText = Text("Lives", content);
			room.speedText = Text("Speed", content);
			room.priceText = Text("Price", content);
			room.priceContainer = Content(content);
			room.selectedButton = Button("Selected", content);
			room.selectButton = Button("Select", content);
			room.buyButton = Button("Buy", content);
			room.levelProgressBar = Make<UIProgressbar>("Progress", content);
			room.addLivesButton = Button("AddLives", content).gameObject.AddComponent<UIDeactivableButton>();
			room.addAttackButton = Button("AddAttack", content).gameObject.AddComponent<UIDeactivableButton>();
			room.addSpeedButton = Button("AddSpeed", content).gameObject.AddComponent<UIDeactivableButton>();
			room.buttons = new[] { Button("Done", content) };
		});
	}
}
