/*
 * Builds each meta window's scene by hand in a registered builder, then opens it in a fixed order:
 * localization, scene registration, the window's LoadScene, three frames, Show and one second of
 * run time. The tests click through upgrades, shop, diamonds shop, heroes room and encyclopedia
 * and check pills, diamonds, Storage keys and window or game state. Purchases are asserted both on
 * Player's counts and on the stored keys, and sells or resets must remove those keys. The last
 * tests cover GameData's level results, including how replays credit pills.
 */
using UI;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

/// <summary>
/// The meta economy: upgrades (pills), shop, diamonds shop, heroes room (diamonds), encyclopedia
/// and the saved level results. Each window is built as its scene holds it and loaded by its own
/// LoadScene.
/// </summary>
public class EconomyTests : GameTest
{
	// ---- upgrades menu ----

	[Fact]
	public void UpgradesMenuBuysWithPillsKeepsTheUpgradeAndResetRefunds()
	{
		// Level 1 costs 2 and level 2 costs 3, so four pills buy only level 1.
		Player.GetInstance().pills = 4;
		UpgradesMenu menu = OpenUpgrades();
		Upgrades.UpgradeIcon level1 = menu.icons[0], level2 = menu.icons[1];

		level1.GetComponent<tk2dUIItem>().SimulateClick();
		menu.buyButton.SimulateClick();

		Assert.Equal(2, Player.GetInstance().pills);
		// A bought level is stored under the icon's id, which the next assert shows is
		// Adrenaline.Level1.
		Assert.Equal(1, Storage.GetInt(level1.id));
		Assert.Equal(1, Storage.GetInt("Adrenaline.Level1"));

		// Level 2 costs 3: with 2 pills left the buy button stays hidden and a click does nothing.
		level2.GetComponent<tk2dUIItem>().SimulateClick();
		Assert.False(menu.buyButton.gameObject.activeSelf);
		menu.buyButton.SimulateClick();
		Assert.Equal(2, Player.GetInstance().pills);
		Assert.False(level2.bought);

		// Reset asks first, its buttons reading the texts it set; Yes returns every upgrade and its pills.
		menu.cancelButton.SimulateClick();
		Run(1f);
		Assert.Equal("No", UIAlertBox.GetInstance().buttonLeftText.buttonText.text);
		Assert.Equal("Yes", UIAlertBox.GetInstance().buttonRightText.buttonText.text);
		UIAlertBox.GetInstance().buttonRight.SimulateClick();
		Run(1f);
		// Yes refunds level 1's 2 pills, back to 4, and deletes its stored key.
		Assert.Equal(4, Player.GetInstance().pills);
		Assert.False(level1.bought);
		Assert.False(Storage.HasKey("Adrenaline.Level1"));
		AssertNoException();
	}

	[Fact]
	public void UpgradeTreeBuysParentsFirstAndSellsChildrenFirst()
	{
		// Five pills are exactly 2 + 3, enough for both levels, leaving 0.
		Player.GetInstance().pills = 5;
		UpgradesMenu menu = OpenUpgrades();
		tk2dUIItem level1 = menu.icons[0].GetComponent<tk2dUIItem>(), level2 = menu.icons[1].GetComponent<tk2dUIItem>();

		// Level 2 is affordable but waits for level 1.
		level2.SimulateClick();
		// The disabled button stands in for Buy while the parent level is unbought.
		Assert.True(menu.disabledButton.gameObject.activeSelf);
		Assert.False(menu.buyButton.gameObject.activeSelf);

		level1.SimulateClick();
		menu.buyButton.SimulateClick();
		level2.SimulateClick();
		menu.buyButton.SimulateClick();
		Assert.Equal(0, Player.GetInstance().pills);

		// Level 1 can't be sold under a bought level 2; selling level 2 refunds it and drops its rank only.
		level1.SimulateClick();
		Assert.False(menu.sellButton.gameObject.activeSelf);
		level2.SimulateClick();
		menu.sellButton.SimulateClick();
		// The refund is level 2's 3 pills, from 0 to 3, and level 1 stays bought.
		Assert.Equal(3, Player.GetInstance().pills);
		Assert.False(menu.icons[1].bought);
		Assert.False(Storage.HasKey("Adrenaline.Level2"));
		Assert.Equal(1, Storage.GetInt("Adrenaline.Level1"));
		AssertNoException();
	}

	// ---- shop ----

	[Fact]
	public void ShopBuysAnItemWithDiamondsAndRefusesWhenTooFew()
	{
		// Health costs 200, so 300 diamonds pay for one purchase only; the icon starts with a
		// count of 1.
		Player.GetInstance().diamonds = 300;
		UIShop shop = OpenShop();
		Upgrades.UIShopIcon health = shop.GetComponentInChildren<Upgrades.UIShopIcon>();
		Assert.Equal(1, health.boughtCount);

		// A click beside the icons takes the selection off, and the buy button with it.
		health.GetComponent<tk2dUIItem>().SimulateClick();
		// A press and release that hits no item counts as a click beside the icons.
		Engine.SetMouseButton(0, true);
		Engine.RunFrame();
		Engine.SetMouseButton(0, false);
		Engine.RunFrame();
		Assert.False(shop.buyButton.gameObject.activeSelf);

		health.GetComponent<tk2dUIItem>().SimulateClick();
		shop.buyButton.SimulateClick();
		Assert.Equal(100, Player.GetInstance().diamonds);
		// The count is stored under the icon's key and shown in its counter: 1 + 1 = 2.
		Assert.Equal(2, Storage.GetInt("US_Icon_Health"));
		Assert.Equal("2", health.boughtCounter.boughtCount.text);

		// Health costs 200: with 100 left the buy button is hidden and a click buys nothing.
		shop.buyButton.SimulateClick();
		Assert.Equal(100, Player.GetInstance().diamonds);
		Assert.Equal(2, health.boughtCount);
		AssertNoException();
	}

	// ---- diamonds shop ----

	[Fact]
	public void DiamondsShopShowsFromTheShopAndAPurchaseStaysUnpaid()
	{
		Player.GetInstance().diamonds = 300;
		UIShop shop = OpenShop();
		UIDiamondsShop diamondsShop = UIDiamondsShop.GetInstance();

		// MoreGems opens the diamonds shop and moves the game state to InAppShop; Done restores
		// Shop.
		Button(shop.buttons, "MoreGems").SimulateClick();
		Run(1f);
		Assert.Equal(UIAnimatedWindowStatus.Shown, diamondsShop.status);
		Assert.Equal(GameStateController.State.InAppShop, GameStateController.Instance.state);

		Button(diamondsShop.buttons, "inapp1").SimulateClick();
		Run(1f);
		// The pack's button only starts a purchase; diamonds change only when a purchase is
		// reported, as in the next test.
		Assert.Equal(300, Player.GetInstance().diamonds);

		Button(diamondsShop.buttons, "Done").SimulateClick();
		Run(1f);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, diamondsShop.status);
		Assert.Equal(GameStateController.State.Shop, GameStateController.Instance.state);
		AssertNoException();
	}

	[Fact]
	public void AReportedPurchaseCreditsItsPackAndARefundTakesItBack()
	{
		Player.GetInstance().diamonds = 300;
		OpenShop();
		UIDiamondsShop diamondsShop = UIDiamondsShop.GetInstance();

		// Pack inapp2 adds 8000 (300 → 8300), an unknown id adds nothing, and the refund subtracts
		// the same 8000.
		diamondsShop.OnPurchase(new Soomla.Store.PurchasableVirtualItem("inapp2", "Pack"));
		Assert.Equal(8300, Player.GetInstance().diamonds);
		diamondsShop.OnPurchase(new Soomla.Store.PurchasableVirtualItem("inapp9", "Unknown"));
		Assert.Equal(8300, Player.GetInstance().diamonds);
		diamondsShop.OnPurchaseRefund(new Soomla.Store.PurchasableVirtualItem("inapp2", "Pack"));
		Assert.Equal(300, Player.GetInstance().diamonds);
	}

	// ---- heroes room ----

	[Fact]
	public void HeroesRoomBuysAHeroWithDiamondsSelectsOneAndSpendsHeroPoints()
	{
		Player.GetInstance().diamonds = 1500;
		// The general is set to level 3 before the room loads, so it has three points to spend.
		Global.Config.Heroes.BloodplateGeneral.level = 3;
		UI.Heroes.UIHeroesRoom room = OpenHeroesRoom();
		UI.Heroes.HeroesController heroes = UI.Heroes.HeroesController.GetInstance();
		Assert.Equal("BloodplateGeneral", heroes.boughtHeroID);

		Hero(room, "Nanobot").uiItem.SimulateClick();
		room.buyButton.SimulateClick();
		// Nanobot costs 1000 (1500 → 500), and buying it also makes it the selected hero.
		Assert.Equal(500, Player.GetInstance().diamonds);
		Assert.True(Hero(room, "Nanobot").bought);
		Assert.Equal("Nanobot", heroes.boughtHeroID);

		Hero(room, "BloodplateGeneral").uiItem.SimulateClick();
		room.selectButton.SimulateClick();
		Assert.Equal("BloodplateGeneral", heroes.boughtHeroID);

		// Level 3 gives three points: one each for lives (+5), attack (+0.5) and speed (+0.05).
		room.addLivesButton.GetComponent<tk2dUIItem>().SimulateClick();
		room.addAttackButton.GetComponent<tk2dUIItem>().SimulateClick();
		room.addSpeedButton.GetComponent<tk2dUIItem>().SimulateClick();
		Heroes.HeroConfigBase general = Global.Config.Heroes.BloodplateGeneral;
		Assert.Equal(145f, general.lives);
		Assert.Equal(1.5f, general.attack);
		// Speed is compared to four decimals because the float sum is not exact.
		Assert.Equal(0.25f, general.speed, 4);
		// The lives text shows two decimals.
		Assert.Equal("145.00", room.livesText.text);
		Assert.Equal(0f, general.remainingPoints);
		AssertNoException();
	}

	[Fact]
	public void AHeroTooDearIsRefusedAndAnUnboughtHeroTakesNoPoints()
	{
		Player.GetInstance().diamonds = 500;
		Global.Config.Heroes.Hovercraft.level = 3;
		UI.Heroes.UIHeroesRoom room = OpenHeroesRoom();

		Hero(room, "Hovercraft").uiItem.SimulateClick();
		// 500 diamonds are too few for the Hovercraft, so its buy button is hidden and the clicks
		// that follow change nothing.
		Assert.False(room.buyButton.gameObject.activeSelf);
		room.buyButton.SimulateClick();
		room.addLivesButton.GetComponent<tk2dUIItem>().SimulateClick();
		Assert.Equal(500, Player.GetInstance().diamonds);
		Assert.False(Hero(room, "Hovercraft").bought);
		Assert.Equal(300f, Global.Config.Heroes.Hovercraft.lives);
		// An unbought hero keeps all three points and its lives.
		Assert.Equal(3f, Global.Config.Heroes.Hovercraft.remainingPoints);
	}

	[Fact]
	public void HeroPointsRunOutAtTheHeroLevel()
	{
		// The general is left at level 1, so it has a single point.
		UI.Heroes.UIHeroesRoom room = OpenHeroesRoom();

		// A level 1 hero has one point: lives take it, attack gets nothing.
		room.addLivesButton.GetComponent<tk2dUIItem>().SimulateClick();
		room.addAttackButton.GetComponent<tk2dUIItem>().SimulateClick();
		Assert.Equal(145f, Global.Config.Heroes.BloodplateGeneral.lives);
		Assert.Equal(1f, Global.Config.Heroes.BloodplateGeneral.attack);
		// With no points left, the attack button is shown as deactivated.
		Assert.True(room.addAttackButton.isDeactivated);
	}

	// ---- encyclopedia ----

	[Fact]
	public void EncyclopediaOpensCategoriesAndStepsThroughPages()
	{
		UIEncyclopedia encyclopedia = OpenEncyclopedia();
		// Enemies has two pages and Buildings one, as the builder in OpenEncyclopedia makes them.
		UI.Encyclopedia.UIEncyclopediaCategory enemies = encyclopedia.categories[0], buildings = encyclopedia.categories[1];
		Assert.Equal(GameStateController.State.Encyclopedia, GameStateController.Instance.state);
		Assert.True(enemies.pages[0].gameObject.activeSelf);
		Assert.False(enemies.pages[1].gameObject.activeSelf);
		Assert.True(encyclopedia.nextButton.gameObject.activeSelf);

		encyclopedia.nextButton.SimulateClick();
		Assert.False(enemies.pages[0].gameObject.activeSelf);
		Assert.True(enemies.pages[1].gameObject.activeSelf);
		// Next hides on the last page, and Back returns to the first.
		Assert.False(encyclopedia.nextButton.gameObject.activeSelf);
		Button(encyclopedia.buttons, "Back").SimulateClick();
		Assert.True(enemies.pages[0].gameObject.activeSelf);

		// A page's button opens the category of its name.
		enemies.pages[0].buttons[0].SimulateClick();
		Assert.Same(buildings, encyclopedia.currCategory);
		Assert.False(enemies.gameObject.activeSelf);
		Assert.True(buildings.gameObject.activeSelf);
		Assert.True(buildings.pages[0].gameObject.activeSelf);

		Button(encyclopedia.buttons, "Done").SimulateClick();
		Run(1f);
		Assert.Equal(UIAnimatedWindowStatus.Hidden, encyclopedia.status);
		AssertNoException();
	}

	[Fact]
	public void EncyclopediaOverARunningLevelPausesItUntilClosed()
	{
		// The Level state is set before opening, so showing the encyclopedia pauses the game and
		// closing it resumes play.
		GameStateController.Instance.SetState(GameStateController.State.Level);
		UIEncyclopedia encyclopedia = OpenEncyclopedia();
		Assert.True(GameController.gamePaused);

		Button(encyclopedia.buttons, "Done").SimulateClick();
		Run(1f);
		Assert.False(GameController.gamePaused);
		Assert.Equal(GameStateController.State.Level, GameStateController.Instance.state);
	}

	// ---- saves ----

	[Fact]
	public void GameDataKeepsLevelResultsAndCreditsOnlyImprovedPills()
	{
		// The save uses the difficulty-suffixed name while the reads use the bare level name, and
		// both must reach the same record.
		GameData.GetInstance().SaveLevelData("Level_3_Medium", 2, UI.AboutLevel.UIDifficultySettings.Difficulty.Medium);
		Assert.Equal(2, Player.GetInstance().pills);
		Assert.Equal(2, Player.GetInstance().totalPills);

		// Read back by a new GameData, as after a restart.
		ResetSingleton<GameData>();
		GameData data = GameData.GetInstance();
		Assert.True(data.LevelCompleted("Level_3"));
		Assert.Equal(UI.AboutLevel.UIDifficultySettings.Difficulty.Medium, data.GetLevelCompletedDifficulty("Level_3"));
		Assert.Equal(2, data.GetLevelPillsCount("Level_3", UI.AboutLevel.UIDifficultySettings.Difficulty.Medium));

		// Replaying the same difficulty credits only the pills above the best, which a worse replay
		// keeps; an easier win keeps the difficulty.
		data.SaveLevelData("Level_3_Medium", 2, UI.AboutLevel.UIDifficultySettings.Difficulty.Medium);
		Assert.Equal(2, Player.GetInstance().pills);
		data.SaveLevelData("Level_3_Medium", 3, UI.AboutLevel.UIDifficultySettings.Difficulty.Medium);
		Assert.Equal(3, Player.GetInstance().pills);
		data.SaveLevelData("Level_3_Medium", 1, UI.AboutLevel.UIDifficultySettings.Difficulty.Medium);
		data.SaveLevelData("Level_3_Medium", 3, UI.AboutLevel.UIDifficultySettings.Difficulty.Medium);
		Assert.Equal(3, Player.GetInstance().pills);
		data.SaveLevelData("Level_3", 1, UI.AboutLevel.UIDifficultySettings.Difficulty.Easy);
		Assert.Equal(4, Player.GetInstance().pills);
		Assert.Equal(UI.AboutLevel.UIDifficultySettings.Difficulty.Medium, data.GetLevelCompletedDifficulty("Level_3"));
	}

	[Fact]
	public void AnUnplayedLevelReadsAsNotCompleted()
	{
		GameData data = GameData.GetInstance();
		Assert.False(data.LevelCompleted("Level_4"));
		// An unplayed level reads as difficulty -1 and 0 pills.
		Assert.Equal(-1, data.GetLevelCompletedDifficultyInt("Level_4"));
		Assert.Equal(0, data.GetLevelPillsCount("Level_4", UI.AboutLevel.UIDifficultySettings.Difficulty.Easy));
		Assert.Null(data.GetData(null));
	}

	// ---- scene builders ----

	static tk2dUIItem Button(tk2dUIItem[] buttons, string name)
	{
		// Array.Find returns null when no button has the name.
		return System.Array.Find(buttons, b => b.name == name);
	}

	static Transform Content(GameObject window, out GameObject content)
	{
		// Creates a Content child under the window and hands it back both as the out field and as
		// its transform.
		content = new GameObject("Content");
		content.transform.parent = window.transform;
		return content.transform;
	}

	static UIEncyclopedia OpenEncyclopedia()
	{
		BELRIVEXLocalization.GetInstance();
		Engine.RegisterScene("UIEncyclopedia", () =>
		{
			UIEncyclopedia encyclopedia = Make<UIEncyclopedia>("UIEncyclopedia");
			Transform content = Content(encyclopedia.gameObject, out encyclopedia.content);
			encyclopedia.nextButton = Make<tk2dUIItem>("Next", content);
			// The button list holds Next itself plus buttons named after each category.
			encyclopedia.buttons = new[] { Make<tk2dUIItem>("Done", content), Make<tk2dUIItem>("Back", content), encyclopedia.nextButton,
				Make<tk2dUIItem>("Enemies", content), Make<tk2dUIItem>("Buildings", content) };
			encyclopedia.categories = new[] { Category("Enemies", content, 2), Category("Buildings", content, 1) };
			// Only the first Enemies page gets a button; the others keep the empty array set in
			// Category.
			encyclopedia.categories[0].pages[0].buttons = new[] { Make<tk2dUIItem>("Buildings", encyclopedia.categories[0].pages[0]) };
		});
		UIEncyclopedia.LoadScene();
		Engine.RunFrames(3);
		UIEncyclopedia.GetInstance().Show();
		Run(1f);
		return UIEncyclopedia.GetInstance();
	}

	static UI.Encyclopedia.UIEncyclopediaCategory Category(string name, Transform parent, int numPages)
	{
		UI.Encyclopedia.UIEncyclopediaCategory category = Make<UI.Encyclopedia.UIEncyclopediaCategory>(name, parent);
		for (int i = 0; i < numPages; i++)
		{
			UI.Encyclopedia.UIEncyclopediaPage page = Make<UI.Encyclopedia.UIEncyclopediaPage>("Page" + i, category);
			// Each page starts with an empty button array, so a page without buttons has a value
			// to read rather than null.
			page.buttons = new tk2dUIItem[0];
			category.pages.Add(page);
		}
		return category;
	}

	static UI.Heroes.UIHeroesRoomHero Hero(UI.Heroes.UIHeroesRoom room, string name)
	{
		// Transform.Find searches only direct children by name, so each hero entry has to sit
		// directly under heroesContainer under its id.
		return room.heroesContainer.Find(name).GetComponent<UI.Heroes.UIHeroesRoomHero>();
	}

	static UI.Heroes.UIHeroesRoom OpenHeroesRoom()
	{
		BELRIVEXLocalization.GetInstance();
		Engine.RegisterScene("UIHeroesRoom", () =>
		{
			UI.Heroes.UIHeroesRoom room = Make<UI.Heroes.UIHeroesRoom>("UIHeroesRoom");
			Transform content = Content(room.gameObject, out room.content);
			room.heroTitle = Make<tk2dTextMesh>("Title", content);
			room.thumb = Make<tk2dSprite>("Thumb", content);
			room.bigThumbnail = Make<tk2dSprite>("BigThumbnail", content);
			room.pointsText = Make<tk2dTextMesh>("Points", content);
			room.levelText = Make<tk2dTextMesh>("Level", content);
			room.attackText = Make<tk2dTextMesh>("Attack", content);
			room.livesText = Make<tk2dTextMesh>("Lives", content);
			room.speedText = Make<tk2dTextMesh>("Speed", content);
			room.priceContainer = new GameObject("PriceContainer");
			room.priceContainer.transform.parent = content;
			room.priceText = Make<tk2dTextMesh>("Price", room.priceContainer.transform);
			room.selectedButton = Make<tk2dUIItem>("Selected", content);
			room.selectButton = Make<tk2dUIItem>("Select", content);
			room.buyButton = Make<tk2dUIItem>("Buy", content);
			room.levelProgressBar = Make<UIProgressbar>("LevelProgress", content);
			room.levelProgressBar.content = Make<tk2dSprite>("Bar", room.levelProgressBar);
			room.addLivesButton = AddButton("AddLives", content);
			room.addAttackButton = AddButton("AddAttack", content);
			room.addSpeedButton = AddButton("AddSpeed", content);
			room.buttons = new[] { Make<tk2dUIItem>("Done", content), Make<tk2dUIItem>("MoreGems", content),
				room.addLivesButton.GetComponent<tk2dUIItem>(), room.addAttackButton.GetComponent<tk2dUIItem>(), room.addSpeedButton.GetComponent<tk2dUIItem>() };
			room.buyHeroEffect = Make<UIAnimatedResource>("BuyHeroEffect", content);
			room.buyHeroEffect.baseContent = new GameObject("Diamond").transform;
			room.buyHeroEffect.baseContent.parent = room.buyHeroEffect.transform;
			room.heroesContainer = new GameObject("Heroes").transform;
			room.heroesContainer.parent = content;
			// The hero template carries a tk2dUIItem for clicks, plus select and buy frames.
			GameObject hero = new GameObject("HeroTemplate");
			hero.transform.parent = room.heroesContainer;
			hero.AddComponent<tk2dUIItem>();
			room.heroTemplate = hero.AddComponent<UI.Heroes.UIHeroesRoomHero>();
			room.heroTemplate.thumb = Make<tk2dSprite>("Thumb", hero.transform);
			room.heroTemplate.selectFrame = new GameObject("SelectFrame");
			room.heroTemplate.selectFrame.transform.parent = hero.transform;
			room.heroTemplate.buyFrame = new GameObject("BuyFrame");
			room.heroTemplate.buyFrame.transform.parent = hero.transform;
			room.comingSoonTemplate = Make<UI.Heroes.UIHeroesRoomTemplate>("ComingSoon", room.heroesContainer);
		});
		// The shop and diamonds shop scenes are registered as well, as OpenShop does.
		RegisterShop();
		UI.Heroes.UIHeroesRoom.LoadScene();
		Engine.RunFrames(3);
		UI.Heroes.UIHeroesRoom.GetInstance().Show();
		Run(1f);
		return UI.Heroes.UIHeroesRoom.GetInstance();
	}

	static UIDeactivableButton AddButton(string name, Transform parent)
	{
		// The add button gets its own tk2dUIItem and separate active and inactive sprites; it is
		// returned as the UIDeactivableButton the room stores.
		UIHeroesRoomAddButton button = Make<UIHeroesRoomAddButton>(name, parent);
		button.gameObject.AddComponent<tk2dUIItem>();
		button.activeSprite = Make<tk2dSprite>("Active", button);
		button.inactiveSprite = Make<tk2dSprite>("Inactive", button);
		return button;
	}

	static UIShop OpenShop()
	{
		BELRIVEXLocalization.GetInstance();
		RegisterShop();
		UIShop.LoadScene();
		Engine.RunFrames(3);
		UIShop.GetInstance().Show();
		Run(1f);
		return UIShop.GetInstance();
	}

	static void RegisterShop()
	{
		// The shop scene holds one Health icon with its price, frames and bought counter; the
		// diamonds shop has only Done and the inapp1 pack.
		Engine.RegisterScene("UIShop", () =>
		{
			UIShop shop = Make<UIShop>("UIShop");
			Transform content = Content(shop.gameObject, out shop.content);
			shop.buttons = new[] { Make<tk2dUIItem>("Done", content), Make<tk2dUIItem>("MoreGems", content) };
			shop.buyButton = Make<tk2dUIItem>("Buy", content);
			shop.disabledBuyButton = Make<tk2dUIItem>("BuyDisabled", content);
			shop.upgradeTitle = Make<tk2dTextMesh>("Title", content);
			shop.upgradeDescription = Make<tk2dTextMesh>("Description", content);
			shop.priceText = Make<tk2dTextMesh>("Price", content);
			GameObject go = new GameObject("Health");
			go.transform.parent = content;
			go.AddComponent<tk2dUIItem>();
			// The tk2dUIItem is added before the UIShopIcon, so the icon has a clickable item on
			// the same object.
			Upgrades.UIShopIcon icon = go.AddComponent<Upgrades.UIShopIcon>();
			icon.priceText = Make<tk2dTextMesh>("Price", icon);
			icon.activeFrame = Make<tk2dSprite>("ActiveFrame", icon);
			icon.focusedFrame = Make<tk2dSprite>("FocusedFrame", icon);
			icon.boughtCounter = Make<UIShopBoughtCount>("BoughtCounter", icon);
			icon.boughtCounter.content = new GameObject("CounterContent");
			icon.boughtCounter.content.transform.parent = icon.boughtCounter.transform;
			icon.boughtCounter.boughtCount = Make<tk2dTextMesh>("Count", icon.boughtCounter.content.transform);
		});
		Engine.RegisterScene("UIDiamondsShop", () =>
		{
			UIDiamondsShop diamondsShop = Make<UIDiamondsShop>("UIDiamondsShop");
			Transform content = Content(diamondsShop.gameObject, out diamondsShop.content);
			diamondsShop.buttons = new[] { Make<tk2dUIItem>("Done", content), Make<tk2dUIItem>("inapp1", content) };
		});
	}

	static UpgradesMenu OpenUpgrades()
	{
		BELRIVEXLocalization.GetInstance();
		Engine.RegisterScene("UIUpgrades", () =>
		{
			UpgradesMenu menu = Make<UpgradesMenu>("UIUpgrades");
			// Content is made inline here; it is the same layout that the Content helper builds.
			Transform content = (menu.content = new GameObject("Content")).transform;
			content.parent = menu.transform;
			menu.title = Make<tk2dTextMesh>("Title", content);
			menu.upgradeDescription = Make<tk2dTextMesh>("Description", content);
			menu.pillsText = Make<tk2dTextMesh>("Pills", content);
			menu.doneButton = Make<tk2dUIItem>("Done", content);
			menu.cancelButton = Make<tk2dUIItem>("Reset", content);
			menu.buyButton = Make<tk2dUIItem>("Buy", content);
			menu.disabledButton = Make<tk2dUIItem>("Disabled", content);
			menu.sellButton = Make<tk2dUIItem>("Sell", content);
			menu.iconContainer = new GameObject("IconContainer").transform;
			menu.iconContainer.parent = content;
			Transform adrenaline = new GameObject("Adrenaline").transform;
			adrenaline.parent = content;
			Upgrades.UpgradeIcon level1 = UpgradeIcon<Upgrades.Adrenalines.Level1>("1", adrenaline);
			Upgrades.UpgradeIcon level2 = UpgradeIcon<Upgrades.Adrenalines.Level2>("2", adrenaline);
			// The tree is linked both ways: level 2 names its parent and level 1 lists it as a
			// child. Buying checks the parent, and selling checks the children.
			level2.parent = level1;
			level1.childs = new[] { level2 };
			menu.icons = new[] { level1, level2 };
		});
		RegisterAlertBox();
		UpgradesMenu.LoadScene();
		Engine.RunFrames(3);
		UpgradesMenu.GetInstance().Show();
		Run(1f);
		return UpgradesMenu.GetInstance();
	}

	static T UpgradeIcon<T>(string name, Transform bonus) where T : Upgrades.UpgradeIcon
	{
		GameObject go = new GameObject(name);
		go.transform.parent = bonus;
		go.AddComponent<tk2dUIItem>();
		T icon = go.AddComponent<T>();
		icon.activeFrame = Make<tk2dSprite>("ActiveFrame", icon);
		icon.inactiveFrame = Make<tk2dSprite>("InactiveFrame", icon);
		icon.focusedFrame = Make<tk2dSprite>("FocusedFrame", icon);
		icon.activeIcon = Make<tk2dSprite>("ActiveIcon", icon);
		icon.inactiveIcon = Make<tk2dSprite>("InactiveIcon", icon);
		icon.priceTextMesh = Make<tk2dTextMesh>("Price", icon);
		// Each icon starts with no children; OpenUpgrades then sets level 1's children.
		icon.childs = new Upgrades.UpgradeIcon[0];
		return icon;
	}

	internal static void RegisterAlertBox()
	{
		Engine.RegisterScene("UIAlertBox", () =>
		{
			UIAlertBox box = Make<UIAlertBox>("UIAlertBox");
			Transform content = (box.content = new GameObject("Content")).transform;
			content.parent = box.transform;
			box.title = Make<tk2dTextMesh>("Title", content);
			box.description = Make<tk2dTextMesh>("Description", content);
			// No is the left button and Yes the right; the reset test reads both texts and clicks
			// the right one.
			box.buttonLeft = Make<tk2dUIItem>("No", content);
			box.buttonRight = Make<tk2dUIItem>("Yes", content);
			box.buttonLeftText = ButtonText(box.buttonLeft);
			box.buttonRightText = ButtonText(box.buttonRight);
			box.pillsContainer = new GameObject("Pills");
			box.pillsContainer.transform.parent = content;
			box.pillsText = Make<tk2dTextMesh>("PillsText", box.pillsContainer.transform);
		});
	}

	static FitButtonToText ButtonText(Component button)
	{
		// FitButtonToText carries the button's up and down sprites and the text mesh whose text
		// the alert box sets.
		FitButtonToText fit = button.gameObject.AddComponent<FitButtonToText>();
		fit.upSprite = Make<tk2dSlicedSprite>("Up", button);
		fit.downSprite = Make<tk2dSlicedSprite>("Down", button);
		fit.buttonText = Make<tk2dTextMesh>("Text", button);
		return fit;
	}
}
