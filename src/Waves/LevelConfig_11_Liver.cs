/*
 * Sets up one level's fixed parameters and builds its 40 enemy waves. SetupLevel writes level-wide
 * values: a localized name key, five building level caps, player and diamond values, the next-wave
 * price and one restriction. It also writes one value into the shared Global.Config. SetupWaves
 * builds each WaveData with calls in a fixed order: SetPathIndex, then pairs of SetTimeMove
 * followed by a block call, then AddNewWave. The only state shared between waves is the running
 * waveTimeDelay, so each wave's time depends on every increment made before it.
 */
using System;
using NewUnits;
using UnityEngine;

namespace Waves
{
    /// <summary>
    /// Level content lives entirely in the two WaveConfig overrides below; the class declares no
    /// fields of its own.
    /// </summary>
    public class LevelConfig_11_Liver : WaveConfig
    {
        /// <summary>
        /// Fills in level-wide settings only; no waves are created here, and none of these values
        /// are read back by SetupWaves.
        /// </summary>
        protected override void SetupLevel()
		{
			// The argument is a localization key resolved by SetLevelNameLocalized, not the
			// displayed text itself.
			SetLevelNameLocalized ("Level_11_Liver");
			// Caps for five buildings are set here; any building not listed keeps whatever
			// maxLevel it already had.
			Buildings.OxygenBuilding.maxLevel 		= 10;
			Buildings.BloodElevator.maxLevel 		= 10;
			Buildings.ShootingBuilding.maxLevel 	= 5;
			Buildings.VitamineBuilding.maxLevel 	= 4;
			Buildings.ArtilleryBuilding.maxLevel 	= 5;
			player.Set(20, 800);
            priceForNextWave = 60;
            // This assignment goes to a shared global unit config, not to a member of this level,
            // so anything else reading Global.Config.Units.Nicotine_Pro sees 26 once this runs.
            Global.Config.Units.Nicotine_Pro.hiddenTime = 26;
            recommendedPillForLevel = 36;
            SetDiamonds (300, 320);
            // A single restriction is registered, built from a WaveTypes type and a localization
            // key for its text.
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Easy"));
		}
		
		/// <summary>
		/// Every wave's second constructor argument is computed as time + waveTimeDelay, and
		/// waveTimeDelay only ever grows, so the waves are added in increasing order of that value,
		/// from 10 up to 1595. Inserting or removing a wave means adjusting the increments after
		/// it, or every later value shifts.
		/// </summary>
		protected override void SetupWaves()
		{
			// Base offset added to every wave's time value; changing it shifts all 40 waves by the
			// same amount.
			float time = 10f;
            // Running accumulator: after each AddNewWave it is raised by the gap to the next wave,
            // so a wave's value is 10 plus the sum of all earlier gaps.
            float waveTimeDelay = 0f;

            // First wave: waveTimeDelay is still 0, so the time argument is 10 + 0 = 10.
            WaveData waveDefense = new WaveData(0, time + waveTimeDelay, false);
            waveDefense.SetPathIndex(0);
            waveDefense.SetTimeMove(0);
            // Each block call here follows a SetTimeMove call, and the two are kept together as a
            // pair; moving a block above a different SetTimeMove pairs it with that other value
            // instead.
            waveDefense.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 5f);
            waveDefense.SetTimeMove(10);
            waveDefense.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 5f);
            AddNewWave(waveDefense);

            // Gap to the next wave: 0 + 25 = 25, so wave2 gets 10 + 25 = 35.
            waveTimeDelay += 25;

            // Time argument 35. This wave combines two TriangleR blocks with one Tail block, and
            // all of them are on path 0.
            WaveData wave2 = new WaveData(0, time + waveTimeDelay, false);
            wave2.SetPathIndex(0);
            wave2.SetPathIndex(0);
            wave2.SetTimeMove(0);
            wave2.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina_Pro);
            wave2.SetTimeMove(5);
            wave2.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
            wave2.SetTimeMove(9);
            wave2.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 4f);
            AddNewWave(wave2);
            
            waveTimeDelay += 25;

            // Time argument 10 + 50 = 60; the three Quad calls use the three-argument overload
            // with identical trailing values, paired with SetTimeMove 0, 8 and 16.
            WaveData waveSimple4 = new WaveData(0, time + waveTimeDelay, false);
            waveSimple4.SetPathIndex(0);
            waveSimple4.SetPathIndex(0);
            waveSimple4.SetTimeMove(0);
            waveSimple4.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina_Pro, 2f, 1f);
            waveSimple4.SetTimeMove(8);
            waveSimple4.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina_Pro, 2f, 1f);
            waveSimple4.SetTimeMove(16);
            waveSimple4.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Cold_Pro, 2f, 1f);
            AddNewWave(waveSimple4);
            
            // Raises the accumulator to 80, so waveDefense3 gets 90.
            waveTimeDelay += 30;
            
            // Four blocks on path 0, paired with SetTimeMove values 0, 5, 9 and 14 in that order.
            WaveData waveDefense3 = new WaveData(0, time + waveTimeDelay, false);
            waveDefense3.SetPathIndex(0);
            waveDefense3.SetPathIndex(0);
            waveDefense3.SetTimeMove(0);
            waveDefense3.SetWaveBlockDefenseTriangleR(UnitTypes.Angina_Pro);
            waveDefense3.SetTimeMove(5);
            waveDefense3.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            waveDefense3.SetTimeMove(9);
            waveDefense3.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            waveDefense3.SetTimeMove(14);
            waveDefense3.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 2f);
            AddNewWave(waveDefense3);
            waveTimeDelay += 30;

            // Time argument 120. This is the first wave with CikCak blocks, and it mixes four unit
            // types on path 0.
            WaveData waveDefense6 = new WaveData(0, time + waveTimeDelay, false);
            waveDefense6.SetPathIndex(0);
            waveDefense6.SetPathIndex(0);
            waveDefense6.SetTimeMove(0);
            waveDefense6.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 5);
            waveDefense6.SetTimeMove(5);
            waveDefense6.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 6);
            waveDefense6.SetTimeMove(13);
            waveDefense6.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
            waveDefense6.SetTimeMove(16);
            waveDefense6.SetWaveBlockDefenseTail(UnitTypes.Flu, 2f);
            AddNewWave(waveDefense6);
            waveTimeDelay += 30;

            // Time argument 150. The CikCak and SetTimeMove arguments here are float literals (9f,
            // 16f), where waveDefense6 passed integers to the same calls.
            WaveData waveDefense3_2 = new WaveData(0, time + waveTimeDelay, false);
            waveDefense3_2.SetPathIndex(0);
            waveDefense3_2.SetPathIndex(0);
            waveDefense3_2.SetTimeMove (0);
            waveDefense3_2.SetWaveBlockDefenseCikCak (UnitTypes.Angina_Pro, 9f);
            waveDefense3_2.SetTimeMove (16f);
            waveDefense3_2.SetWaveBlockDefenseCikCak (UnitTypes.Cold_Pro, 6f);
            AddNewWave(waveDefense3_2);
            // A 50-unit gap, the largest so far, lifting the accumulator from 140 to 190 before
            // waveSimple5.
            waveTimeDelay += 50;

            // Time argument 200. Third constructor argument is true; the other waves with true are
            // waveSimple6_3 and victoryTime, and the rest pass false.
            WaveData waveSimple5 = new WaveData(0, time + waveTimeDelay, true);
            waveSimple5.SetPathIndex(0);
            waveSimple5.SetPathIndex(0);
            waveSimple5.SetTimeMove(0);
            waveSimple5.SetWaveBlockDefensePlus(UnitTypes.Angina_Pro);
            waveSimple5.SetTimeMove(5);
            waveSimple5.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2f);
            waveSimple5.SetTimeMove(13);
            waveSimple5.SetWaveBlockDefenseTail(UnitTypes.Flu, 3f);
            AddNewWave(waveSimple5);
            waveTimeDelay += 30;

            // Time argument 230; the Quad call here uses the two-argument overload, unlike
            // waveSimple4's three arguments.
            WaveData waveSimple5_2 = new WaveData(0, time + waveTimeDelay, false);
            waveSimple5_2.SetPathIndex(0);
            waveSimple5_2.SetPathIndex(0);
            waveSimple5_2.SetTimeMove(0);
            waveSimple5_2.SetWaveBlockDefensePlus(UnitTypes.Angina_Pro);
            waveSimple5_2.SetTimeMove(5);
            waveSimple5_2.SetWaveBlockDefenseQuad(UnitTypes.Cold_Pro, 1f);
            waveSimple5_2.SetTimeMove(6);
            waveSimple5_2.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1f);
            waveSimple5_2.SetTimeMove(13);
            waveSimple5_2.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f);
            AddNewWave(waveSimple5_2);
            waveTimeDelay += 40;
            
            // Time argument 270. Every block in this wave is a Line block taking two unit types
            // rather than one.
            WaveData wave1New = new WaveData(0, time + waveTimeDelay, false);
            wave1New.SetPathIndex(0);
            wave1New.SetPathIndex(0);
            wave1New.SetTimeMove(0);
            wave1New.SetWaveBlockDefenseLine(UnitTypes.Flu, UnitTypes.Pneumococcus);
            wave1New.SetTimeMove(8);
            wave1New.SetWaveBlockDefenseLine(UnitTypes.DunaWorm, UnitTypes.Pneumococcus);
            wave1New.SetTimeMove(16);
            wave1New.SetWaveBlockDefenseLine(UnitTypes.Flu, UnitTypes.Pneumococcus);
            AddNewWave(wave1New);

            waveTimeDelay += 40;
            
            // Time argument 310. The whole wave is a single Tail block using the four-argument
            // overload.
            WaveData waveSimple6 = new WaveData(0, time + waveTimeDelay, false);
            waveSimple6.SetPathIndex(0);
            waveSimple6.SetPathIndex(0);
            waveSimple6.SetTimeMove(0);
            waveSimple6.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 1f, 0, 3f);
            AddNewWave(waveSimple6);

            waveTimeDelay += 30;

            // Time argument 340; opens with a Rocky Tail block at SetTimeMove 0.
            WaveData waveSimple6_2 = new WaveData(0, time + waveTimeDelay, false);
            waveSimple6_2.SetPathIndex(0);
            waveSimple6_2.SetPathIndex(0);
            waveSimple6_2.SetTimeMove(0);
            waveSimple6_2.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            waveSimple6_2.SetTimeMove(5);
            waveSimple6_2.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            waveSimple6_2.SetTimeMove(9);
            waveSimple6_2.SetWaveBlockDefenseTriangleR(UnitTypes.Angina_Pro);
            waveSimple6_2.SetTimeMove(13);
            waveSimple6_2.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
            AddNewWave(waveSimple6_2);
            
            waveTimeDelay += 30;
            
            // Time argument 370 and constructor flag true. This is the first wave that also uses
            // path 1, and the calls for each path are grouped so all path 0 blocks are added
            // before SetPathIndex(1).
            WaveData waveSimple6_3 = new WaveData(0, time + waveTimeDelay, true);
            waveSimple6_3.SetPathIndex(0);
            waveSimple6_3.SetPathIndex(0);
            waveSimple6_3.SetTimeMove(0);
            waveSimple6_3.SetWaveBlockDefenseTail(UnitTypes.Rocky, 2f);
            waveSimple6_3.SetTimeMove(7);
            waveSimple6_3.SetWaveBlockDefenseTail(UnitTypes.Flu, 3f, 0, 1f);
            waveSimple6_3.SetTimeMove(17);
            waveSimple6_3.SetWaveBlockDefenseTail(UnitTypes.Alcohol, 1f);
            // After switching to path 1 the SetTimeMove values begin again at 0 and climb only to
            // 8, so they do not continue from path 0's last value of 17.
            waveSimple6_3.SetPathIndex(1);
            waveSimple6_3.SetTimeMove(0);
            waveSimple6_3.SetWaveBlockDefenseTail(UnitTypes.Flu, 2f);
            waveSimple6_3.SetTimeMove(8);
            waveSimple6_3.SetWaveBlockDefenseTail(UnitTypes.Alcohol, 1f);
            AddNewWave(waveSimple6_3);
            
            waveTimeDelay += 40;
            
            // Time argument 410. Path 0 carries three blocks and path 1 a single Flu Tail block.
            WaveData waveSimple7 = new WaveData(0, time + waveTimeDelay, false);
            waveSimple7.SetPathIndex(0);
            waveSimple7.SetPathIndex(0);
            waveSimple7.SetTimeMove(0);
            waveSimple7.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 2f);
            waveSimple7.SetTimeMove(8);
            waveSimple7.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            waveSimple7.SetTimeMove(14);
            waveSimple7.SetWaveBlockDefenseTail(UnitTypes.Flu, 2f, 0, 2f);
            waveSimple7.SetPathIndex(1);
            waveSimple7.SetTimeMove(0);
            waveSimple7.SetWaveBlockDefenseTail(UnitTypes.Flu, 2f);
            AddNewWave(waveSimple7);

            waveTimeDelay += 40;
            
            // Time argument 450; path 0 pairs its blocks with SetTimeMove 0, 10 and 20.
            WaveData waveSimple8 = new WaveData(0, time + waveTimeDelay, false);
            waveSimple8.SetPathIndex(0);
            waveSimple8.SetPathIndex(0);
            waveSimple8.SetTimeMove(0);
            waveSimple8.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            waveSimple8.SetTimeMove(10);
            waveSimple8.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
            waveSimple8.SetTimeMove(20);
            waveSimple8.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2f);
            waveSimple8.SetPathIndex(1);
            waveSimple8.SetTimeMove(0);
            waveSimple8.SetWaveBlockDefenseTail(UnitTypes.Flu, 2f);
            AddNewWave(waveSimple8);

            waveTimeDelay += 40;
            
            // Time argument 490, on path 0 only; the last block is paired with SetTimeMove 26,
            // well after the previous pairing value of 12.
            WaveData waveSimple9 = new WaveData(0, time + waveTimeDelay, false);
            waveSimple9.SetPathIndex(0);
            waveSimple9.SetPathIndex(0);
            waveSimple9.SetTimeMove(0);
            waveSimple9.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            waveSimple9.SetTimeMove(8);
            waveSimple9.SetWaveBlockDefenseTail(UnitTypes.Flu, 3f);
            waveSimple9.SetTimeMove(12);
            waveSimple9.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
            waveSimple9.SetTimeMove(26);
            waveSimple9.SetWaveBlockDefenseTeR(UnitTypes.Rabies_Mini);
            AddNewWave(waveSimple9);

            waveTimeDelay += 40;
            
            // Time argument 530; path 0 ends with a Nicotine_Pro TriangleR at SetTimeMove 10 while
            // path 1 adds Flu and Alcohol.
            WaveData waveSimple9_2 = new WaveData(0, time + waveTimeDelay, false);
            waveSimple9_2.SetPathIndex(0);
            waveSimple9_2.SetPathIndex(0);
            waveSimple9_2.SetTimeMove(0);
            waveSimple9_2.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            waveSimple9_2.SetTimeMove(6);
            waveSimple9_2.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 3f);
            waveSimple9_2.SetTimeMove(10);
            waveSimple9_2.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine_Pro);
            waveSimple9_2.SetPathIndex(1);
            waveSimple9_2.SetTimeMove(0);
            waveSimple9_2.SetWaveBlockDefenseTail(UnitTypes.Flu, 2f);
            waveSimple9_2.SetTimeMove(6);
            waveSimple9_2.SetWaveBlockDefenseTail(UnitTypes.Alcohol, 1f);
            AddNewWave(waveSimple9_2);
            
            // A 45-unit gap: the accumulator goes from 520 to 565, giving wave1New2 the time
            // argument 575.
            waveTimeDelay += 45;
            
            // SetPathIndex(0) is called once here, before the same sequence of SetTimeMove and
            // block pairs used by the other waves.
            WaveData wave1New2 = new WaveData(0, time + waveTimeDelay, false);
            wave1New2.SetPathIndex(0);
            wave1New2.SetTimeMove(0);
            wave1New2.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            wave1New2.SetTimeMove(8);
            wave1New2.SetWaveBlockDefenseLine(UnitTypes.DunaWorm, UnitTypes.Pneumococcus);
            wave1New2.SetTimeMove(14);
            wave1New2.SetWaveBlockDefenseLine(UnitTypes.DunaWorm, UnitTypes.Cholesterol);
            wave1New2.SetTimeMove(20);
            wave1New2.SetWaveBlockDefenseLine(UnitTypes.DunaWorm, UnitTypes.Pneumococcus);
            wave1New2.SetPathIndex(1);
            wave1New2.SetTimeMove(0);
            wave1New2.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1f);
            wave1New2.SetTimeMove(10);
            wave1New2.SetWaveBlockDefenseTail(UnitTypes.Alcohol, 1f);
            AddNewWave(wave1New2);
            
            waveTimeDelay += 45;
            
            // Time argument 10 + 610 = 620, with the constructor flag true.
            WaveData victoryTime = new WaveData(0, time + waveTimeDelay, true);
            victoryTime.SetPathIndex(0);
            victoryTime.SetPathIndex(0);
            victoryTime.SetTimeMove(0);
            victoryTime.SetWaveBlockDefenseTail(UnitTypes.Rocky, 2f);
            victoryTime.SetTimeMove(8);
            victoryTime.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2f);
            victoryTime.SetTimeMove(16);
            victoryTime.SetWaveBlockDefenseTriangleR(UnitTypes.Flu);
            victoryTime.SetPathIndex(1);
            victoryTime.SetTimeMove(0);
            victoryTime.SetWaveBlockDefenseTail(UnitTypes.Flu, 2f);
            victoryTime.SetTimeMove(3);
            victoryTime.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1f);
            AddNewWave(victoryTime);
            
            waveTimeDelay += 30;
            

            // Time argument 650; path 1 carries three blocks paired with SetTimeMove 0, 5 and 10.
            WaveData waveSimpleW8 = new WaveData(0, time + waveTimeDelay, false);
            waveSimpleW8.SetPathIndex(0);
            waveSimpleW8.SetPathIndex(0);
            waveSimpleW8.SetTimeMove(0);
            waveSimpleW8.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
            waveSimpleW8.SetTimeMove(8);
            waveSimpleW8.SetWaveBlockDefenseLine(UnitTypes.DunaWorm, UnitTypes.Pneumococcus);
            waveSimpleW8.SetTimeMove(16);
            waveSimpleW8.SetWaveBlockDefenseTriangleR(UnitTypes.Flu);
            waveSimpleW8.SetPathIndex(1);
            waveSimpleW8.SetTimeMove(0);
            waveSimpleW8.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
            waveSimpleW8.SetTimeMove(5);
            waveSimpleW8.SetWaveBlockDefenseTriangleR(UnitTypes.Angina_Pro);
            waveSimpleW8.SetTimeMove(10);
            waveSimpleW8.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f);
            AddNewWave(waveSimpleW8);

            waveTimeDelay += 30;
            
            // Time argument 680; the first path 1 pairing here uses SetTimeMove 5, not 0.
            WaveData waveSimple10 = new WaveData(0, time + waveTimeDelay, false);
            waveSimple10.SetPathIndex(0);
            waveSimple10.SetPathIndex(0);
            waveSimple10.SetTimeMove(0);
            waveSimple10.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 3f);
            waveSimple10.SetTimeMove(8);
            waveSimple10.SetWaveBlockDefenseTail(UnitTypes.Rabies_Mini, 3f);
            waveSimple10.SetTimeMove(16);
            waveSimple10.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 1f);
            waveSimple10.SetPathIndex(1);
            waveSimple10.SetTimeMove(5);
            waveSimple10.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
            waveSimple10.SetTimeMove(10);
            waveSimple10.SetWaveBlockDefenseTriangleR(UnitTypes.Angina_Pro);
            waveSimple10.SetTimeMove(15);
            waveSimple10.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f);
            AddNewWave(waveSimple10);

            waveTimeDelay += 40;
            
            // Time argument 720. Path 1 starts with SetTimeMove 10 rather than 0.
            WaveData waveAngina4 = new WaveData(0, time + waveTimeDelay, false);
            waveAngina4.SetPathIndex(0);
            waveAngina4.SetPathIndex(0);
            waveAngina4.SetTimeMove(0);
            waveAngina4.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            waveAngina4.SetTimeMove(5);
            waveAngina4.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            waveAngina4.SetTimeMove(10);
            waveAngina4.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 3f);
            // The value 10 is set again, so the DunaWorm and Nicotine_Pro Tail blocks are both
            // paired with the same value 10.
            waveAngina4.SetTimeMove(10);
            waveAngina4.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 3f);
            waveAngina4.SetPathIndex(1);
            waveAngina4.SetTimeMove(10);
            waveAngina4.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1f);
            waveAngina4.SetTimeMove(15);
            waveAngina4.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
            AddNewWave(waveAngina4);
            
            // A 60-unit gap, from 710 to 770, before the three Volt-only waves.
            waveTimeDelay += 60;
            
            
            // Time argument 780: each path gets one Volt Tail block through the four-argument
            // overload, 6f on path 0 and 3f on path 1.
            WaveData waveSimple3 = new WaveData(0, time + waveTimeDelay, false);
            waveSimple3.SetPathIndex(0);
            waveSimple3.SetPathIndex(0);
            waveSimple3.SetTimeMove(0);
            waveSimple3.SetWaveBlockDefenseTail(UnitTypes.Volt, 6f, 0, 2f);
            waveSimple3.SetPathIndex(1);
            waveSimple3.SetTimeMove(0);
            waveSimple3.SetWaveBlockDefenseTail(UnitTypes.Volt, 3f, 0, 2f);
            AddNewWave(waveSimple3);

            waveTimeDelay += 30;
            
            // Time argument 810; same shape as waveSimple3 with the path 0 Volt value raised from
            // 6f to 9f.
            WaveData waveSimple3_2 = new WaveData(0, time + waveTimeDelay, false);
            waveSimple3_2.SetPathIndex(0);
            waveSimple3_2.SetPathIndex(0);
            waveSimple3_2.SetTimeMove(0);
            waveSimple3_2.SetWaveBlockDefenseTail(UnitTypes.Volt, 9f, 0, 2f);
            waveSimple3_2.SetPathIndex(1);
            waveSimple3_2.SetTimeMove(0);
            waveSimple3_2.SetWaveBlockDefenseTail(UnitTypes.Volt, 3f, 0, 2f);
            AddNewWave(waveSimple3_2);

            waveTimeDelay += 40;
            
            // Time argument 850; path 1's Volt value rises to 6f, so both paths are larger than in
            // waveSimple3_2.
            WaveData waveSimple3_3 = new WaveData(0, time + waveTimeDelay, false);
            waveSimple3_3.SetPathIndex(0);
            waveSimple3_3.SetPathIndex(0);
            waveSimple3_3.SetTimeMove(0);
            waveSimple3_3.SetWaveBlockDefenseTail(UnitTypes.Volt, 9f, 0, 2f);
            waveSimple3_3.SetPathIndex(1);
            waveSimple3_3.SetTimeMove(0);
            waveSimple3_3.SetWaveBlockDefenseTail(UnitTypes.Volt, 6f, 0, 2f);
            AddNewWave(waveSimple3_3);

            waveTimeDelay += 45;
            
            // Time argument 895. Path 1 repeats path 0's pairing values 7 and 16 with the same
            // Volt and Cold_Pro blocks, changing only the first block from Rocky to DunaWorm.
            WaveData wave8New = new WaveData(0, time + waveTimeDelay, false);
            wave8New.SetPathIndex(0);
            wave8New.SetPathIndex(0);
            wave8New.SetTimeMove(0);
            wave8New.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            wave8New.SetTimeMove(7);
            wave8New.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f, 0, 1f);
            wave8New.SetTimeMove(16);
            wave8New.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
            wave8New.SetPathIndex(1);
            wave8New.SetTimeMove(0);
            wave8New.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
            wave8New.SetTimeMove(7);
            wave8New.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f, 0, 1f);
            wave8New.SetTimeMove(16);
            wave8New.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
            AddNewWave(wave8New);

            waveTimeDelay += 40;

            // Time argument 935; the two paths mirror each other again, with four pairings each at
            // 0, 7, 16 and 20.
            WaveData wave8New2 = new WaveData(0, time + waveTimeDelay, false);
            wave8New2.SetPathIndex(0);
            wave8New2.SetPathIndex(0);
            wave8New2.SetTimeMove(0);
            wave8New2.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            wave8New2.SetTimeMove(7);
            wave8New2.SetWaveBlockDefenseTail(UnitTypes.Volt, 3f, 0, 2f);
            wave8New2.SetTimeMove(16);
            wave8New2.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3f);
            wave8New2.SetTimeMove(20);
            wave8New2.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
            wave8New2.SetPathIndex(1);
            wave8New2.SetTimeMove(0);
            wave8New2.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
            wave8New2.SetTimeMove(7);
            wave8New2.SetWaveBlockDefenseTail(UnitTypes.Volt, 3f, 0, 2f);
            wave8New2.SetTimeMove(16);
            wave8New2.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3f);
            wave8New2.SetTimeMove(20);
            wave8New2.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
            AddNewWave(wave8New2);

            waveTimeDelay += 40;

            // Time argument 975. After SetPathIndex(1), the first SetTimeMove is 29, so path 1's
            // AlcoholB block is paired with 29 rather than 0.
            WaveData wave9 = new WaveData(0, time + waveTimeDelay, false);
            wave9.SetPathIndex(0);
            wave9.SetPathIndex(0);
            wave9.SetTimeMove(0);
            wave9.SetWaveBlockDefenseTail(UnitTypes.Alcohol, 2f);
            wave9.SetTimeMove(3);
            wave9.SetWaveBlockDefenseTail(UnitTypes.AlcoholA, 18f, 0, 2f);
            wave9.SetPathIndex(1);
            wave9.SetTimeMove(29);
            wave9.SetWaveBlockDefenseTail(UnitTypes.AlcoholB, 6f, 0, 2f);
            AddNewWave(wave9);

            waveTimeDelay += 45;
            
            // Time argument 1020; path 1 pairings start at 30 and 35.
            WaveData wave9_2 = new WaveData(0, time + waveTimeDelay, false);
            wave9_2.SetPathIndex(0);
            wave9_2.SetPathIndex(0);
            wave9_2.SetTimeMove(0);
            wave9_2.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 2f);
            wave9_2.SetTimeMove(5);
            wave9_2.SetWaveBlockDefenseQuad2(UnitTypes.Cold_Pro, 2f, 1f);
            wave9_2.SetTimeMove(9);
            wave9_2.SetWaveBlockDefenseTail(UnitTypes.AlcoholA, 9f, 0, 2f);
            wave9_2.SetPathIndex(1);
            wave9_2.SetTimeMove(30);
            wave9_2.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            wave9_2.SetTimeMove(35);
            wave9_2.SetWaveBlockDefenseTail(UnitTypes.AlcoholB, 6f, 0, 2f);
            AddNewWave(wave9_2);

            waveTimeDelay += 50;
            
            // Time argument 1070; this matches wave9_2 plus a fourth path 0 block, a Cold_Pro
            // Quad2 at 12 with arguments 5f and 2f.
            WaveData wave9_3 = new WaveData(0, time + waveTimeDelay, false);
            wave9_3.SetPathIndex(0);
            wave9_3.SetPathIndex(0);
            wave9_3.SetTimeMove(0);
            wave9_3.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 2f);
            wave9_3.SetTimeMove(5);
            wave9_3.SetWaveBlockDefenseQuad2(UnitTypes.Cold_Pro, 2f, 1f);
            wave9_3.SetTimeMove(9);
            wave9_3.SetWaveBlockDefenseTail(UnitTypes.AlcoholA, 9f, 0, 2f);
            wave9_3.SetTimeMove(12);
            wave9_3.SetWaveBlockDefenseQuad2(UnitTypes.Cold_Pro, 5f, 2f);
            wave9_3.SetPathIndex(1);
            wave9_3.SetTimeMove(30);
            wave9_3.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            wave9_3.SetTimeMove(35);
            wave9_3.SetWaveBlockDefenseTail(UnitTypes.AlcoholB, 6f, 0, 2f);
            AddNewWave(wave9_3);

            waveTimeDelay += 50;
            
            // Time argument 1120; this extends wave9_3 with 6f for the last Quad2 and two
            // TriangleR blocks on path 1 at 25 and 30, with AlcoholB raised to 8f.
            WaveData wave9_4 = new WaveData(0, time + waveTimeDelay, false);
            wave9_4.SetPathIndex(0);
            wave9_4.SetPathIndex(0);
            wave9_4.SetTimeMove(0);
            wave9_4.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 2f);
            wave9_4.SetTimeMove(5);
            wave9_4.SetWaveBlockDefenseQuad2(UnitTypes.Cold_Pro, 2f, 1f);
            wave9_4.SetTimeMove(9);
            wave9_4.SetWaveBlockDefenseTail(UnitTypes.AlcoholA, 9f, 0, 2f);
            wave9_4.SetTimeMove(12);
            wave9_4.SetWaveBlockDefenseQuad2(UnitTypes.Cold_Pro, 6f, 2f);
            wave9_4.SetPathIndex(1);
            wave9_4.SetTimeMove(25);
            wave9_4.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            wave9_4.SetTimeMove(30);
            wave9_4.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            wave9_4.SetTimeMove(35);
            wave9_4.SetWaveBlockDefenseTail(UnitTypes.AlcoholB, 8f, 0, 2f);
            AddNewWave(wave9_4);
            
            // A 55-unit gap, from 1110 to 1165, so wave10 gets 1175.
            waveTimeDelay += 55;
            
            // Time argument 1175. Path 0 alternates Nicotine_Pro Tail and Quad2 blocks, and path 1
            // pairs its blocks with SetTimeMove 0, 15, 35 and 43.
            WaveData wave10 = new WaveData(0, time + waveTimeDelay, false);
            wave10.SetPathIndex(0);
            wave10.SetPathIndex(0);
            wave10.SetTimeMove(0);
            wave10.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 1f);
            wave10.SetTimeMove(2);
            wave10.SetWaveBlockDefenseQuad2(UnitTypes.Nicotine_Pro, 1f);
            wave10.SetTimeMove(8);
            wave10.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 1f);
            wave10.SetTimeMove(10);
            wave10.SetWaveBlockDefenseQuad2(UnitTypes.Nicotine_Pro, 1f);
            wave10.SetPathIndex(1);
            wave10.SetTimeMove(0);
            wave10.SetWaveBlockDefenseLine(UnitTypes.DunaWorm, UnitTypes.Pneumococcus);
            wave10.SetTimeMove(15);
            wave10.SetWaveBlockDefenseLine(UnitTypes.DunaWorm, UnitTypes.Pneumococcus);
            wave10.SetTimeMove(35);
            wave10.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1f);
            wave10.SetTimeMove(43);
            wave10.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1f);
            AddNewWave(wave10);

            // A 65-unit gap, the second largest here, taking the accumulator from 1165 to 1230.
            waveTimeDelay += 65;
            
            // Time argument 1240. Both paths get a single H1N1 Tail block with identical
            // arguments.
            WaveData wave11 = new WaveData(0, time + waveTimeDelay, false);
            wave11.SetPathIndex(0);
            wave11.SetPathIndex(0);
            wave11.SetTimeMove(0);
            wave11.SetWaveBlockDefenseTail(UnitTypes.H1N1, 2f, 0, 3f);
            wave11.SetPathIndex(1);
            wave11.SetTimeMove(0);
            wave11.SetWaveBlockDefenseTail(UnitTypes.H1N1, 2f, 0, 3f);
            AddNewWave(wave11);

            // A 20-unit gap, the smallest between any two waves, so wave11_2 gets 1260.
            waveTimeDelay += 20;
            
            // Time argument 1260; the only change from wave11 is that path 0's first value rises
            // from 2f to 4f.
            WaveData wave11_2 = new WaveData(0, time + waveTimeDelay, false);
            wave11_2.SetPathIndex(0);
            wave11_2.SetPathIndex(0);
            wave11_2.SetTimeMove(0);
            wave11_2.SetWaveBlockDefenseTail(UnitTypes.H1N1, 4f, 0, 3f);
            wave11_2.SetPathIndex(1);
            wave11_2.SetTimeMove(0);
            wave11_2.SetWaveBlockDefenseTail(UnitTypes.H1N1, 2f, 0, 3f);
            AddNewWave(wave11_2);

            waveTimeDelay += 30;
            
            // Time argument 1290; both paths pair a DunaWorm Quad2 with SetTimeMove 12.
            WaveData wave11_3 = new WaveData(0, time + waveTimeDelay, false);
            wave11_3.SetPathIndex(0);
            wave11_3.SetPathIndex(0);
            wave11_3.SetTimeMove(0);
            wave11_3.SetWaveBlockDefenseTail(UnitTypes.H1N1, 3f, 0, 3f);
            wave11_3.SetTimeMove(9);
            wave11_3.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1f);
            wave11_3.SetTimeMove(12);
            wave11_3.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 1f);
            wave11_3.SetPathIndex(1);
            wave11_3.SetTimeMove(0);
            wave11_3.SetWaveBlockDefenseTail(UnitTypes.H1N1, 2f, 0, 3f);
            wave11_3.SetTimeMove(12);
            wave11_3.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 1f);
            AddNewWave(wave11_3);

            waveTimeDelay += 45;
            
            // Time argument 1335. Both paths use H1N1 Quad2 at SetTimeMove 6, with 4f on path 0
            // and 2f on path 1.
            WaveData wave11_4 = new WaveData(0, time + waveTimeDelay, false);
            wave11_4.SetPathIndex(0);
            wave11_4.SetPathIndex(0);
            wave11_4.SetTimeMove(0);
            wave11_4.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            wave11_4.SetTimeMove(6);
            wave11_4.SetWaveBlockDefenseQuad2(UnitTypes.H1N1, 4f, 2f);
            wave11_4.SetTimeMove(17);
            wave11_4.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 1f);
            wave11_4.SetPathIndex(1);
            wave11_4.SetTimeMove(0);
            wave11_4.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
            wave11_4.SetTimeMove(6);
            wave11_4.SetWaveBlockDefenseQuad2(UnitTypes.H1N1, 2f, 2f);
            wave11_4.SetTimeMove(14);
            wave11_4.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f);
            AddNewWave(wave11_4);

            waveTimeDelay += 50;
            
            // Time argument 1385; path 0 places two H1N1 Quad2 blocks at 6 and 22, with a Flu
            // Quad2 between them at 14.
            WaveData wave11_5 = new WaveData(0, time + waveTimeDelay, false);
            wave11_5.SetPathIndex(0);
            wave11_5.SetPathIndex(0);
            wave11_5.SetTimeMove(0);
            wave11_5.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            wave11_5.SetTimeMove(6);
            wave11_5.SetWaveBlockDefenseQuad2(UnitTypes.H1N1, 1f, 2f);
            wave11_5.SetTimeMove(14);
            wave11_5.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1f);
            wave11_5.SetTimeMove(22);
            wave11_5.SetWaveBlockDefenseQuad2(UnitTypes.H1N1, 1f, 2f);
            wave11_5.SetPathIndex(1);
            wave11_5.SetTimeMove(0);
            wave11_5.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
            wave11_5.SetTimeMove(6);
            wave11_5.SetWaveBlockDefenseTail(UnitTypes.H1N1, 1f);
            wave11_5.SetTimeMove(14);
            wave11_5.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1f);
            AddNewWave(wave11_5);

            waveTimeDelay += 50;
            
            // Time argument 1435; this opens with a Nicotine_Pro Tail block using the
            // four-argument overload, the pattern the next three waves reuse.
            WaveData wave11_6 = new WaveData(0, time + waveTimeDelay, false);
            wave11_6.SetPathIndex(0);
            wave11_6.SetPathIndex(0);
            wave11_6.SetTimeMove(0);
            wave11_6.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 4f, 0, 2f);
            wave11_6.SetTimeMove(9);
            wave11_6.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            wave11_6.SetTimeMove(14);
            wave11_6.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f, 0, 2f);
            wave11_6.SetTimeMove(24);
            wave11_6.SetWaveBlockDefenseQuad2(UnitTypes.H1N1, 1f, 2f);
            wave11_6.SetPathIndex(1);
            wave11_6.SetTimeMove(0);
            wave11_6.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
            wave11_6.SetTimeMove(5);
            wave11_6.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f, 0, 2f);
            wave11_6.SetTimeMove(15);
            wave11_6.SetWaveBlockDefenseQuad2(UnitTypes.H1N1, 1f, 2f);
            AddNewWave(wave11_6);

            waveTimeDelay += 40;
            
            // Time argument 1475; same opening as wave11_6, with Pneumococcus and a second Volt
            // block added on each path.
            WaveData wave11_7 = new WaveData(0, time + waveTimeDelay, false);
            wave11_7.SetPathIndex(0);
            wave11_7.SetPathIndex(0);
            wave11_7.SetTimeMove(0);
            wave11_7.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 4f, 0, 2f);
            wave11_7.SetTimeMove(9);
            wave11_7.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            wave11_7.SetTimeMove(14);
            wave11_7.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f, 0, 2f);
            wave11_7.SetTimeMove(19);
            wave11_7.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 2f);
            wave11_7.SetTimeMove(22);
            wave11_7.SetWaveBlockDefenseTail(UnitTypes.Volt, 1f, 0, 2f);
            wave11_7.SetPathIndex(1);
            wave11_7.SetTimeMove(0);
            wave11_7.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
            wave11_7.SetTimeMove(5);
            wave11_7.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f, 0, 2f);
            wave11_7.SetTimeMove(10);
            wave11_7.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 2f);
            wave11_7.SetTimeMove(13);
            wave11_7.SetWaveBlockDefenseTail(UnitTypes.Volt, 1f, 0, 2f);
            AddNewWave(wave11_7);

            waveTimeDelay += 40;
            
            // Time argument 1515; identical pairing values to wave11_7, with Cholesterol replacing
            // Pneumococcus and the last Volt value raised to 2f on both paths.
            WaveData wave11_8 = new WaveData(0, time + waveTimeDelay, false);
            wave11_8.SetPathIndex(0);
            wave11_8.SetPathIndex(0);
            wave11_8.SetTimeMove(0);
            wave11_8.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 4f, 0, 2f);
            wave11_8.SetTimeMove(9);
            wave11_8.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            wave11_8.SetTimeMove(14);
            wave11_8.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f, 0, 2f);
            wave11_8.SetTimeMove(19);
            wave11_8.SetWaveBlockDefenseTail(UnitTypes.Cholesterol, 2f);
            wave11_8.SetTimeMove(22);
            wave11_8.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f, 0, 2f);
            wave11_8.SetPathIndex(1);
            wave11_8.SetTimeMove(0);
            wave11_8.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
            wave11_8.SetTimeMove(5);
            wave11_8.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f, 0, 2f);
            wave11_8.SetTimeMove(10);
            wave11_8.SetWaveBlockDefenseTail(UnitTypes.Cholesterol, 2f);
            wave11_8.SetTimeMove(13);
            wave11_8.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f, 0, 2f);
            AddNewWave(wave11_8);

            // An 80-unit gap, the largest in the level, so the final wave gets 10 + 1585 = 1595.
            waveTimeDelay += 80;
            
            // Time argument 1595. This is the longest wave, with seven blocks on path 0 (pairings
            // 0 to 32) and six on path 1 (0 to 32), mixing Nicotine_Pro, Rocky, Volt, Cholesterol
            // and H1N1.
            WaveData wave11_9 = new WaveData(0, time + waveTimeDelay, false);
            wave11_9.SetPathIndex(0);
            wave11_9.SetPathIndex(0);
            wave11_9.SetTimeMove(0);
            wave11_9.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 4f, 0, 2f);
            wave11_9.SetTimeMove(9);
            wave11_9.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            wave11_9.SetTimeMove(14);
            wave11_9.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f, 0, 2f);
            wave11_9.SetTimeMove(19);
            wave11_9.SetWaveBlockDefenseTail(UnitTypes.Cholesterol, 2f);
            wave11_9.SetTimeMove(22);
            wave11_9.SetWaveBlockDefenseTail(UnitTypes.H1N1, 2f, 0, 2f);
            wave11_9.SetTimeMove(26);
            wave11_9.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f, 0, 2f);
            wave11_9.SetTimeMove(32);
            wave11_9.SetWaveBlockDefenseTail(UnitTypes.H1N1, 2f, 0, 3f);
            wave11_9.SetPathIndex(1);
            wave11_9.SetTimeMove(0);
            wave11_9.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1f);
            wave11_9.SetTimeMove(8);
            wave11_9.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f, 0, 2f);
            wave11_9.SetTimeMove(14);
            wave11_9.SetWaveBlockDefenseTail(UnitTypes.Cholesterol, 2f);
            wave11_9.SetTimeMove(19);
            wave11_9.SetWaveBlockDefenseTail(UnitTypes.H1N1, 2f, 0, 2f);
            wave11_9.SetTimeMove(25);
            wave11_9.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f, 0, 2f);
            wave11_9.SetTimeMove(32);
            wave11_9.SetWaveBlockDefenseTail(UnitTypes.H1N1, 2f, 0, 3f);
            AddNewWave(wave11_9);

            waveTimeDelay += 60;
        }
    }
}
