/*
 * Drives a level scene from BuildScene: actions are chosen on a place, game time is advanced with
 * Run, and the tests then check the buildings, the player's oxygen and the unit panel. Every test
 * but the shell test starts with Boot, and every test ends with AssertNoException. Oxygen values
 * are traced as arithmetic from the starting amount. A cannon costs 50 and its damage upgrade 110,
 * and selling returns half of what was spent.
 */
using Buildings;
using NewUnits;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

/// <summary>
/// Build, upgrade and sell, inspect and target, on a level scene built by BuildScene;
/// then the rules they rest on (oxygen, places and platforms, level caps, bonuses, the unit panel).
/// </summary>
public class BuildingTests : GameTest
{
	[Fact]
	public void BuildButtonBuildsTheBuildingAndSpendsItsOxygen()
	{
		Boot();
		PlaceController place = BuildScene.LoadLevel(oxygen: 120);

		BuildScene.Choose(place, "ShootingBuilding");
		// The asserts read the place only after two seconds of frames have run since the choice.
		Run(2f);

		Assert.IsType<ShootingBuilding>(place.building);
		// The new building is also the first entry of the controller's list, so building registers
		// it there as well as on the place.
		Assert.Same(place.building, BuildingsController.Instance.buildings[0]);
		// The cannon costs 50, so 120 - 50 = 70.
		Assert.Equal(70f, Singleton<Player>.GetInstance().oxygen);
		AssertNoException();
	}

	[Fact]
	public void UpgradeRaisesTheLevelAndSpendsOxygenAndSellRefundsHalf()
	{
		Boot();
		PlaceController place = BuildScene.LoadLevel(oxygen: 300);
		Player player = Singleton<Player>.GetInstance();
		BuildScene.Choose(place, "ShootingBuilding");
		Run(2f);
		Building building = place.building;

		BuildScene.Choose(place, "UpgradeDamage");
		Run(1f);
		Assert.Equal(1, building.level);
		// 300 - 50 for the build - 110 for the damage upgrade = 140.
		Assert.Equal(140f, player.oxygen);

		BuildScene.Choose(place, "Sell");
		Run(2f);
		// Unity's overloaded == makes a destroyed object compare equal to null, which Assert.Null
		// would not see, hence Assert.True.
		Assert.True(building == null);
		Assert.Empty(BuildingsController.Instance.buildings);
		Assert.Equal(140f + 80f, player.oxygen);   // half of 50 + 110
		AssertNoException();
	}

	[Fact]
	public void SelectingAUnitShowsItsPanelAndTargetSendsTheBuildingsAtIt()
	{
		Boot();
		// The unit panel comes back through the out parameter, so the test can read what a tap on
		// a unit shows.
		PlaceController place = BuildScene.LoadLevelWithUnits(oxygen: 100, out HUD.UIAboutUnitPanel panel);
		BuildScene.Choose(place, "ShootingBuilding");
		Run(2f);
		EnemyUnit unit = BuildScene.Spawn(UnitTypes.Angina_Pro);
		// The spawned unit gets half a second in play before it is tapped at its position.
		Run(0.5f);

		BuildScene.Tap(unit.position);
		Assert.True(panel.shown);
		Assert.Same(unit, panel.selectedUnit);
		Assert.Equal("Angina Pro", panel.unitName.text);

		// One click sets the controller's targetedUnit, turns the built cannon on that unit and
		// switches on the unit's own targetUnit mark.
		panel.targetUnit.targetUnitButton.SimulateClick();
		Assert.Same(unit, BuildingsController.Instance.targetedUnit);
		Assert.Same(unit, BuildScene.TargetOf(place.building));
		Assert.True(unit.targetUnit.gameObject.activeSelf);
		AssertNoException();
	}

	[Fact]
	public void TooLittleOxygenRefusesTheBuilding()
	{
		Boot();
		PlaceController place = BuildScene.LoadLevel(oxygen: 40);

		BuildScene.Choose(place, "ShootingBuilding");
		Run(2f);

		// 40 is below the cannon's 50, so no building appears and none of the oxygen is spent.
		Assert.True(place.building == null);
		Assert.Equal(40f, Singleton<Player>.GetInstance().oxygen);
		AssertNoException();
	}

	[Fact]
	public void ABuildingTypeThePlaceDoesNotAllowCannotBeBought()
	{
		Boot();
		// The setup callback edits the place's options while the level is built, here to bar the
		// blood elevator.
		PlaceController place = BuildScene.LoadLevel(oxygen: 500, setup: p => p.allowedBuildings = AllowedBuildingType.AllExceptBloodElevator);
		// The controls' buttons are indexed by casting the Controls.Button value, so this slot is
		// the elevator's build button.
		Controls.ControlButton elevator = place.controls.currentControl.buttons[(int)Controls.Button.BuildBloodElevator1];
		Assert.True(elevator.disabled);

		// The menu is opened first, then the disabled button's item is clicked directly rather
		// than through Choose, to show that the click itself is ignored.
		place.uiItem.SimulateClick();
		Run(0.5f);
		elevator.GetComponent<tk2dUIItem>().SimulateClick();
		Run(2f);

		Assert.True(place.building == null);
		Assert.Equal(500f, Singleton<Player>.GetInstance().oxygen);
		// The filter only disables the barred button; the cannon's button still sits in its own
		// slot.
		Assert.Equal("ShootingBuilding", place.controls.currentControl.buttons[(int)Controls.Button.BuildShootingBuilding1].name);
		AssertNoException();
	}

	[Fact]
	public void UnlockingALockedPlatformChargesItsPriceAndOpensTheBuyMenu()
	{
		Boot();
		// A locked place priced at 30 opens on the platform_unlock control instead of the build
		// menu.
		PlaceController place = BuildScene.LoadLevel(oxygen: 100, setup: p => { p.locked = true; p.price = 30; });
		Assert.Equal("platform_unlock", place.controls.currentControlID);

		BuildScene.Choose(place, "UnlockPlatform");
		Run(1f);
		Assert.False(place.platform.locked);
		Assert.True(place.platform.unlockedPlatform.activeSelf);
		Assert.False(place.platform.lockedPlatform.activeSelf);
		// 100 - 30 for the unlock = 70, and the platform swaps its locked object for the unlocked
		// one.
		Assert.Equal(70f, Singleton<Player>.GetInstance().oxygen);

		BuildScene.Choose(place, "ShootingBuilding");
		Run(2f);
		Assert.IsType<ShootingBuilding>(place.building);
		// 70 - 50 for the cannon = 20.
		Assert.Equal(20f, Singleton<Player>.GetInstance().oxygen);
		AssertNoException();
	}

	[Fact]
	public void OnlyOnePlacesMenuOpensAtATimeAndATapElsewhereClosesIt()
	{
		Boot();
		PlaceController second = null;
		// The extra callback adds a second place in the same scene; second is filled in by the
		// closure when the level loads.
		PlaceController first = BuildScene.LoadLevel(oxygen: 100, extra: () => {
			second = BuildScene.Place("Place2");
			second.transform.position = new Vector3(0.5f, 0.3f, 0);
		});

		first.uiItem.SimulateClick();
		Run(0.5f);
		second.uiItem.SimulateClick();
		Run(0.5f);
		// While the first menu is open, a click on the second place does not open its menu.
		Assert.True(first.controls.shown);
		Assert.False(second.controls.shown);

		// The tap at (-0.4, -0.4) is away from both places, so it closes the open menu and frees
		// the second place to open.
		BuildScene.Tap(new Vector3(-0.4f, -0.4f, 0));
		Run(0.5f);
		Assert.False(first.controls.shown);
		second.uiItem.SimulateClick();
		Run(0.5f);
		Assert.True(second.controls.shown);
		AssertNoException();
	}

	[Fact]
	public void HoveringABuildButtonShowsItsInfoWithThePlatformsBonus()
	{
		Boot();
		BuildScene.RegisterInfoIcon("IT_AttackIcon");
		// The platform's 20 % damage bonus is expected in the hover info, not only on a built
		// cannon.
		PlaceController place = BuildScene.LoadLevel(oxygen: 100, setup: p => p.damageBonus = 0.2f);
		place.uiItem.SimulateClick();
		Run(0.5f);

		// A hover alone, with no click, fills and shows the info table.
		BuildScene.Button(place, "ShootingBuilding").GetComponent<tk2dUIItem>().SimulateHoverOver();

		InfoTables.InfoTable table = place.controls.infoTable;
		Assert.True(table.shown);
		Assert.Equal("Cannon", table.title.text);
		Assert.Equal("Shoots the enemies in its range.", table.description.text);
		Assert.Equal("0.42", table.columnsContainer.GetComponentInChildren<InfoTables.InfoTableIcon>().text.text);   // 0.35 + 20 %
		AssertNoException();
	}

	[Fact]
	public void ThePlatformsBonusesGoToTheBuildingBuiltOnIt()
	{
		Boot();
		PlaceController place = BuildScene.LoadLevel(oxygen: 100, setup: p => { p.rangeBonus = 0.25f; p.damageBonus = 0.2f; p.speedBonus = 0.1f; });

		BuildScene.Choose(place, "ShootingBuilding");
		Run(2f);

		Building building = place.building;
		// xUnit's precision argument compares to four decimal places, since float sums such as
		// these are not exact.
		Assert.Equal(0.25f, building.radiusBonusPercents, 4);
		Assert.Equal(0.2f, building.damageBonusPercents, 4);
		Assert.Equal(0.1f, building.speedBonusPercents, 4);
		AssertNoException();
	}

	[Fact]
	public void AnOxygenBuildingAddsItsOxygenEveryTenSecondsOnceTheLevelRuns()
	{
		Boot();
		// Only the oxygen building may be built here.
		PlaceController place = BuildScene.LoadLevel(oxygen: 100, setup: p => p.allowedBuildings = AllowedBuildingType.OxygenBuildingOnly);
		Player player = Singleton<Player>.GetInstance();
		BuildScene.Choose(place, "OxygenBuilding");
		Run(12f);
		Assert.IsType<OxygenBuilding>(place.building);
		// 100 - 50 = 50; twelve seconds pass with no income because the level has not started.
		Assert.Equal(50f, player.oxygen);

		Levels.LevelStateController.GetInstance().levelStarted = true;   // as the first wave's launch does
		// 10.5 seconds covers one ten-second tick: 50 + 5 = 55, and ten more seconds give 60.
		Run(10.5f);
		Assert.Equal(55f, player.oxygen);
		Run(10f);
		Assert.Equal(60f, player.oxygen);
		AssertNoException();
	}

	[Fact]
	public void ASoldPlaceCanBeBuiltOnAgain()
	{
		Boot();
		PlaceController place = BuildScene.LoadLevel(oxygen: 100);
		BuildScene.Choose(place, "ShootingBuilding");
		Run(2f);
		BuildScene.Choose(place, "Sell");
		Run(2f);
		// 100 - 50 = 50, and selling refunds half the cannon's 50: 50 + 25 = 75.
		Assert.Equal(75f, Singleton<Player>.GetInstance().oxygen);

		BuildScene.Choose(place, "ShootingBuilding");
		Run(2f);
		Assert.IsType<ShootingBuilding>(place.building);
		// Assert.Single shows that the sold cannon left the controller's list and only the new one
		// is in it.
		Assert.Single(BuildingsController.Instance.buildings);
		// 75 - 50 = 25.
		Assert.Equal(25f, Singleton<Player>.GetInstance().oxygen);
		AssertNoException();
	}

	[Fact]
	public void TheLevelsCapStopsUpgradesAtItsLevel()
	{
		Boot();
		PlaceController place = BuildScene.LoadLevel(oxygen: 1000, config: typeof(Waves.LevelConfig_2_Larynx_Medium));   // ShootingBuilding.maxLevel = 1
		Player player = Singleton<Player>.GetInstance();
		BuildScene.Choose(place, "ShootingBuilding");
		Run(2f);
		BuildScene.Choose(place, "UpgradeDamage");
		Run(1f);
		Assert.Equal(1, place.building.level);
		// 1000 - 50 - 110 = 840 after the one upgrade the cap allows.
		Assert.Equal(1000f - 50 - 110, player.oxygen);

		BuildScene.Choose(place, "UpgradeBuilding");
		Run(1f);
		// At the cap the upgrade button is disabled, and choosing it changes neither the level nor
		// the oxygen.
		Assert.True(BuildScene.Button(place, "UpgradeBuilding").disabled);
		Assert.Equal(1, place.building.level);
		Assert.Equal(1000f - 50 - 110, player.oxygen);
		AssertNoException();
	}

	[Fact]
	public void AVitamineBuildingBoostsTheBuildingsInItsRangeItsBranchRaisesOneBoostAndSellingTakesThemBack()
	{
		Boot();
		PlaceController vitamine = null;
		// The vitamine place at x = 0.15 is close enough for its building to reach the cannon's
		// place.
		PlaceController place = BuildScene.LoadLevel(oxygen: 1000, extra: () => {
			vitamine = BuildScene.Place("VitaminePlace");
			vitamine.transform.position = new Vector3(0.15f, 0, 0);
		});
		BuildScene.Choose(place, "ShootingBuilding");
		Run(2f);
		Building cannon = place.building;

		BuildScene.Choose(vitamine, "VitamineBuilding");
		Run(2f);
		// The vitamine building adds 0.05 to each of the cannon's three bonuses.
		Assert.Equal(0.05f, cannon.damageBonusPercents, 4);
		Assert.Equal(0.05f, cannon.radiusBonusPercents, 4);
		Assert.Equal(0.05f, cannon.speedBonusPercents, 4);

		BuildScene.Choose(vitamine, "BuyB1");
		Run(1f);
		// The B1 branch doubles only the damage boost to 0.1; range stays at 0.05.
		Assert.Equal(0.1f, cannon.damageBonusPercents, 4);
		Assert.Equal(0.05f, cannon.radiusBonusPercents, 4);
		Assert.Equal(1, cannon.vitamineBuildingUpgradeId);	// the first bonus pass marks it buffed

		BuildScene.Choose(vitamine, "Sell");
		Run(2f);
		// Selling the vitamine building takes back every boost it gave; this platform has no bonus
		// of its own, so all three fall to 0.
		Assert.Equal(0f, cannon.damageBonusPercents, 4);
		Assert.Equal(0f, cannon.radiusBonusPercents, 4);
		Assert.Equal(0f, cannon.speedBonusPercents, 4);
		AssertNoException();
	}

	[Fact]
	public void AnElevatorsUpgradeKeepsEachPlateOnItsOwnSlotWhileTheFirstSlotsPlateIsOutFighting()
	{
		Boot();
		// BuildScene.Path is passed as the extra step, so the level gets a path for the elevator's
		// plates.
		PlaceController place = BuildScene.LoadLevel(oxygen: 500, extra: BuildScene.Path);
		BuildScene.Choose(place, "BloodElevator");
		// Five seconds let the elevator fill its group with plates before slots 0 and 1 are read.
		Run(5f);
		UnitGroup group = ((BloodElevator)place.building).unitGroup;
		BloodPlate fighter = group.units[0];
		BloodPlate second = group.units[1];

		place.uiItem.SimulateClick();
		Run(0.5f);
		fighter.DetachFromGroup();	// as a plate leaving to fight does
		BuildScene.Button(place, "UpgradeBuilding").GetComponent<tk2dUIItem>().SimulateClick();
		Run(5f);	// with no enemy in range the elevator calls its plates back: the fighter to slot 0

		Assert.Equal(1, place.building.level);
		// Each plate is still in the list slot it held before the upgrade.
		Assert.Same(fighter, group.units[0]);
		Assert.Same(second, group.units[1]);
		// Each plate has returned to within 0.05 of its own slot's default position.
		Assert.InRange(Vector2.Distance(second.position, group.defaultPositions[1].position), 0f, 0.05f);
		Assert.InRange(Vector2.Distance(fighter.position, group.defaultPositions[0].position), 0f, 0.05f);
		AssertNoException();
	}

	[Fact]
	public void AnElevatorsPlatesKeepTheirA3AttackAndAVitamineBonusThroughUpgradeRespawnAndTheBonusesEnd()
	{
		Boot();
		PlaceController vitamine = null;
		PlaceController place = BuildScene.LoadLevel(oxygen: 5000, extra: () => {
			BuildScene.Path();
			vitamine = BuildScene.Place("VitaminePlace");
			vitamine.transform.position = new Vector3(0.15f, 0, 0);
		});
		BuildScene.Choose(vitamine, "VitamineBuilding");	// a 0.05 damage bonus to its neighbours
		Run(2f);
		BuildScene.Choose(place, "BloodElevator");
		Run(5f);
		BloodElevator elevator = (BloodElevator)place.building;
		// Two building upgrades, the A1 branch and a plate attack upgrade, with five seconds after
		// each for the elevator to respawn its plates.
		foreach (string action in new[] { "UpgradeBuilding", "UpgradeBuilding", "BuyA1", "UpgradeBloodPlatesAttack" })
		{
			BuildScene.Choose(place, action);
			Run(5f);
		}
		BloodPlate plate = elevator.buildingUnits.Find(p => p.level == 2);
		// The bonuses add before they multiply: 1.2 × (1 + 0.10 + 0.05) = 1.38, not 1.2 × 1.1 ×
		// 1.05 = 1.386.
		Assert.Equal(1.38f, plate.attack, 4);	// level 2's 1.2 + 10 % (A3) + 5 % (vitamine)

		// A 1000 hit kills the plate, and twenty seconds let the elevator respawn a new one in its
		// place.
		plate.Hit(1000f);
		Run(20f);
		BloodPlate respawned = elevator.buildingUnits.FindLast(p => p.state != UnitState.Dead);
		Assert.NotSame(plate, respawned);
		// The new plate starts with the same 1.38, so respawns carry the branch and vitamine
		// bonuses.
		Assert.Equal(1.38f, respawned.attack, 4);

		BuildScene.Tap(new Vector3(-0.4f, -0.4f, 0));	// closes the elevator's menu
		BuildScene.Choose(vitamine, "Sell");
		Run(2f);
		// With the vitamine gone, 1.2 × 1.10 = 1.32.
		Assert.Equal(1.32f, respawned.attack, 4);
		Assert.Equal(4.84f, elevator.buildingUnits.Find(p => p.level == 3).attack, 4);	// the A1 plate's 4.4 + 10 %
		AssertNoException();
	}

	[Fact]
	public void AnUpgradedArtillerysCannonTakesThePlatformsBonusesOnceOnItsLevelsDamageAndRate()
	{
		Boot();
		PlaceController place = BuildScene.LoadLevel(oxygen: 300, setup: p => { p.damageBonus = 0.2f; p.speedBonus = 0.1f; });
		BuildScene.Choose(place, "ArtilleryBuilding");
		Run(2f);

		BuildScene.Choose(place, "UpgradeDamage");
		Run(1f);

		ArtilleryBuilding artillery = Assert.IsType<ArtilleryBuilding>(place.building);
		Assert.Equal(1, artillery.level);
		// Each bonus is applied once to the level's stat: 6 × 1.2 = 7.2, and the rate 4.5 × 0.9 =
		// 4.05.
		Assert.Equal(7.2f, BuildScene.CannonStat(artillery, "shootDamage"), 4);	// A1's 6 + 20 %
		Assert.Equal(4.05f, BuildScene.CannonStat(artillery, "shootRate"), 4);	// A1's 4.5 s - 10 %
		AssertNoException();
	}

	[Fact]
	public void AnArtilleryShellHitsOnceWhenItsFlightTimeIsUpAndIsReadyAgain()
	{
		Buildings.Artillery.Level1 shell = null;
		// The shell is built by hand in its own scene, with its spawn, projectile sprite and a
		// half-second, non-looping explosion.
		Engine.RegisterScene("Shell", () =>
		{
			new GameObject("BuildingsController").AddComponent<BuildingsController>();
			GameObject go = new GameObject("Shell");
			go.SetActive(false);	// wired before Awake, as the prefab holds it
			shell = go.AddComponent<Buildings.Artillery.Level1>();
			shell.spawn = Child("Spawn", go.transform).transform;
			GameObject sprite = Child("Projectile", go.transform);
			shell.projectileTransform = sprite.transform;
			shell.projectileSprite = sprite.AddComponent<tk2dSprite>();
			ParticleSystem explosion = Child("Explosion", go.transform).AddComponent<ParticleSystem>();
			explosion.duration = 0.5f;
			explosion.loop = false;
			explosion.playOnAwake = false;
			shell.explosionParticles = explosion;
			go.SetActive(true);
		});
		// Loading the registered name runs the builder above, and one frame lets the shell start
		// before it is used.
		Application.LoadLevel("Shell");
		Engine.RunFrame();
		int hits = 0;
		// OnHit counts hits so the test can see the shell hit exactly once.
		shell.OnHit = _ => hits++;

		// A null target is enough, because the hit comes from the flight time alone.
		shell.Shoot(null);
		Run(1.3f);
		Assert.Equal(0, hits);	// its flight time is 1.5 s
		// 1.3 s is before the 1.5 s flight time and 1.7 s is after it, so the single hit lands in
		// between.
		Run(0.4f);
		Assert.Equal(1, hits);
		// Three more seconds bring no second hit, and shooting is false, so the shell can be fired
		// again.
		Run(3f);
		Assert.Equal(1, hits);
		Assert.False(shell.shooting);
		AssertNoException();
	}

	[Fact]
	public void TargetingAnotherUnitMovesTheMarkAndTheBuildingsToIt()
	{
		Boot();
		PlaceController place = BuildScene.LoadLevelWithUnits(oxygen: 100, out HUD.UIAboutUnitPanel panel);
		BuildScene.Choose(place, "ShootingBuilding");
		Run(2f);
		EnemyUnit first = BuildScene.Spawn(UnitTypes.Angina_Pro);
		Run(0.6f);
		// The two units spawn 0.6 s apart, so they stand at different positions and each tap picks
		// one.
		EnemyUnit second = BuildScene.Spawn(UnitTypes.Angina_Pro);
		Run(0.1f);
		BuildScene.Tap(first.position);
		panel.targetUnit.targetUnitButton.SimulateClick();

		BuildScene.Tap(second.position);
		Assert.Same(second, panel.selectedUnit);
		panel.targetUnit.targetUnitButton.SimulateClick();

		// Targeting the second unit turns off the first unit's mark and moves the controller and
		// the cannon to the second.
		Assert.False(first.targetUnit.gameObject.activeSelf);
		Assert.True(second.targetUnit.gameObject.activeSelf);
		Assert.Same(second, BuildingsController.Instance.targetedUnit);
		Assert.Same(second, BuildScene.TargetOf(place.building));
		AssertNoException();
	}

	[Fact]
	public void TheUnitPanelStaysOpenForItsTargetButtonAndClosesOnATapElsewhere()
	{
		Boot();
		BuildScene.LoadLevelWithUnits(oxygen: 100, out HUD.UIAboutUnitPanel panel);
		EnemyUnit unit = BuildScene.Spawn(UnitTypes.Angina_Pro);
		Run(0.3f);
		BuildScene.Tap(unit.position);
		Run(0.5f);

		tk2dUIItem target = panel.targetUnit.targetUnitButton;
		// The press goes through both the engine's mouse state and the item's own down and up
		// events, as a real tap would, so the panel's tap handling sees a press on its own button.
		Engine.SetMouseButton(0, true);
		target.SimulateDown();
		Run(0.1f);
		Engine.SetMouseButton(0, false);
		target.SimulateUp(true);
		Run(0.1f);
		Assert.True(panel.shown);
		Assert.Same(unit, BuildingsController.Instance.targetedUnit);

		// A tap away from the panel closes it, clears selectedUnit and hides its content.
		BuildScene.Tap(new Vector3(-0.4f, -0.4f, 0));
		Assert.False(panel.shown);
		Assert.Null(panel.selectedUnit);
		Assert.False(panel.content.activeSelf);
		AssertNoException();
	}
}
