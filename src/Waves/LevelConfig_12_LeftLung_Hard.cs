/*
 * Defines the hard variant of level 12 as a WaveConfig subclass with two overrides. SetupLevel
 * sets level-wide values: a localized name key, hero panel placement, player values, upgrade caps
 * for five building kinds, a hidden time for Nicotine_Pro, diamond and score figures, and three
 * gameplay restrictions. SetupWaves builds 35 WaveData objects one after another and passes each
 * to AddNewWave. Each wave's time value is 16 plus a running total that only grows, so the waves
 * are registered in ascending order of that value. Within every wave, each unit block follows a
 * SetTimeMove call, and those values never decrease.
 */
using UnityEngine;
using NewUnits;
using UI.AboutLevel;
using UI.Heroes;

namespace Waves
{
	/// <summary>
	/// Declares no fields of its own; everything it configures goes through base-class members or
	/// other config objects.
	/// </summary>
	public class LevelConfig_12_LeftLung_Hard : WaveConfig
	{
		/// <summary>
		/// Only forwards to WaveConfig's parameterless constructor; all level content is set in the
		/// two overrides below.
		/// </summary>
		public LevelConfig_12_LeftLung_Hard() : base()
		{
		}

		/// <summary>
		/// No statement here reads a value another one writes. Each line is an independent setting
		/// on base-class helpers or on config objects.
		/// </summary>
		protected override void SetupLevel()
		{
			SetLevelNameLocalized("Level_12_LeftLung");
			SetHeroPanelOritentation( HeroPanel.Orientation.Top );
			player.Set(1, 1200);
			priceForNextWave = 60;

			// All five building kinds get the same upgrade cap of 10, so changing one line leaves
			// the other four untouched.
			Buildings.OxygenBuilding.maxLevel 	= 10;
			Buildings.BloodElevator.maxLevel 	= 10;
			Buildings.ShootingBuilding.maxLevel = 10;
			Buildings.VitamineBuilding.maxLevel = 10;
			Buildings.ArtilleryBuilding.maxLevel = 10;
			// Nicotine_Pro is spawned in waves 7, 10, 11, 14, 29, 30, 33, 34 and 35 below, so this
			// single hidden-time value is relevant to all of them.
			Global.Config.Units.Nicotine_Pro.hiddenTime = 20f;
			recommendedPillForLevel = 48;
			
			SetDiamonds(300, 320);
			SetScore(1, 1, 1);
			// restrictions
			AddRestriction( new GameRestriction( GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Hard" ) );
			// Each restriction pairs a GameRestriction.Type with a key string; only the speed
			// restriction below adds a third argument, an enum value.
			AddRestriction( new GameRestriction( GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_1" ) );
			// speed 2x
			AddRestriction( new GameRestriction( GameRestriction.Type.SpeedOfGame, "AL_Restriction_Speed_2x", GameRestriction.SpeedOfGame.Speed_2x ) );
		}

		/// <summary>
		/// Every wave follows one pattern: advance customDelay, construct WaveData with 0, the time
		/// value and false, usually select path 0, alternate SetTimeMove with a SetWaveBlockDefense
		/// shape call, then hand the wave to AddNewWave. Waves are added in source order, so their
		/// position in the list matches their place in this method.
		/// </summary>
		protected override void SetupWaves()
		{
			// A fixed offset added to every wave's time value. With customDelay still at 0, the
			// first wave gets 16.
			float zeroBlock = 16;
			// Only ever increases. Each wave after the first adds its own step before its WaveData
			// is built, so changing one step shifts every later wave by the same amount. For
			// example, raising wave 2's step from 25 to 30 moves waves 2 through 35 back by 5.
			float customDelay = 0f;

			// One variable is reused for all 35 waves. Each new WaveData replaces it only after
			// the previous one was given to AddNewWave, so blocks always land on the wave just
			// created.
			WaveData waveData;
			// Wave 1 gets 16 + 0 = 16. Unlike most later waves, it makes no SetPathIndex call.
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			// Each block call is paired with the SetTimeMove call just above it. To insert a
			// block, set its time first. Here the Cold_Pro tail is given 10 and the Angina_Pro
			// tail 0.
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Angina_Pro, 5 );
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Cold_Pro, 5 );
			AddNewWave( waveData );

			// Wave 2: customDelay becomes 25, so its time value is 16 + 25 = 41. From here on,
			// most waves call SetPathIndex(0) before adding blocks.
			customDelay += 25f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Angina_Pro );
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Cold_Pro );
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Flu, 2 );
			AddNewWave( waveData );

			// Wave 3: customDelay 50, value 66. It has three Quad blocks with the same count
			// arguments 2 and 1, spaced 8 apart.
			customDelay += 25f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad( UnitTypes.Angina_Pro, 2, 1 );
			waveData.SetTimeMove(8f);
			waveData.SetWaveBlockDefenseQuad( UnitTypes.Angina_Pro, 2, 1 );
			waveData.SetTimeMove(16f);
			waveData.SetWaveBlockDefenseQuad( UnitTypes.Cold_Pro, 2, 1 );
			AddNewWave( waveData );

			// Wave 4: the step grows to 30, giving customDelay 80 and value 96.
			customDelay += 30f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Angina_Pro );
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Cold_Pro );
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Cold_Pro );
			waveData.SetTimeMove(14f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 3 );
			AddNewWave( waveData );

			// Wave 5: customDelay 110, value 126. Two CikCak blocks of 6 are followed by
			// single-type tails at 13, 16 and 20.
			customDelay += 30f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseCikCak( UnitTypes.Angina_Pro, 6 );
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseCikCak( UnitTypes.Cold_Pro, 6 );
			waveData.SetTimeMove(13f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1 );
			waveData.SetTimeMove(16f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Flu, 2 );
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Flu, 2 );
			AddNewWave( waveData );

			// Wave 6: customDelay 140, value 156. It has only two CikCak blocks, 10 Angina_Pro and
			// 7 Cold_Pro.
			customDelay += 30f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseCikCak( UnitTypes.Angina_Pro, 10 );
			waveData.SetTimeMove(16f);
			waveData.SetWaveBlockDefenseCikCak( UnitTypes.Cold_Pro, 7 ); 
			AddNewWave( waveData );

			// Wave 7: the step jumps to 50, giving customDelay 190 and value 206. This is the
			// first wave that spawns Nicotine_Pro and the first to use the Quad2 shape.
			customDelay += 50f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefensePlus( UnitTypes.Angina_Pro );
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.Nicotine_Pro, 1 );
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro );
			waveData.SetTimeMove(19f);
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.Nicotine_Pro, 1 ); 
			waveData.SetTimeMove(24f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Nicotine_Pro, 1 ); 
			waveData.SetTimeMove(29f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Nicotine_Pro, 1 ); 
			AddNewWave( waveData );

			// Wave 8: customDelay 225, value 241.
			customDelay += 35f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefensePlus( UnitTypes.Angina_Pro );
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseQuad( UnitTypes.Cold_Pro, 1 );
			waveData.SetTimeMove(6f);
			// This tail uses the four-argument overload, passing 0 and 4f after the count. The
			// other tails in this wave use the two-argument form.
			waveData.SetWaveBlockDefenseTail( UnitTypes.Pneumococcus, 3, 0, 4f );
			waveData.SetTimeMove(13f); 
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1 ); 
			waveData.SetTimeMove(19f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1 ); 
			AddNewWave( waveData );

			// Wave 9: customDelay 270, value 286. It holds a single block with one DunaWorm_Pro,
			// the first appearance of that type.
			customDelay += 45f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 1 );
			AddNewWave( waveData );

			// Wave 10: customDelay 310, value 326. It opens with the first Rocky, then alternates
			// Quad2 Nicotine_Pro blocks with Plus blocks.
			customDelay += 40f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 1 );
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.Nicotine_Pro, 1 ); 
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro );
			waveData.SetTimeMove(19f);
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.Nicotine_Pro, 1 ); 
			waveData.SetTimeMove(26f); 
			waveData.SetWaveBlockDefensePlus( UnitTypes.Angina_Pro );
			waveData.SetTimeMove(32f);
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.Nicotine_Pro, 1 ); 
			AddNewWave( waveData );

			// Wave 11: customDelay 360, value 376. It introduces Rabies_Mini in a CikCak of 6, and
			// its Nicotine_Pro tail uses the four-argument form with 3f.
			customDelay += 50f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 1 );
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseCikCak( UnitTypes.Rabies_Mini, 6 );
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseQuad( UnitTypes.Flu, 1 );
			waveData.SetTimeMove(18f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Nicotine_Pro, 3, 0, 3f ); 
			AddNewWave( waveData );

			// Wave 12: customDelay 400, value 416. This is the first wave using the TeR shape,
			// twice for Cold_Pro, 4 apart.
			customDelay += 40f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 1 );
			waveData.SetTimeMove(8f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Angina_Pro, 5 );
			waveData.SetTimeMove(16f);
			waveData.SetWaveBlockDefenseTeR( UnitTypes.Cold_Pro ); 
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseTeR( UnitTypes.Cold_Pro ); 
			AddNewWave( waveData );

			// Wave 13: customDelay 440, value 456. It repeats wave 12's layout, adding a second
			// Rocky at 12 and a Rabies_Mini TeR at 26.
			customDelay += 40f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f); 
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 1 );
			waveData.SetTimeMove(8f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Angina_Pro, 5 ); 
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 1 );
			waveData.SetTimeMove(16f);
			waveData.SetWaveBlockDefenseTeR( UnitTypes.Cold_Pro ); 
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseTeR( UnitTypes.Cold_Pro ); 
			waveData.SetTimeMove(26f); 
			waveData.SetWaveBlockDefenseTeR( UnitTypes.Rabies_Mini ); 
			AddNewWave( waveData );

			// Wave 14: customDelay 480, value 496. Two Nicotine_Pro TriangleR blocks are
			// interleaved with three Plus blocks.
			customDelay += 40f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 1 );
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Nicotine_Pro ); 
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro ); 
			waveData.SetTimeMove(19f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Nicotine_Pro ); 
			waveData.SetTimeMove(26f); 
			waveData.SetWaveBlockDefensePlus( UnitTypes.Angina_Pro );
			waveData.SetTimeMove(32f);
			waveData.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro );
			AddNewWave( waveData );

			// Wave 15: customDelay 525, value 541. It opens with 2 Rocky and has seven blocks
			// spread from 0 to 36.
			customDelay += 45f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 2 );
			waveData.SetTimeMove(8f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Angina_Pro, 3 ); 
			waveData.SetTimeMove(16f);
			waveData.SetWaveBlockDefenseTeR( UnitTypes.Flu ); 
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 1 );  
			waveData.SetTimeMove(26f);
			waveData.SetWaveBlockDefenseTeR( UnitTypes.Rabies_Mini ); 
			waveData.SetTimeMove(31f); 
			waveData.SetWaveBlockDefenseTeR( UnitTypes.Cold_Pro ); 
			waveData.SetTimeMove(36f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Flu, 3 ); 
			AddNewWave( waveData );

			// Wave 16: the step is 55, giving customDelay 580 and value 596. This is the first
			// wave that spawns Volt.
			customDelay += 55f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Angina_Pro, 3 );
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseTeR( UnitTypes.Cold_Pro ); 
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 2 ); 
			waveData.SetTimeMove(15f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );  
			waveData.SetTimeMove(18f);
			waveData.SetWaveBlockDefenseTeR( UnitTypes.Cold_Pro ); 
			waveData.SetTimeMove(24f); 
			waveData.SetWaveBlockDefenseCikCak( UnitTypes.Cold_Pro, 12 ); 
			AddNewWave( waveData );

			// Wave 17: customDelay 630, value 646. The Koso shape at 18 takes two unit types
			// instead of one.
			customDelay += 50f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 1 );
			waveData.SetTimeMove(3f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Volt, 3 ); 
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Pneumococcus, 1 ); 
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro );
			waveData.SetTimeMove(18f);
			waveData.SetWaveBlockDefenseKoso( UnitTypes.Cold_Pro, UnitTypes.Pneumococcus ); 
			waveData.SetTimeMove(28f); 
			waveData.SetWaveBlockDefenseTail( UnitTypes.Flu, 5 ); 
			AddNewWave( waveData );

			// Wave 18: customDelay 670, value 686. The Plus call at 16 uses a two-type form (Volt
			// and Pneumococcus), while earlier Plus calls take one type.
			customDelay += 40f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 2 ); 
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 2 ); 
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 2 ); 
			waveData.SetTimeMove(16f);
			waveData.SetWaveBlockDefensePlus( UnitTypes.Volt, UnitTypes.Pneumococcus ); 
			AddNewWave( waveData );

			// Wave 19: customDelay 710, value 726. Its only block is a four-argument tail of 8
			// Volt with 2f as the last argument.
			customDelay += 40f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Volt, 8, 0, 2f ); 
			AddNewWave( waveData );

			// Wave 20: the step drops to 35, giving customDelay 745 and value 761.
			customDelay += 35f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.DunaWorm, 2 );
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 2 );
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Volt, 4 );
			waveData.SetTimeMove(14f);
			waveData.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro ); 
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseCikCak( UnitTypes.Rabies_Mini, 8 );  
			AddNewWave( waveData );

			// Wave 21: customDelay 785, value 801. It mirrors wave 20's opening with tighter
			// spacing: the Rocky, Volt and Flu blocks come at 6, 8 and 10.
			customDelay += 40f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.DunaWorm, 1 );
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 2 );
			waveData.SetTimeMove(8f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Volt, 4 );
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefensePlus( UnitTypes.Flu ); 
			waveData.SetTimeMove(16f);
			waveData.SetWaveBlockDefenseQuad( UnitTypes.Flu, 3 );  
			AddNewWave( waveData );

			// Wave 22: customDelay 825, value 841. Four pairs each place a single-unit block and
			// then one Pneumococcus one unit later, at 0/1, 6/7, 12/13 and 18/19.
			customDelay += 40f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.Rocky, 1 );
			waveData.SetTimeMove(1f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Pneumococcus, 1 );
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.Flu, 1 );
			waveData.SetTimeMove(7f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Pneumococcus, 1 );
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.Volt, 1 );
			waveData.SetTimeMove(13f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Pneumococcus, 1 );
			waveData.SetTimeMove(18f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 1 );
			waveData.SetTimeMove(19f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Pneumococcus, 1 );
			AddNewWave (waveData);

			// Wave 23: customDelay 870, value 886. Three Rocky/Volt pairs sit at 0/3, 10/13 and
			// 20/23, and the last Volt Quad2 count rises to 3.
			customDelay += 45f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 1 );
			waveData.SetTimeMove(3f);
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.Volt, 2 );
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 1 );
			waveData.SetTimeMove(13f);
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.Volt, 2 );
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 1 );
			waveData.SetTimeMove(23f);
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.Volt, 3 );
			AddNewWave (waveData);

			// Wave 24: customDelay 915, value 931. Both Candy calls pair a unit type with
			// Cholesterol.
			customDelay += 45f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseCandy( UnitTypes.Rocky, UnitTypes.Cholesterol ); 
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseCandy( UnitTypes.Volt, UnitTypes.Cholesterol ); 
			waveData.SetTimeMove(18f);
			waveData.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro ); 
			waveData.SetTimeMove(26f);
			waveData.SetWaveBlockDefenseCikCak( UnitTypes.Rabies_Mini, 9 ); 
			waveData.SetTimeMove(30f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 1 ); 
			AddNewWave (waveData);

			// Wave 25: customDelay 960, value 976. Like wave 1, it makes no SetPathIndex call. It
			// has three CikCak blocks of 8.
			customDelay += 45f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseCikCak( UnitTypes.Angina_Pro, 8 );
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseCikCak( UnitTypes.Cold_Pro, 8 );
			waveData.SetTimeMove(22f);
			waveData.SetWaveBlockDefenseCikCak( UnitTypes.Rabies_Mini, 8 );
			AddNewWave (waveData);

			// Wave 26: customDelay 1010, value 1026. Four tails at 0, 2, 4 and 6 are followed by
			// four Quad blocks at 10 to 16, with the same unit types in the same order.
			customDelay += 50f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Rocky, 1 ); 
			waveData.SetTimeMove(2f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 2 );
			waveData.SetTimeMove(4f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Flu, 3 );
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Volt, 3 ); 
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseQuad( UnitTypes.Rocky, 1 ); 
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseQuad( UnitTypes.DunaWorm, 1 );
			waveData.SetTimeMove(14f);
			waveData.SetWaveBlockDefenseQuad( UnitTypes.Flu, 3 );
			waveData.SetTimeMove(16f);
			waveData.SetWaveBlockDefenseQuad( UnitTypes.Volt, 3 ); 
			AddNewWave (waveData);

			// Wave 27: customDelay 1060, value 1076.
			customDelay += 50f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f); 
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.Rocky, 2 ); 
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 3 );
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Flu );
			waveData.SetTimeMove(14f);
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.Volt, 1 ); 
			waveData.SetTimeMove(15f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Pneumococcus, 1 ); 
			waveData.SetTimeMove(19f);
			waveData.SetWaveBlockDefenseTeR( UnitTypes.Flu ); 
			waveData.SetTimeMove(26f); 
			waveData.SetWaveBlockDefenseTail( UnitTypes.Volt, 6 ); 
			AddNewWave (waveData);

			// Wave 28: customDelay 1110, value 1126. Its layout matches wave 27 except for the
			// DunaWorm_Pro tail count (2 instead of 3) and the Volt Quad2 count (2 instead of 1).
			customDelay += 50f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f); 
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.Rocky, 2 ); 
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 2 );
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Flu );
			waveData.SetTimeMove(14f);
			waveData.SetWaveBlockDefenseQuad2( UnitTypes.Volt, 2 ); 
			waveData.SetTimeMove(15f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Pneumococcus, 1 ); 
			waveData.SetTimeMove(19f);
			waveData.SetWaveBlockDefenseTeR( UnitTypes.Flu ); 
			waveData.SetTimeMove(26f); 
			waveData.SetWaveBlockDefenseTail( UnitTypes.Volt, 6 ); 
			AddNewWave (waveData);

			// Wave 29: customDelay 1155, value 1171. Three Nicotine_Pro TriangleR blocks are
			// followed by a Nicotine_Pro tail of 5.
			customDelay += 45f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 2 );
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Nicotine_Pro ); 
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro ); 
			waveData.SetTimeMove(19f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Nicotine_Pro ); 
			waveData.SetTimeMove(25f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Nicotine_Pro ); 
			waveData.SetTimeMove(30f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Nicotine_Pro, 5 ); 
			AddNewWave (waveData);

			// Wave 30: customDelay 1200, value 1216. Its blocks match wave 29 except the final
			// tail, which becomes 9 Nicotine_Pro in the four-argument form with 2f.
			customDelay += 45f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 2 );
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Nicotine_Pro ); 
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro ); 
			waveData.SetTimeMove(19f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Nicotine_Pro ); 
			waveData.SetTimeMove(25f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Nicotine_Pro ); 
			waveData.SetTimeMove(30f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Nicotine_Pro, 9, 0, 2f ); 
			AddNewWave (waveData);

			// Wave 31: customDelay 1255, value 1271. Four tails are packed one time unit apart,
			// from 0 to 3.
			customDelay += 55f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 2 );
			waveData.SetTimeMove(1f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Cholesterol, 1 );
			waveData.SetTimeMove(2f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Pneumococcus, 1 );
			waveData.SetTimeMove(3f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 2 ); 
			AddNewWave (waveData);

			// Wave 32: customDelay 1290, value 1306. It repeats wave 31 with 3 DunaWorm_Pro in the
			// last tail and adds a Cold_Pro Plus at 10.
			customDelay += 35f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 2 );
			waveData.SetTimeMove(1f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Cholesterol, 1 );
			waveData.SetTimeMove(2f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Pneumococcus, 1 );
			waveData.SetTimeMove(3f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 3 ); 
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro );
			AddNewWave (waveData);

			// Wave 33: customDelay 1330, value 1346. Three Nicotine_Pro TriangleR blocks at 5, 23
			// and 33 alternate with a Volt tail and a DunaWorm_Pro tail.
			customDelay += 40f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 1 );
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Nicotine_Pro ); 
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Volt, 6, 0, 2 );
			waveData.SetTimeMove(23f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Nicotine_Pro ); 
			waveData.SetTimeMove(27f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 3 ); 
			waveData.SetTimeMove(33f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Nicotine_Pro ); 
			AddNewWave (waveData);

			// Wave 34: customDelay 1375, value 1391. It reuses the opening of waves 31 and 32
			// shifted by one unit, then adds a four-argument Nicotine_Pro tail of 4 and 3
			// DunaWorm_Pro at 20.
			customDelay += 45f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 2 ); 
			waveData.SetTimeMove(2f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Cholesterol, 1 );
			waveData.SetTimeMove(3f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Pneumococcus, 1 );
			waveData.SetTimeMove(4f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 2 ); 
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Nicotine_Pro, 4, 0, 1 );
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 3 ); 
			AddNewWave (waveData);

			// Wave 35, the last one added: the step of 90 is the largest in this method, giving
			// customDelay 1465 and value 1481. It ends with 9 RockyBoss in the four-argument tail
			// form at 32.
			customDelay += 90f;
			waveData = new WaveData(0, zeroBlock+customDelay, false );
			waveData.SetPathIndex(0);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 3 );
			waveData.SetTimeMove(1f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Cholesterol, 2 );
			waveData.SetTimeMove(3f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.Pneumococcus, 1 );
			waveData.SetTimeMove(4f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.DunaWorm_Pro, 3 ); 
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Nicotine_Pro ); 
			waveData.SetTimeMove(17f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Nicotine_Pro ); 
			waveData.SetTimeMove(22f);
			waveData.SetWaveBlockDefenseTriangleR( UnitTypes.Nicotine_Pro ); 
			waveData.SetTimeMove(32f);
			waveData.SetWaveBlockDefenseTail( UnitTypes.RockyBoss, 9, 0, 6 ); 
			AddNewWave (waveData);
		}

	}
}
