/*
 * Configures level 12 by overriding three setup hooks of WaveConfig. SetupLevel sets the level
 * name, hero panel side, player starting values, diamonds and one wave-type restriction, and
 * writes upgrade caps through type names such as Buildings.OxygenBuilding.maxLevel, so those
 * values are shared and stay set for any later reader. SetupWaves builds 35 WaveData objects; each
 * starts at waveStartTime plus a running shiftWave offset, gets its blocks through alternating
 * SetTimeMove and block calls, and is handed to AddNewWave. SetupHelp adds two steps to
 * helpController after the base class setup.
 */
using System;
using UnityEngine;
using NewUnits;
using Buildings;
using UI.Help;
using UI.Heroes;
using UI.AboutLevel;

//LEVEL 12 - LEFT LUNG

namespace Waves
{
	/// <summary>
	/// Level 12 holds no fields of its own; all of its settings go through members inherited from
	/// WaveConfig and through shared settings on other types.
	/// </summary>
	public class LevelConfig_12_LeftLung : WaveConfig
    {
		/// <summary>
		/// The constructor body is empty, so nothing is set until the overrides below are called.
		/// </summary>
		public LevelConfig_12_LeftLung()
		{

		}
        /// <summary>
        /// Level-wide settings; the assignments to other types are shared, so the last level to set
        /// them decides the values in force.
        /// </summary>
        protected override void SetupLevel()
        {
			// The name is passed as a localization key, not as display text.
			SetLevelNameLocalized("Level_12_LeftLung");
            SetHeroPanelOritentation(HeroPanel.Orientation.Top);
			// Стартовое количество ресурса и жизней
			player.Set(20, 600);
         	priceForNextWave = 60;
            // These five caps are written through the building type names, so they are shared
            // values; a level that relies on a different cap has to set its own, or it inherits 10
            // from here.
            Buildings.OxygenBuilding.maxLevel = 10;
            Buildings.BloodElevator.maxLevel = 10;
            Buildings.ShootingBuilding.maxLevel = 10;
            Buildings.VitamineBuilding.maxLevel = 10;
            Buildings.ArtilleryBuilding.maxLevel = 10;
            // This writes into global unit configuration, so the value also holds outside this
            // level until something else assigns it; Nicotine_Pro first appears in the wave that
            // starts at 206.
            Global.Config.Units.Nicotine_Pro.hiddenTime = 20;
            recommendedPillForLevel = 38;

			// Passed through as given; the two values are not otherwise used in this class.
			SetDiamonds(300, 320);

            // The restriction carries a localization key for its label and null for its last
            // argument.
            AddRestriction(new GameRestriction(GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Easy2", null));
        }
        /// <summary>
        /// Builds the wave list in order; every wave's start is waveStartTime + shiftWave at the
        /// moment of its construction, so the order of the increments below matters.
        /// </summary>
        protected override void SetupWaves()
        {
            // Base start time shared by every wave; raising it moves all 35 waves by the same
            // amount.
            float waveStartTime = 16f;
            // Running offset from the base; each += after AddNewWave sets the gap to the next
            // wave. Changing one increment moves every later wave, e.g. 25 to 30 at the first
            // increment shifts the other 34 waves by 5.
            float shiftWave = 0f;

        	// First wave starts at 16 + 0 = 16; the same three-argument constructor form is used
        	// for every wave here.
        	WaveData wave = new WaveData(0, waveStartTime + shiftWave, false);
        	// Within a wave, a SetTimeMove call comes before each block, and its values rise
        	// through the wave (here 0 then 10).
        	wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 5);
       		wave.SetTimeMove(10);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 5);
       		// The wave is added before the local variable is pointed at a new WaveData, so the
       		// next calls configure the next wave and not this one.
       		AddNewWave(wave);
         	
         	// Second wave starts at 16 + 25 = 41.
         	shiftWave += 25;
		
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		// The triangle blocks take only a unit type, unlike Tail and CikCak, which also take a
       		// count.
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Angina_Pro);
       		wave.SetTimeMove(5);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
       		wave.SetTimeMove(9);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Flu, 2);
       		AddNewWave(wave);
         	
         	shiftWave += 25;
		
       		// Third wave starts at 16 + 50 = 66, with three Quad blocks spaced eight apart.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 2, 1);
       		wave.SetTimeMove(8);
       		wave.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 2, 1);
       		wave.SetTimeMove(16);
       		wave.SetWaveBlockDefenseQuad(UnitTypes.Cold_Pro, 2, 1);
       		AddNewWave(wave);
       		
       		// Gaps grow from 25 to 30 here, so the fourth wave starts at 16 + 80 = 96.
       		shiftWave += 30;

       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Angina_Pro);
       		wave.SetTimeMove(5);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
       		wave.SetTimeMove(9);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
       		wave.SetTimeMove(14);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2);
       		AddNewWave(wave);

       		shiftWave += 30;

       		// Fifth wave starts at 126; it mixes CikCak, Tail and Flu blocks with time marks 0, 5,
       		// 13 and 16.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseCikCak(UnitTypes.Angina_Pro, 6);
       		wave.SetTimeMove(5);
       		wave.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 6);
       		wave.SetTimeMove(13);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
       		wave.SetTimeMove(16);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Flu, 2);
       		AddNewWave(wave);

       		shiftWave += 30;

       		// Sixth wave starts at 156; the +50 after it is the first gap longer than 30.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseCikCak(UnitTypes.Angina_Pro, 9);
       		wave.SetTimeMove(16);
       		wave.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 6);
       		AddNewWave(wave);

       		shiftWave += 50;

       		// Seventh wave starts at 206 and is the first with Nicotine_Pro, whose hiddenTime was
       		// set in SetupLevel.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefensePlus(UnitTypes.Angina_Pro);
       		wave.SetTimeMove(5);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Nicotine_Pro, 1);
       		wave.SetTimeMove(10);
       		wave.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
       		wave.SetTimeMove(19);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
       		wave.SetTimeMove(24);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
       		AddNewWave(wave);

       		shiftWave += 30;

       		// Eighth wave starts at 236; time marks 5 and 6 put the Quad and Pneumococcus blocks
       		// one apart.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefensePlus(UnitTypes.Angina_Pro);
       		wave.SetTimeMove(5);
       		wave.SetWaveBlockDefenseQuad(UnitTypes.Cold_Pro, 1);
       		wave.SetTimeMove(6);
       		// Uses the four-argument Tail form; the extra values are passed on as written.
       		wave.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 3, 0, 4);
       		wave.SetTimeMove(13);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
       		AddNewWave(wave);

       		shiftWave += 45;
		
       		// Ninth wave starts at 281 and holds one block only; the +50 after it gives the gap
       		// before the next wave.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		AddNewWave(wave);

       		shiftWave += 50;

       		// Tenth wave starts at 331 and opens with Rocky at time 0.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
       		wave.SetTimeMove(5);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Nicotine_Pro, 1);
       		wave.SetTimeMove(10);
       		wave.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
       		wave.SetTimeMove(19);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Nicotine_Pro, 1);
       		wave.SetTimeMove(26);
       		wave.SetWaveBlockDefensePlus(UnitTypes.Angina_Pro);
       		AddNewWave(wave);

       		shiftWave += 50;

			// Eleventh wave starts at 381; Rabies_Mini first appears here at time 9.
			wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
       		wave.SetTimeMove(9);
       		wave.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 6);
       		wave.SetTimeMove(12);
       		wave.SetWaveBlockDefenseQuad(UnitTypes.Flu, 1);
       		wave.SetTimeMove(18);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 2);
       		AddNewWave(wave);

       		shiftWave += 35;

       		// Twelfth wave starts at 416, and the two TeR blocks are four apart (16 and 20).
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
       		wave.SetTimeMove(8);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3);
       		wave.SetTimeMove(16);
       		wave.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
       		wave.SetTimeMove(20);
       		wave.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
       		AddNewWave(wave);

       		shiftWave += 40;
 
       		// Thirteenth wave starts at 456 and repeats the previous wave's layout with a second
       		// Rocky at 12 and a Rabies_Mini TeR at 26.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
       		wave.SetTimeMove(8);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3);
       		wave.SetTimeMove(12);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
       		wave.SetTimeMove(16);
       		wave.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
       		wave.SetTimeMove(20);
       		wave.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
       		wave.SetTimeMove(26);
       		wave.SetWaveBlockDefenseTeR(UnitTypes.Rabies_Mini);
       		AddNewWave(wave);

       		shiftWave += 40;

       		// Fourteenth wave starts at 496; it follows the block list of the wave at 331 but
       		// opens with DunaWorm_Pro instead of Rocky.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(5);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Nicotine_Pro, 1);
       		wave.SetTimeMove(10);
       		wave.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
       		wave.SetTimeMove(19);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Nicotine_Pro, 1);
       		wave.SetTimeMove(26);
       		wave.SetWaveBlockDefensePlus(UnitTypes.Angina_Pro);
       		AddNewWave(wave);

       		shiftWave += 40;

			// Fifteenth wave starts at 536 and has the latest time mark so far, 36, which is
			// followed by a +55 gap.
			wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Rocky, 2);
       		wave.SetTimeMove(8);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3);
       		wave.SetTimeMove(16);
       		wave.SetWaveBlockDefenseTeR(UnitTypes.Flu);
       		wave.SetTimeMove(20);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(26);
       		wave.SetWaveBlockDefenseTeR(UnitTypes.Rabies_Mini);
       		wave.SetTimeMove(31);
       		wave.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
       		wave.SetTimeMove(36);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Flu, 2);
       		AddNewWave(wave);

       		shiftWave += 55;

			// Sixteenth wave starts at 591 and consists of Volt alone in one four-argument Tail
			// block.
			wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
			wave.SetTimeMove(0);
			wave.SetWaveBlockDefenseTail(UnitTypes.Volt, 9, 0, 3);
       		AddNewWave(wave);

       		shiftWave += 50;

       		// Seventeenth wave starts at 641; this Quad2 call passes a third argument, 2, where
       		// the other Quad2 calls pass two arguments.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Volt, 9, 2);
       		AddNewWave(wave);

       		shiftWave += 55;

			// Eighteenth wave starts at 696: ten identical TriangleR blocks with time marks every
			// 3, from 0 to 27; the +65 after it is one of the longest gaps.
			wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
       		wave.SetTimeMove(3);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
       		wave.SetTimeMove(6);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
       		wave.SetTimeMove(9);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
       		wave.SetTimeMove(12);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
       		wave.SetTimeMove(15);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
       		wave.SetTimeMove(18);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
       		wave.SetTimeMove(21);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
       		wave.SetTimeMove(24);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
       		wave.SetTimeMove(27);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
       		AddNewWave(wave);

       		shiftWave += 65;

			// Nineteenth wave starts at 761; each Line call pairs two unit types, repeated six
			// times at marks 0 to 15 in steps of 3.
			wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseLine(UnitTypes.Volt, UnitTypes.Pneumococcus);
       		wave.SetTimeMove(3);
       		wave.SetWaveBlockDefenseLine(UnitTypes.Volt, UnitTypes.Pneumococcus);
       		wave.SetTimeMove(6);
       		wave.SetWaveBlockDefenseLine(UnitTypes.Volt, UnitTypes.Pneumococcus);
       		wave.SetTimeMove(9);
       		wave.SetWaveBlockDefenseLine(UnitTypes.Volt, UnitTypes.Pneumococcus);
       		wave.SetTimeMove(12);
       		wave.SetWaveBlockDefenseLine(UnitTypes.Volt, UnitTypes.Pneumococcus);
       		wave.SetTimeMove(15);
       		wave.SetWaveBlockDefenseLine(UnitTypes.Volt, UnitTypes.Pneumococcus);
       		AddNewWave(wave);

       		shiftWave += 35;

			// Twentieth wave starts at 796, mixing five block kinds between marks 0 and 16.
			wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(6);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 2);
       		wave.SetTimeMove(8);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Volt, 1);
       		wave.SetTimeMove(10);
       		wave.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
       		wave.SetTimeMove(16);
       		wave.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 3);
       		AddNewWave(wave);

       		shiftWave += 40;

			// Twenty-first wave starts at 836 and keeps the previous opening (DunaWorm_Pro,
			// Pneumococcus) but ends with Flu blocks.
			wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(6);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 2);
       		wave.SetTimeMove(8);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Volt, 4);
       		wave.SetTimeMove(10);
       		wave.SetWaveBlockDefensePlus(UnitTypes.Flu);
       		wave.SetTimeMove(16);
       		wave.SetWaveBlockDefenseQuad(UnitTypes.Flu, 2);
       		AddNewWave(wave);

       		shiftWave += 40;

			// Twenty-second wave starts at 876; each Quad2 block is followed one time unit later
			// by a single Pneumococcus (0/1, 6/7, 12/13, 18/19).
			wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Rocky, 1);
       		wave.SetTimeMove(1);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1);
       		wave.SetTimeMove(6);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
       		wave.SetTimeMove(7);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1);
       		wave.SetTimeMove(12);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Volt, 1);
       		wave.SetTimeMove(13);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1);
       		wave.SetTimeMove(18);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(19);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1);
       		AddNewWave(wave);

       		shiftWave += 45;

			// Twenty-third wave starts at 921, alternating Rocky and Volt blocks, with Volt counts
			// of 2, 2 and 3.
			wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
       		wave.SetTimeMove(3);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Volt, 2);
       		wave.SetTimeMove(10);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
       		wave.SetTimeMove(13);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Volt, 2);
       		wave.SetTimeMove(20);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
       		wave.SetTimeMove(23);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Volt, 3);
       		AddNewWave(wave);

       		shiftWave += 45;

			// Twenty-fourth wave starts at 966; Cholesterol first appears here, paired with Rocky
			// in Line and with Volt in Candy.
			wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseLine(UnitTypes.Rocky, UnitTypes.Cholesterol);
       		wave.SetTimeMove(10);
       		wave.SetWaveBlockDefenseCandy(UnitTypes.Volt, UnitTypes.Cholesterol);
       		wave.SetTimeMove(18);
       		wave.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
       		wave.SetTimeMove(26);
       		wave.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 6);
       		AddNewWave(wave);

       		shiftWave += 45;

       		// Twenty-fifth wave starts at 1011 with three CikCak blocks of 8 at marks 0, 10 and
       		// 22.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseCikCak(UnitTypes.Angina_Pro, 8);
       		wave.SetTimeMove(10);
       		wave.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 8);
       		wave.SetTimeMove(22);
       		wave.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 8);
       		AddNewWave(wave);

       		shiftWave += 35;

       		// Twenty-sixth wave starts at 1046; the +60 after it gives a longer pause before the
       		// next wave.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Cholesterol, 1);
       		wave.SetTimeMove(2);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(6);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Volt, 2);
       		wave.SetTimeMove(10);
       		wave.SetWaveBlockDefenseQuad(UnitTypes.Cholesterol, 1);
       		wave.SetTimeMove(12);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(14);
       		wave.SetWaveBlockDefenseQuad(UnitTypes.Flu, 2);
       		wave.SetTimeMove(16);
       		wave.SetWaveBlockDefenseQuad(UnitTypes.Volt, 2);
       		AddNewWave(wave);

       		shiftWave += 60;

			// Twenty-seventh wave starts at 1106, with time marks from 0 to 26.
			wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Rocky, 1);
       		wave.SetTimeMove(5);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 2);
       		wave.SetTimeMove(9);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Flu);
       		wave.SetTimeMove(14);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Volt, 1);
       		wave.SetTimeMove(15);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1);
       		wave.SetTimeMove(19);
       		wave.SetWaveBlockDefenseTeR(UnitTypes.Flu);
       		wave.SetTimeMove(26);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Volt, 3);
       		AddNewWave(wave);

       		shiftWave += 45;

			// Twenty-eighth wave starts at 1151 and keeps the previous wave's time marks but
			// raises the DunaWorm_Pro tail from 2 to 3 and the last Volt tail from 3 to 4.
			wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
       		wave.SetTimeMove(5);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 3);
       		wave.SetTimeMove(9);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Flu);
       		wave.SetTimeMove(14);
       		wave.SetWaveBlockDefenseQuad2(UnitTypes.Volt, 2);
       		wave.SetTimeMove(15);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1);
       		wave.SetTimeMove(19);
       		wave.SetWaveBlockDefenseTeR(UnitTypes.Flu);
       		wave.SetTimeMove(26);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Volt, 4);
       		AddNewWave(wave);

       		shiftWave += 45;

       		// Twenty-ninth wave starts at 1196; the next wave, at 1241, uses the same block list
       		// and time marks.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(5);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine_Pro);
       		wave.SetTimeMove(10);
       		wave.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
       		wave.SetTimeMove(19);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine_Pro);
       		wave.SetTimeMove(25);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine_Pro);
       		wave.SetTimeMove(30);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 4);
       		AddNewWave(wave);

       		shiftWave += 45;

       		// Thirtieth wave starts at 16 + 1225 = 1241.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(5);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine_Pro);
       		wave.SetTimeMove(10);
       		wave.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
       		wave.SetTimeMove(19);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine_Pro);
       		wave.SetTimeMove(25);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine_Pro);
       		wave.SetTimeMove(30);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 4);
       		AddNewWave(wave);

       		shiftWave += 45;

       		// Thirty-first wave starts at 1286: four single-unit tails at marks 0, 1, 2 and 3.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(1);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Cholesterol, 1);
       		wave.SetTimeMove(2);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1);
       		wave.SetTimeMove(3);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		AddNewWave(wave);

       		shiftWave += 35;

       		// Thirty-second wave starts at 1321 and repeats those four tails, then adds a Cold_Pro
       		// Plus at 10.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(1);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Cholesterol, 1);
       		wave.SetTimeMove(2);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1);
       		wave.SetTimeMove(3);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(10);
       		wave.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
       		AddNewWave(wave);

       		shiftWave += 40;

       		// Thirty-third wave starts at 1361, with Nicotine_Pro triangles at 5, 19 and 30.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(5);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine_Pro);
       		wave.SetTimeMove(10);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Volt, 4, 0, 2);
       		wave.SetTimeMove(19);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine_Pro);
       		wave.SetTimeMove(25);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(30);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine_Pro);
       		AddNewWave(wave);


       		shiftWave += 45;

       		// Thirty-fourth wave starts at 1406; the +90 after it is the largest gap in the level.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(1);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Cholesterol, 1);
       		wave.SetTimeMove(2);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1);
       		wave.SetTimeMove(3);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(8);
       		// Another four-argument Tail; its last two values differ from the Volt tail in the
       		// previous wave (0, 2).
       		wave.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 4, 0, 1);
       		wave.SetTimeMove(20);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		AddNewWave(wave);

       		shiftWave += 90;

       		// Last wave starts at 16 + 1480 = 1496 and ends with RockyBoss at time mark 30.
       		wave = new WaveData(0, waveStartTime + shiftWave, false);
        	wave.SetPathIndex(0);
        	wave.SetPathIndex(0);
       		wave.SetTimeMove(0);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(1);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Cholesterol, 1);
       		wave.SetTimeMove(2);
       		wave.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1);
       		wave.SetTimeMove(3);
       		wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm_Pro, 1);
       		wave.SetTimeMove(8);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine_Pro);

       		wave.SetTimeMove(15);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine_Pro);

       		wave.SetTimeMove(20);
       		wave.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine_Pro);

       		wave.SetTimeMove(30);
       		wave.SetWaveBlockDefenseTail(UnitTypes.RockyBoss, 3, 0, 4);
       		AddNewWave(wave);
       		
       		shiftWave += 70;
        }

        /// <summary>
        /// Calls the base setup first so that whatever it prepares is in place before this level
        /// adds its own steps.
        /// </summary>
        protected override void SetupHelp()
        {
            base.SetupHelp();

            // One local is reused for each step; each step is added to helpController before the
            // variable is pointed at the next one.
            HelpStep step = null;

            // Shown by the game assistant when help starts, with separate keys for the mentor text
            // and the step.
            step = new HelpStep(HelpType.GameAssistant, "HP_Mentor_Level12_Welcome", HelpEvent.OnHelpStart, "HP_12_Welcome", null);
            step.HideAssistantAfterPass(true);
            helpController.AddStep(step);

            // A step with empty strings, tied to the wave launch event; the value 35 is passed on
            // as given.
            step = new HelpStep(HelpType.Step, string.Empty, HelpEvent.OnWaveLaunchStarted, string.Empty, 35);
            // The delegate runs after this step passes and starts the dramatic game music, so the
            // music change depends on this step being reached.
            step.SetActionAfterStep(delegate
            {
                sound.PlayDramaticGameMusic();
            });
            helpController.AddStep(step);
        }
    }
}
