/*
 * Defines one level's setup by overriding two WaveConfig hooks. SetupLevel sets the level's name
 * key, the player values, the wave price, upgrade caps for five building types, and the diamond,
 * score and restriction settings. SetupWaves builds fourteen WaveData objects in order, each one
 * through a run of path, time and block calls. Each finished wave is passed to AddNewWave. The
 * local t accumulates the gaps between waves, so each wave's start value depends on every earlier
 * increment.
 */
using UnityEngine;
using Buildings;
using UI.AboutLevel;
using NewUnits;

namespace Waves
{
	/// <summary>
	/// Declares no fields of its own. All of its state goes through base-class members such as
	/// player and priceForNextWave, and through static fields on the building types.
	/// </summary>
	public class LevelConfig_5b_Bladder_Medium : WaveConfig 
	{
		/// <summary>
		/// Does nothing. All configuration happens in the two overrides below.
		/// </summary>
		public LevelConfig_5b_Bladder_Medium()
		{
		}

		
		protected override void SetupLevel() 
		{
			// Passes a localization key rather than display text. The key is resolved by
			// SetLevelNameLocalized.
			SetLevelNameLocalized("Level_5b_Bladder");
			
			// The first argument, 5, matches the number in the LifeCount restriction key added
			// below. Changing one without the other would make the restriction text and the
			// configured value disagree.
			player.Set(5, 950);
			
			priceForNextWave = 75;
		
			// These caps are assigned on the building types, not on an instance. Any code that
			// reads them later sees these values until something assigns them again, including
			// after this level.
			OxygenBuilding.maxLevel = 4;
			BloodElevator.maxLevel = 2;
			ShootingBuilding.maxLevel = 3;
			VitamineBuilding.maxLevel = 2;
			ArtilleryBuilding.maxLevel = 2;
			
			// Takes two integers, 130 and 150. How they are used is decided by SetDiamonds.
			SetDiamonds(130,150);
			
			// Passes three score values in descending order: 5, 3, 1.
			SetScore(new int[] {5,3,1});
			
			// Each restriction pairs a GameRestriction.Type with a localization key. Nothing here
			// checks that the key's wording matches the waves or the player values actually
			// configured.
			AddRestriction(new GameRestriction(GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Medium"));
			AddRestriction(new GameRestriction(GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_5"));
		}
		
		protected override void SetupWaves()
		{
            // tx is a fixed offset and t is the running sum of gaps. Every wave's second
            // constructor argument is tx + t. For example, wave 1 gets 16 + 0 = 16, and wave 2,
            // after t += 20, gets 36.
            var tx = 16f;
            var t = 0f;
            // Every wave in this method passes 0 as the first argument. The third argument is
            // false except for waves 10, 12, 13 and 14.
            var curWV = new WaveData(0, tx + t, false);
            // The block calls take only a unit type and sometimes a count. Path and time values
            // come from the SetPathIndex and SetTimeMove calls made on curWV before them, so the
            // order of calls on curWV is part of the data.
            curWV.SetPathIndex(0);
            curWV.SetTimeMove(0);
            // The TriangleR block takes only a unit type, with no count.
            curWV.SetWaveBlockDefenseTriangleR(UnitTypes.Angina);
            curWV.SetTimeMove(6);
            curWV.SetWaveBlockDefenseTriangleR(UnitTypes.Angina);
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTriangleR(UnitTypes.Angina);
            curWV.SetTimeMove(6);
            curWV.SetWaveBlockDefenseTriangleR(UnitTypes.Angina);
            // Once the wave is registered, curWV is pointed at a new WaveData. Later calls
            // therefore never touch a wave that has already been added.
            AddNewWave(curWV);

            //#2
            t += 20f;
            // Wave 2 starts at 16 + 20 = 36. Both of its paths get the same Cold_Pro tails, with
            // counts 3 then 2.
            curWV = new WaveData(0, tx + t, false);
            curWV.SetPathIndex(0);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3);
            curWV.SetTimeMove(7);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 2);
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3);
            curWV.SetTimeMove(7);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 2);
            AddNewWave(curWV);

            //#3
            t += 25f;
            // Wave 3 starts at 16 + 45 = 61. Each of paths 0 and 1 gets three Cold_Pro followed by
            // one Flu.
            curWV = new WaveData(0, tx + t, false);
            curWV.SetPathIndex(0);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3);
            curWV.SetTimeMove(5);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3);
            curWV.SetTimeMove(5);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
            AddNewWave(curWV);

            //#4
            t += 25f;
            // Wave 4 starts at 86 and uses only paths 2 and 3. Unlike the other waves, it has no
            // SetTimeMove before its first block.
            curWV = new WaveData(0, tx + t, false);
            curWV.SetPathIndex(2);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Angina, 3);
            curWV.SetPathIndex(3);
            curWV.SetTimeMove(8);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3);
            AddNewWave(curWV);
            
            //#5
            t += 25f;
            // Wave 5 starts at 111 and is the first to use all four path indices, 0 through 3.
            curWV = new WaveData(0, tx + t, false);
            curWV.SetPathIndex(0);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3);
            curWV.SetTimeMove(10);
            curWV.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3);
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(5);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Angina, 2);
            curWV.SetTimeMove(14);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
            curWV.SetPathIndex(2);
            curWV.SetTimeMove(5);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Angina, 2);            
            curWV.SetPathIndex(3);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3);
            curWV.SetTimeMove(10);
            curWV.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            curWV.SetTimeMove(14);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);            
            AddNewWave(curWV); 
            
            //#6
            t += 25f;
            // Wave 6 starts at 136. It repeats wave 5's layout, with DunaWorm replacing Flu as the
            // late unit.
            curWV = new WaveData(0, tx + t, false);
            curWV.SetPathIndex(0);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3);
            curWV.SetTimeMove(10);
            curWV.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3);
            curWV.SetTimeMove(6);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Angina, 2);
            curWV.SetTimeMove(14);
            curWV.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
            curWV.SetPathIndex(2);
            curWV.SetTimeMove(5);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Angina, 2);
            curWV.SetPathIndex(3);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3);
            curWV.SetTimeMove(10);
            curWV.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            curWV.SetTimeMove(14);
            curWV.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
            AddNewWave(curWV);
            
            //#7
            t += 25f;
            // Wave 7 starts at 161. Angina_Pro appears here for the first time, on paths 0, 1 and
            // 2.
            curWV = new WaveData(0, tx + t, false);
            curWV.SetPathIndex(0);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 1);
            curWV.SetTimeMove(10);
            curWV.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3);
            curWV.SetTimeMove(6);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 2);
            curWV.SetTimeMove(14);
            curWV.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
            curWV.SetPathIndex(2);
            curWV.SetTimeMove(5);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 2);             
            curWV.SetPathIndex(3);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 1);
            curWV.SetTimeMove(10);
            curWV.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            curWV.SetTimeMove(14);
            curWV.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);            
            AddNewWave(curWV); 
            
            //#8
            t += 25f;
            // Wave 8 starts at 186. Path 1 has two blocks, at time values 10 and 16, and path 3
            // mirrors them with AlcoholB.
            curWV = new WaveData(0, tx + t, false);
            curWV.SetPathIndex(0);
            curWV.SetTimeMove(0);
            // Uses the four-argument Tail overload, with extra arguments 0 and 2f. Blocks called
            // with only two arguments rely on that overload's handling of the missing values.
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3, 0, 2f);
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(10);
            curWV.SetWaveBlockDefenseTail(UnitTypes.AlcoholA, 2, 0, 2f);
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(16);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
            curWV.SetPathIndex(3);
            curWV.SetTimeMove(10);
            curWV.SetWaveBlockDefenseTail(UnitTypes.AlcoholB, 2, 0, 2f);
            curWV.SetTimeMove(16);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
            curWV.SetPathIndex(2);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3, 0, 2f);            
            AddNewWave(curWV);

            //#9
            t += 25f;
            // Wave 9 starts at 211. Its layout matches wave 8, with Nicotine in groups of four
            // replacing the Alcohol units.
            curWV = new WaveData(0, tx + t, false);
            curWV.SetPathIndex(0);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3, 0, 2f);
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(10);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Nicotine, 4, 0, 2f);
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(16);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
            curWV.SetPathIndex(3);
            curWV.SetTimeMove(10);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Nicotine, 4, 0, 2f);
            curWV.SetPathIndex(2);
            curWV.SetTimeMove(16);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
            curWV.SetPathIndex(2);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3, 0, 2f);
			AddNewWave(curWV);

			
            //#10
            t += 25f;
            // Wave 10 starts at 236 and is the first wave whose third constructor argument is
            // true.
            curWV = new WaveData(0, tx + t, true);
            curWV.SetPathIndex(0);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 4);
            curWV.SetTimeMove(12);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3);
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.AlcoholA, 3);

            curWV.SetTimeMove(12);
            // Plus is a further block shape; like TriangleR, it takes a unit type without a count.
            curWV.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
            curWV.SetTimeMove(20);
            curWV.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            curWV.SetPathIndex(3);

            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.AlcoholB, 3);
            curWV.SetTimeMove(12);
            curWV.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
            curWV.SetTimeMove(20);
            curWV.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            curWV.SetPathIndex(2);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 4);
            curWV.SetTimeMove(12);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3);
            AddNewWave(curWV); 
            
			//#11
			t += 45f;
            curWV = new WaveData(0, tx + t, false);
            curWV.SetPathIndex(0);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            curWV.SetTimeMove(6);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Nicotine, 4);
            curWV.SetTimeMove(13);
            // Quad2 takes a unit type and a count, here one Flu.
            curWV.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
            curWV.SetPathIndex(3);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            curWV.SetTimeMove(6);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Nicotine, 4);
            curWV.SetTimeMove(10);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
            curWV.SetPathIndex(2);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
            curWV.SetTimeMove(12);
            // CikCak takes a count of 6 Cold_Pro.
            curWV.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 6);
            AddNewWave(curWV); 

            //#12
            t += 40f;
            // Wave 12 starts at 321 and uses only paths 1 and 3, each with an identical schedule
            // apart from the Alcohol type.
            curWV = new WaveData(0, tx + t, true);
            
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 2);
            curWV.SetTimeMove(9);
            // TeR, like TriangleR and Plus, takes only a unit type.
            curWV.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
            curWV.SetTimeMove(12);
            // A tail of 10 Angina_Pro is the largest count passed anywhere in this level.
            curWV.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 10);      
            curWV.SetTimeMove(25);
            curWV.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
            curWV.SetTimeMove(32);
            // This four-argument call passes 1.0f as its last value, where waves 8 and 9 passed
            // 2f.
            curWV.SetWaveBlockDefenseTail(UnitTypes.AlcoholA, 6, 0, 1.0f);
            
            curWV.SetPathIndex(3);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 2);
            curWV.SetTimeMove(9);
            curWV.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
            curWV.SetTimeMove(12);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 10);      
            curWV.SetTimeMove(25);
            curWV.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
            curWV.SetTimeMove(32);
            curWV.SetWaveBlockDefenseTail(UnitTypes.AlcoholB, 6, 0, 1.0f);           
            AddNewWave(curWV); 
            
			//#13
			t += 40f;
            // Wave 13 starts at 16 + 345 = 361. Paths 1 and 3 run longer schedules, up to time
            // value 22, than paths 0 and 2, which stop at 10.
            curWV = new WaveData(0, tx + t, true);
            curWV.SetPathIndex(0);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
            curWV.SetTimeMove(5);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3);
            curWV.SetTimeMove(10);
            curWV.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
            curWV.SetTimeMove(5);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3);            
            curWV.SetTimeMove(10);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 2);
            curWV.SetTimeMove(18);
            curWV.SetWaveBlockDefenseTail(UnitTypes.AlcoholB, 1);
            curWV.SetTimeMove(22);
            curWV.SetWaveBlockDefenseTail(UnitTypes.AlcoholB, 6, 0, 1.0f);
            
            curWV.SetPathIndex(2);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
            curWV.SetTimeMove(5);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3);
            curWV.SetTimeMove(10);
            curWV.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
            curWV.SetPathIndex(3);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 2);
            curWV.SetTimeMove(4);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Nicotine, 3);
            curWV.SetTimeMove(9);
            curWV.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
            curWV.SetTimeMove(12);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 2);
            curWV.SetTimeMove(18);
            curWV.SetWaveBlockDefenseTail(UnitTypes.AlcoholB, 1);
            curWV.SetTimeMove(22);
            curWV.SetWaveBlockDefenseTail(UnitTypes.AlcoholB, 6, 0, 1.0f);
            AddNewWave(curWV);            
            
			//#14
			t += 45f;
            // Wave 14 starts at 406. Every path gets DunaWorm, Flu, DunaWorm at time values 0, 6
            // and 12, with the first DunaWorm count 1 on paths 1 and 3 and 2 on paths 0 and 2.
            curWV = new WaveData(0, tx + t, true);            
            curWV.SetPathIndex(1);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1, 0, 2.0f);
            curWV.SetTimeMove(6);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 1, 0, 2.0f);
            curWV.SetTimeMove(12);
            curWV.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);

            curWV.SetPathIndex(0);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2, 0, 2.0f);
            curWV.SetTimeMove(6);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 1, 0, 2.0f);
            curWV.SetTimeMove(12);
            curWV.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);

            curWV.SetPathIndex(2);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2, 0, 2.0f);
            curWV.SetTimeMove(6);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 1, 0, 2.0f);
            curWV.SetTimeMove(12);
            curWV.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);

            curWV.SetPathIndex(3);
            curWV.SetTimeMove(0);
            curWV.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1, 0, 2.0f);
            curWV.SetTimeMove(6);
            curWV.SetWaveBlockDefenseTail(UnitTypes.Flu, 1, 0, 2.0f);
            curWV.SetTimeMove(12);
            curWV.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
			AddNewWave(curWV);

            t += 35f;
		}
	}
}
