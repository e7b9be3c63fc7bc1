/*
 * xUnit tests of the bonus slots, the HUD shop and the bought hero, run on the level that
 * BonusScene builds. Each test loads the level, advances simulated time with Run, and acts through
 * button presses and world taps. It then checks bonus states, unit lives, Storage counts, building
 * speed bonuses or hero experience, and ends with AssertNoException. The constructor resets the
 * shared Path, seeds Random and clears the hero's stored progress, so that each test starts from
 * the same state.
 */
using Bonuses;
using UI.Heroes;
using NewUnits;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

public class BonusTests : GameTest
{
	public BonusTests()
	{
		// BuildLevel hands the Path singleton new nodes on every load, so the nodes from an
		// earlier test are cleared first.
		ResetSingleton<WayPointPathNavigation.Path>();
		// A fixed seed makes any random choices repeat the same way from run to run.
		Random.seed = 7;
		// The hero's config keeps the progress it has read; a fresh save has none.
		Global.Config.Heroes.BloodplateGeneral.totalEarnedPoints = 0;
		Global.Config.Heroes.BloodplateGeneral.earnedPoints = 0;
	}

	/// <summary>Loads the level and its HUD and waits until every bonus has charged (80 s).</summary>
	static BonusScene.Level LoadCharged(Vector2? placeAt = null)
	{
		var level = BonusScene.Load(placeAt);
		// The extra half second past 80 s makes sure every bonus is charged.
		Run(80.5f);
		return level;
	}

	/// <summary>Opens the HUD shop with its bonus button and clicks the item.</summary>
	static void UseShopItem(BonusScene.Level level, string name)
	{
		level.shop.uiItem.SimulateClick();
		// Each 0.3 s wait gives the shop window, and then the item, time to respond.
		Run(0.3f);
		level.items[name].GetComponent<tk2dUIItem>().SimulateClick();
		Run(0.3f);
	}

	/// <summary>
	/// A player who bought BloodplateGeneral in the heroes room loads the level: the game, once
	/// loaded, spawns the hero 3 s later.
	/// </summary>
	static HeroExpable LoadWithBoughtHero(out BonusScene.Level level)
	{
		HeroesController.GetInstance().SetBoughtHero("BloodplateGeneral");
		level = BonusScene.Load();
		// OnGameLoaded starts the hero's 3 s spawn delay; 3.5 s later the current hero is read.
		GameStateController.Instance.OnGameLoaded();
		Run(3.5f);
		return HeroesController.GetInstance().currHero;
	}

	[Fact]
	public void J15_BombOnThePathHitsTheEnemiesItReachesThenRecharges()
	{
		var level = LoadCharged();
		Assert.Equal(Bonus.State.Charged, level.bomb.state);
		// The first enemy walks for 4 s before the second one spawns at the start, so only the
		// first is near the point where the bomb lands.
		EnemyUnit near = BonusScene.SpawnEnemy(level);
		Run(4f);
		EnemyUnit far = BonusScene.SpawnEnemy(level);
		Run(0.1f);

		BonusScene.PressButton(level.bomb.uiItem);
		// The bomb lands 0.1 ahead of the near enemy on the path at y = 0. It reaches that enemy
		// but not the far one, as the lives checks below show.
		BonusScene.Tap(new Vector2(near.position.x + 0.1f, 0));
		Assert.Equal(Bonus.State.Set, level.bomb.state);
		Run(1.5f);

		Assert.True(near.lives < near.initLives);
		Assert.NotNull(Object.FindObjectOfType<Decals.Crater>());
		Assert.Equal(far.initLives, far.lives);
		Assert.Equal(Bonus.State.Charging, level.bomb.state);
		Run(20f);
		Assert.Equal(Bonus.State.Charged, level.bomb.state);
		AssertNoException();
	}

	[Fact]
	public void BombAwayFromThePathIsRefusedAndKeepsItsChargeButWithinItsReachOfThePathIsSet()
	{
		var level = LoadCharged();

		BonusScene.PressButton(level.bomb.uiItem);
		// (0, 0.5) is 0.5 from the path, beyond the allowed reach; (0, 0.12) below is within it.
		BonusScene.Tap(new Vector2(0, 0.5f));
		Run(0.1f);
		Assert.Equal(Bonus.State.Charged, level.bomb.state);
		Assert.True(level.bomb.bomb.invalidPositionSprite.gameObject.activeSelf);

		// Bomb.Explode allows 0.15 from the path.
		BonusScene.PressButton(level.bomb.uiItem);
		BonusScene.Tap(new Vector2(0, 0.12f));
		Assert.Equal(Bonus.State.Set, level.bomb.state);
		AssertNoException();
	}

	[Fact]
	public void LevelShowsOnlyTheBonusesItsConfigAndItsRestrictionsAllow()
	{
		// The test loads two levels, one after the other.
		var level = BonusScene.Load(null, "2_Larynx_Medium");   // bomb and electric shock
		Assert.Equal(Bonus.State.Charging, level.shock.state);
		Assert.Equal(Bonus.State.Disabled, level.adrenaline.state);
		Assert.False(level.adrenaline.container.activeSelf);
		Assert.True(level.shop.container.activeSelf);   // ConfigDebug.allLevelsUnlocked

		level = BonusScene.Load(null, "3_Lung_Hard");   // all, but its restriction: no adrenaline
		Assert.Equal(Bonus.State.Charging, level.shock.state);
		Assert.Equal(Bonus.State.Disabled, level.adrenaline.state);
		AssertNoException();
	}

	[Fact]
	public void OnlyOneBonusIsSelectedAtATimeAndPressingTheSelectedOneDropsIt()
	{
		var level = LoadCharged();

		BonusScene.PressButton(level.bomb.uiItem);
		// Pressing another bonus while the bomb is selected leaves the bomb selected and the
		// adrenaline merely charged.
		BonusScene.PressButton(level.adrenaline.uiItem);
		Assert.Equal(Bonus.State.Selected, level.bomb.state);
		Assert.Equal(Bonus.State.Charged, level.adrenaline.state);

		level.bomb.uiItem.SimulateClick();
		Assert.Equal(Bonus.State.Charged, level.bomb.state);
		Assert.False(level.bonuses.bonusActive);
		AssertNoException();
	}

	[Fact]
	public void ElectricShockWithoutEnemiesAndAdrenalineAwayFromBuildingsKeepTheirCharge()
	{
		// With the place at (0, 0.5), the adrenaline tap at (-1, -0.5) is about 1.41 away from the
		// building.
		var level = LoadCharged(new Vector2(0, 0.5f));
		BonusScene.Build(level);

		// There are no enemies yet, so the shock has nothing to hit and stays charged.
		level.shock.uiItem.SimulateClick();
		Run(0.1f);
		Assert.Equal(Bonus.State.Charged, level.shock.state);

		BonusScene.PressButton(level.adrenaline.uiItem);
		BonusScene.Tap(new Vector2(-1f, -0.5f));
		Run(0.1f);
		Assert.Equal(Bonus.State.Charged, level.adrenaline.state);
		Assert.Equal(0f, BonusScene.Building().speedBonusPercents);
		AssertNoException();
	}

	[Fact]
	public void J16_ElectricShockHitsEveryEnemyThenRecharges()
	{
		var level = LoadCharged();
		// The first enemy walks for 3 s before the second spawns, so the two stand at different
		// points.
		EnemyUnit first = BonusScene.SpawnEnemy(level);
		Run(3f);
		EnemyUnit second = BonusScene.SpawnEnemy(level);
		Run(0.1f);

		level.shock.uiItem.SimulateClick();

		// The lives are checked straight after the click, with no Run in between, so the shock's
		// damage is applied at once.
		Assert.True(first.electricShock.gameObject.activeSelf);
		Assert.True(first.lives < first.initLives);
		Assert.True(second.lives < second.initLives);
		Run(1f);
		Assert.Equal(Bonus.State.Charging, level.shock.state);
		Run(Global.Config.Upgrades.ElectricShock.RechargingTime.level0);
		Assert.Equal(Bonus.State.Charged, level.shock.state);
		AssertNoException();
	}

	[Fact]
	public void J17_AdrenalineInjectedOnABuildingSpeedsItUpForItsTimeThenRecharges()
	{
		var level = LoadCharged(new Vector2(0, 0.5f));
		Buildings.Building building = BonusScene.Build(level);

		BonusScene.PressButton(level.adrenaline.uiItem);
		// The tap is at the place's own position, where the building stands.
		BonusScene.Tap(new Vector2(0, 0.5f));

		Assert.Equal(Adrenaline.percentBonus, building.speedBonusPercents);
		Run(1f);
		Assert.Equal(Bonus.State.Charging, level.adrenaline.state);
		Run(level.adrenaline.activeTime);
		Assert.Equal(0f, building.speedBonusPercents);
		Run(Global.Config.Upgrades.Adrenaline.rechargingTime);
		Assert.Equal(Bonus.State.Charged, level.adrenaline.state);
		AssertNoException();
	}

	[Fact]
	public void J18_EachBoughtShopItemActsOnceAndIsSpent()
	{
		var level = BonusScene.Load(new Vector2(0, 0.5f));
		foreach (string item in BonusScene.ShopItems)
			Storage.SetInt("US_Icon_" + item, 1);
		Buildings.Building building = BonusScene.Build(level);
		Player player = Singleton<Player>.GetInstance();
		float oxygen = player.oxygen, lives = player.lives;

		UseShopItem(level, "Oxygen");
		UseShopItem(level, "Health");
		UseShopItem(level, "Golem");
		UseShopItem(level, "AllBonuses");
		UseShopItem(level, "Adrenaline");

		Assert.Equal(oxygen + Global.Config.Shop.Oxygen.addition, player.oxygen);
		Assert.Equal(lives + Global.Config.Shop.Health.addition, player.lives);
		Assert.Contains(level.units.defensiveUnits, unit => unit is NewUnits.Golem);
		Assert.Equal(Bonus.State.Charged, level.bomb.state);
		Assert.Equal(0.5f, building.speedBonusPercents);
		foreach (string item in BonusScene.ShopItems)
			Assert.Equal(0, Storage.GetInt("US_Icon_" + item));
		// Once the adrenaline's active time has passed, the speed bonus should be back to 0.
		Run(level.adrenaline.activeTime + 0.5f);
		Assert.Equal(0f, building.speedBonusPercents);

		// The Oxygen count is now 0, so a second use must leave the player's oxygen unchanged.
		UseShopItem(level, "Oxygen");
		Assert.Equal(oxygen + Global.Config.Shop.Oxygen.addition, player.oxygen);
		AssertNoException();
	}

	[Fact]
	public void ShopItemThatCannotActNowIsKept()
	{
		var level = BonusScene.Load();
		foreach (string item in BonusScene.ShopItems)
			Storage.SetInt("US_Icon_" + item, 1);

		UseShopItem(level, "Adrenaline");   // no building to speed up
		Singleton<Player>.GetInstance().lives = 0;
		UseShopItem(level, "Health");       // no lives left to heal
		Levels.LevelStateController.GetInstance().levelEnded = true;
		UseShopItem(level, "Oxygen");       // the level is over

		Assert.Equal(1, Storage.GetInt("US_Icon_Adrenaline"));
		Assert.Equal(1, Storage.GetInt("US_Icon_Health"));
		Assert.Equal(1, Storage.GetInt("US_Icon_Oxygen"));
		Assert.Equal(0f, Singleton<Player>.GetInstance().lives);
		AssertNoException();
	}

	[Fact]
	public void J20_BoughtHeroIsSpawnedMovesWhereSentAndGainsExperienceFromKills()
	{
		HeroExpable hero = LoadWithBoughtHero(out BonusScene.Level level);
		Assert.IsType<BloodplateGeneral>(hero);
		Assert.Contains(hero, level.units.defensiveUnits);

		// The wait lets the hero settle. Clicking the panel and then tapping sends the hero to
		// (-0.6, 0); the check after 6 s allows a distance of 0.1.
		Run(5f);
		level.heroPanel.uiItem.SimulateClick();
		BonusScene.Tap(new Vector2(-0.6f, 0));
		Run(6f);
		Assert.True(Vector2.Distance(hero.position, new Vector2(-0.6f, 0)) < 0.1f);

		float experience = hero.expTotalEarnedPoints;
		EnemyUnit enemy = BonusScene.SpawnEnemy(level);
		Run(15f);
		Assert.Equal(UnitState.Dead, enemy.state);
		Assert.True(hero.expTotalEarnedPoints > experience);
		AssertNoException();
	}

	[Fact]
	public void HeroFightsAnEnemyThatReusesTheObjectOfOneItKilled()
	{
		HeroExpable hero = LoadWithBoughtHero(out BonusScene.Level level);
		EnemyUnit killed = BonusScene.SpawnEnemy(level);
		Run(15f);
		float experience = hero.expTotalEarnedPoints, lives = Singleton<Player>.GetInstance().lives;
		// Assert.Same checks that the new enemy reuses the killed enemy's object. The unchanged
		// lives show that it never reached the path's end.
		Assert.Same(killed, BonusScene.SpawnEnemy(level));
		Run(15f);
		Assert.Equal(UnitState.Dead, killed.state);
		Assert.True(hero.expTotalEarnedPoints > experience);
		Assert.Equal(lives, Singleton<Player>.GetInstance().lives);
		AssertNoException();
	}

	[Fact]
	public void DeadHeroComesBackAfterItsRespawnTime()
	{
		HeroExpable hero = LoadWithBoughtHero(out BonusScene.Level level);

		hero.Kill();
		// One second before the respawn time the old hero is still current; two seconds later a
		// new one has replaced it.
		Run(hero.respawnRate - 1f);
		Assert.Same(hero, HeroesController.GetInstance().currHero);
		Run(2f);

		HeroExpable respawned = HeroesController.GetInstance().currHero;
		Assert.NotSame(hero, respawned);
		Assert.NotEqual(UnitState.Dead, respawned.state);
		Assert.Contains(respawned, level.units.defensiveUnits);
		Assert.DoesNotContain(hero, level.units.defensiveUnits);
		AssertNoException();
	}

	[Fact]
	public void HeroPanelLevelsTheHeroUpWhenKillsFillItsExperience()
	{
		HeroExpable hero = LoadWithBoughtHero(out BonusScene.Level level);
		Assert.Equal(1, hero.expLevel);

		// At most 20 enemies are spawned, 3 s apart, and the loop stops as soon as the hero
		// reaches level 2.
		for (int i = 0; i < 20 && hero.expLevel < 2; i++)
		{
			BonusScene.SpawnEnemy(level);
			Run(3f);
		}
		Assert.Equal(2, hero.expLevel);
		Assert.Equal("2", level.heroPanel.levelText.text);
		AssertNoException();
	}
}
