/*
 * Configures one level of the wave game by overriding two setup hooks of WaveConfig. SetupLevel
 * sets the level's name key, the building upgrade caps, the starting values, the rewards and one
 * restriction. SetupWaves builds twenty-three WaveData objects and registers them in order through
 * AddNewWave. Each wave starts at a fixed 16 plus a running total that grows before every wave
 * after the first. Inside a wave, the path index and time offset are set on the WaveData object
 * before the block calls that follow them, so the order of calls matters.
 */
using System;
using UI.AboutLevel;
using UnityEngine;
using Buildings;
using NewUnits;

namespace Waves
{
    /// <summary>
    /// Declares no fields of its own: every value below goes into members reached from WaveConfig
    /// or into static members of other types.
    /// </summary>
    public class LevelConfig_7_Appendix : WaveConfig
    {
        /// <summary>
        /// Sets level-wide values only; no waves are created here.
        /// </summary>
        protected override void SetupLevel()
        {
            SetLevelNameLocalized ("Level_7_Appendix");

            // количество уровней зданий устанавливается здесь:
            OxygenBuilding.maxLevel = 5;
            // The caps are static fields on each building type, not per-instance values, so these
            // assignments replace the previous cap for every building of that type. With these
            // values the oxygen building reaches level 5, the blood elevator and artillery reach
            // 2, and the shooting and vitamin buildings reach 3.
            BloodElevator.maxLevel = 2;
            ShootingBuilding.maxLevel = 3;
            VitamineBuilding.maxLevel = 3;
			ArtilleryBuilding.maxLevel = 2;

            player.Set (20, 650); // количество водки на старте, и на сколько нужно увеличивать её при переходе на следующую волну

			priceForNextWave = 55; // добавить при переходе на след. уровень
            // Writes into the shared Global.Config object, not into a field of this level, so the
            // value 14 stays there after this method returns and is seen by any code that reads
            // that setting.
            Global.Config.Units.Nicotine.hiddenTime = 14f;
            recommendedPillForLevel = 26;
            SetDiamonds (180, 200);

			// Adds one restriction of type WaveTypes; the second argument is a key string, passed
			// exactly as written.
			AddRestriction(new GameRestriction(GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Easy"));
        }
		
		#region Waves

		/// <summary>
		/// Every region below follows the same steps: add the gap to timeAddition, create a
		/// WaveData from delta plus that total, choose a path and time offset before each block,
		/// then call AddNewWave. The regions register the waves in order, so changing one increment
		/// shifts the start of every later wave by the same amount.
		/// </summary>
		protected override void SetupWaves() {
			// This fixed offset is added to every wave's start, so wave 0 starts at 16 + 0 = 16.
			float delta = 16f;
			// This running total is only ever increased, never reset, so each start is 16 plus all
			// the increments so far; for example, wave 3 starts at 16 + 25 + 25 + 35 = 101.
			float timeAddition = 0f;
			// One variable is reused for every wave, but each region assigns a new WaveData before
			// setting it up, so values such as the path index are not carried over from the
			// previous wave.
			WaveData waveData = null;

			#region 0
			// The second argument is the start time, which is 16 here. In this file the first
			// argument is 0 for every wave, and the third is true only for waves 5, 17, 20 and 22.
			waveData = new WaveData(0, delta + timeAddition, false);

			// The two Angina_Pro blocks come after SetPathIndex(0) and the Cold_Pro block after
			// SetPathIndex(1), so the order of these calls decides which path each block is tied
			// to.
			waveData.SetPathIndex(0);
			// The time offset is set again before each block. Within a path the values in this
			// file rise from one block to the next, for example 0 and then 6 on path 0 here.
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Angina_Pro);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseOne(UnitTypes.Angina_Pro);

			waveData.SetPathIndex(1);
			waveData.SetTimeMove(8f);
			waveData.SetWaveBlockDefenseOne(UnitTypes.Cold_Pro);
			
			AddNewWave(waveData);
			#endregion

			#region 1
			// Wave 1 starts at 16 + 25 = 41.
			timeAddition += 25f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.Angina_Pro, 2f);
			waveData.SetTimeMove(15f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 2f);

			waveData.SetPathIndex(1);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 2f);
			
			AddNewWave(waveData);
			#endregion
			
			#region 2
			timeAddition += 25f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.Angina_Pro, 2f);
			waveData.SetTimeMove(15f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 2f);
			
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 2f);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
			
			AddNewWave(waveData);
			#endregion

			#region 3
			// The gaps between waves vary from 25 to 75; this gap of 35 puts wave 3 at 101.
			timeAddition += 35f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3f);
			waveData.SetTimeMove(14f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3f);
			
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(7f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
			waveData.SetTimeMove(21f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
			
			AddNewWave(waveData);
			#endregion

			#region 4
			timeAddition += 40f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Angina_Pro);
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Angina_Pro);
			
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
			
			AddNewWave(waveData);
			#endregion
			
			#region 5
			timeAddition += 40f;
			
			// This is the first of the four waves built with true as the third argument; it starts
			// at 16 + 25 + 25 + 35 + 40 + 40 = 181.
			waveData = new WaveData(0, delta + timeAddition, true);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 2f);
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 2f);
			
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Cold_Pro, 2f);
			waveData.SetTimeMove(18f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Cold_Pro, 2f);
			
			AddNewWave(waveData);
			#endregion

			#region 6
			timeAddition += 45f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			
			// Path 2 appears here for the first time; waves 0 to 5 use only paths 0 and 1, and
			// every later wave sends blocks on path 2.
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			
			AddNewWave(waveData);
			#endregion

			#region 7
			timeAddition += 35f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			// This block takes two unit types instead of a type and a number. Pneumococcus appears
			// here for the first time in the level.
			waveData.SetWaveBlockDefenseKoso(UnitTypes.Cold_Pro, UnitTypes.Pneumococcus);
			
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(28f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			
			AddNewWave(waveData);
			#endregion

			#region 8
			timeAddition += 40f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseSpiderPlus(UnitTypes.Cold_Pro);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
			waveData.SetTimeMove(12f);
			// Nicotine appears only in waves 8 and 9, and its hiddenTime was set to 14 in
			// SetupLevel.
			waveData.SetWaveBlockDefenseTail(UnitTypes.Nicotine, 3f);
			
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			
			AddNewWave(waveData);
			#endregion
			
			#region 9
			timeAddition += 35f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseSpider(UnitTypes.Cold_Pro);
			
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 4f);
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseSpider(UnitTypes.Nicotine);
			
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			
			AddNewWave(waveData);
			#endregion

			#region 10
			timeAddition += 35f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(1f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1f);
			waveData.SetTimeMove(2f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.Cold_Pro, 1f);
			
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(2f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			
			AddNewWave(waveData);
			#endregion

			#region 11
			timeAddition += 35f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			// Waves 11, 12 and 13 call SetTimeMove without a SetPathIndex first. Their opening
			// blocks therefore use the path index that a new WaveData starts with, not path 2 from
			// the previous wave.
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(1f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1f);
			waveData.SetTimeMove(2f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(2f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			
			AddNewWave(waveData);
			#endregion
			
			#region 12
			timeAddition += 40f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetTimeMove(0f);
			// Flu appears here for the first time in the level.
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1f);
			waveData.SetTimeMove(1f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1f);
			waveData.SetTimeMove(4f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f);
			
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1f);
			waveData.SetTimeMove(1f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(4f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f);
			
			AddNewWave(waveData);
			#endregion

			#region 13
			timeAddition += 50f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(1f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1f);
			waveData.SetTimeMove(3f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f);
			
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(1f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f);
			
			AddNewWave(waveData);
			#endregion
			
			#region 14
			timeAddition += 45f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			// The same Cold_Pro and Pneumococcus pair is sent again on path 1 at offset 15, while
			// path 2 opens at offset 0.
			waveData.SetWaveBlockDefense666(UnitTypes.Cold_Pro, UnitTypes.Pneumococcus);
			
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(15f);
			waveData.SetWaveBlockDefense666(UnitTypes.Cold_Pro, UnitTypes.Pneumococcus);
			
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 1f);
			
			AddNewWave(waveData);
			#endregion

			#region 15
			timeAddition += 35f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 5f);
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 3f);
			
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(26f);
			waveData.SetWaveBlockDefense666(UnitTypes.Cold_Pro, UnitTypes.Pneumococcus);
			
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(17f);
			waveData.SetWaveBlockDefenseSpider(UnitTypes.Cold_Pro, UnitTypes.Flu);
			
			AddNewWave(waveData);
			#endregion
			
			#region 16
			timeAddition += 50f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 3f);
			
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(24f);
			waveData.SetWaveBlockDefenseLine(UnitTypes.Flu, UnitTypes.Pneumococcus);
			
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(17f);
			waveData.SetWaveBlockDefenseSpider(UnitTypes.Cold_Pro);
			
			AddNewWave(waveData);
			#endregion
			
			#region 17
			timeAddition += 50f;
			
			// This wave is built with true, like wave 5, and starts at 16 + 660 = 676.
			waveData = new WaveData(0, delta + timeAddition, true);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(3f);
			waveData.SetWaveBlockDefenseSpider(UnitTypes.DunaWorm, UnitTypes.Pneumococcus);
			waveData.SetTimeMove(16f);
			waveData.SetWaveBlockDefenseSpider(UnitTypes.Flu, UnitTypes.Pneumococcus);
			
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2f);
			
			AddNewWave(waveData);
			#endregion
			
			#region 18
			// The gaps of 60 before waves 18 and 19 are the longest up to this point, putting wave
			// 18 at 736 and wave 19 at 796.
			timeAddition += 60f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(3f);
			waveData.SetWaveBlockDefenseSpider(UnitTypes.DunaWorm, UnitTypes.Pneumococcus);
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 3f);

			waveData.SetPathIndex(2);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 3f);
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 3f);
			
			AddNewWave(waveData);
			#endregion
			
			#region 19
			timeAddition += 60f;
			
			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 2f);
			
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 3f);
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			
			AddNewWave(waveData);
			#endregion

			#region 20
			// Wave 20 follows wave 19 after only 30 and starts at 826.
			timeAddition += 30f;
			
			waveData = new WaveData(0, delta + timeAddition, true);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1f);
			waveData.SetTimeMove(1f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1f);
			waveData.SetTimeMove(3f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 1f);
			
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(4f);
			// This call and the path 2 Tail calls in waves 21 and 22 are the only Tail calls with
			// four arguments, and each passes 0 and 2f as the last two.
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 4f, 0, 2f);
			
			AddNewWave(waveData);
			#endregion

			#region 21
			// The two final gaps of 75 put wave 21 at 901 and wave 22 at 976.
			timeAddition += 75f;

			waveData = new WaveData(0, delta + timeAddition, false);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1f);
			waveData.SetTimeMove(3f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(4f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1f);
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(8f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1f);
			
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(4f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 3f, 0, 2f);
			
			AddNewWave(waveData);
			#endregion

			#region 22
			timeAddition += 75f;

			// This is the last of the four waves built with true.
			waveData = new WaveData(0, delta + timeAddition, true);
			
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 2f);
			waveData.SetTimeMove(3f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(4f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1f);
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(8f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 9f);
			
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(4f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 5f, 0, 2f);
			
			AddNewWave(waveData);
			#endregion

			timeAddition += 75f;
		}
		#endregion

    }
}
