/*
 * Defines one level's rules, waves and tutorial through three overrides of WaveConfig. SetupLevel
 * sets the level name, building upgrade caps, player values, diamonds and a restriction.
 * SetupWaves builds 21 waves: each WaveData gets an absolute start time, then SetPathIndex and
 * SetTimeMove calls alternate with block calls that add unit groups, and AddNewWave registers it.
 * Start times come from the running total begin, so changing one gap shifts every later wave.
 * SetupLevel and SetupHelp share UI.UIShop flags: the oxygen help step sets oxygenHelpSeen, which
 * SetupLevel reads to pick between its two player.Set calls.
 */
using UnityEngine;

namespace Waves
{
	public class LevelConfig_5_Kidney : WaveConfig
	{
		/// <summary>
		/// The constructor does nothing; all configuration happens in the three overrides.
		/// </summary>
		public LevelConfig_5_Kidney()
        {
		}

		/// <summary>
		/// Sets level-wide values before play. Several lines write static or global fields rather
		/// than per-level data, so their values stay visible to any other code that reads them
		/// after this runs.
		/// </summary>
		protected override void SetupLevel()
		{
			SetLevelNameLocalized("Level_5_Kidney");
			SetHeroPanelOritentation(UI.Heroes.HeroPanel.Orientation.Top);

			// These caps are set through the building types themselves, so they are static values
			// that apply to every building of each type.
			Buildings.OxygenBuilding.maxLevel = 4;
			Buildings.BloodElevator.maxLevel = 1;
			Buildings.ShootingBuilding.maxLevel = 2;
			Buildings.VitamineBuilding.maxLevel = 1; 
			Buildings.ArtilleryBuilding.maxLevel = 1;

			// Default player values. The second argument is replaced by the call below when the
			// oxygen help has already been seen.
			player.Set(20, 300);
			priceForNextWave = 45;

			// oxygenHelpSeen is set by the action attached to the oxygen mentor step in SetupHelp.
			// A setup that runs after that step has passed therefore gets 600 instead of 300.
			if ( UI.UIShop.oxygenHelpSeen )
				player.Set(20, 600);

			// This writes the shared unit config, not a field of this level, so any code reading
			// Nicotine's hiddenTime sees 8 once this line has run.
			Global.Config.Units.Nicotine.hiddenTime = 8;

			SetDiamonds(150, 200);

			// Adds one restriction entry, built from a restriction type and a localization key.
			AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Easy"));
		}

        /// <summary>
        /// Builds the wave list in order. Wave start times are defaultAddTime plus the cumulative
        /// begin, giving 16, 31, 51, 71, 101, 131, 161, 191, 221, 246, 281, 321, 361, 396, 439,
        /// 469, 514, 554, 604, 644 and 684. Inside a wave, the SetTimeMove values are offsets that
        /// grow from the first block on each path.
        /// </summary>
        protected override void SetupWaves()
        {
            // Added to every wave's start time, so the first wave starts at 16 rather than 0.
            float defaultAddTime = 16;

            // Never reassigned, so each use of moveTime is an offset of 0 for the first block on a
            // path.
            float moveTime = 0;
            // Passed unchanged to every WaveData constructor. It is separate from the SetPathIndex
            // calls, which change within a wave.
            int pathNumber = 0;
            float begin = 0;
            {
				// First wave, at 16 + 0 = 16: a single Angina triangle on path 0.
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin);
				wave.SetPathIndex(0);
                wave.SetTimeMove(moveTime);
                wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina);
                AddNewWave(wave);
            }

            // Second wave, at 16 + 15 = 31.
            begin = begin + 15;
            {
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin);
				wave.SetPathIndex(0);
                wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina);

				// Same block again at offset 4, so the wave holds two Angina triangles 4 apart on
				// path 0.
				wave.SetTimeMove(4.0f);
				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina);

                AddNewWave(wave);
            }
         
            begin = begin + 20;
            {
				// Third wave, at 16 + 35 = 51. It is the first wave to use path 1, where Cold
				// joins Angina in the triangle blocks.
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin);
				wave.SetPathIndex(0);
                wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(4.0f);
				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina);

				wave.SetPathIndex(1);
                wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina, NewUnits.UnitTypes.Cold);

				wave.SetTimeMove(4.0f);
				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina, NewUnits.UnitTypes.Cold);

                AddNewWave(wave);
            }

            begin = begin + 20;
            {
				// Fourth wave, at 71. Path 0 gets Plus blocks at offsets 0, 4 and 8. Path 1 gets a
				// Cold triangle at 0, then Plus blocks at 8 and 16.
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin);
				wave.SetPathIndex(0);
				wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(4.0f);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(8.0f);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				wave.SetPathIndex(1);
                wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);

				wave.SetTimeMove(8);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(16);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

                AddNewWave(wave);
            }

            // The gap grows to 30 here, so the fifth wave starts at 16 + 85 = 101.
            begin = begin + 30;
            {
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin);
				wave.SetPathIndex(0);
				wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(4.0f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina, 6);

				wave.SetTimeMove(12.0f);
				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);

				// Path 1's first block waits until offset 4 instead of starting together with path
				// 0.
				wave.SetPathIndex(1);
				wave.SetTimeMove(4);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Cold, 4);

				wave.SetTimeMove(15);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold);

				AddNewWave(wave);
            }

            begin = begin + 30;
            {
				// Sixth wave, at 131. Its block list matches the seventh wave's exactly, so an
				// edit meant for both must be made twice.
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin);
				wave.SetPathIndex(0);
				wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(4.0f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 6);

				wave.SetTimeMove(12.0f);
				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(23.0f);
				wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Angina);
			
				wave.SetPathIndex(1);
				wave.SetTimeMove(4);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Angina, 4);

				wave.SetTimeMove(11);
				wave.SetWaveBlockDefenseSpecQuad(NewUnits.UnitTypes.Angina, NewUnits.UnitTypes.Cold);

				wave.SetTimeMove(18);
				wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Angina);

				AddNewWave(wave);

            }
            
            begin = begin + 30;
            {
			    // Seventh wave, at 161, a repeat of the sixth.
			    WaveData wave = new WaveData(pathNumber, defaultAddTime + begin);
				wave.SetPathIndex(0);
				wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(4.0f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 6);

				wave.SetTimeMove(12.0f);
				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(23.0f);
				wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Angina);
			
				wave.SetPathIndex(1);
				wave.SetTimeMove(4);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Angina, 4);

				wave.SetTimeMove(11);
				wave.SetWaveBlockDefenseSpecQuad(NewUnits.UnitTypes.Angina, NewUnits.UnitTypes.Cold);

				wave.SetTimeMove(18);
				wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Angina);

                AddNewWave(wave);
            }

			begin = begin + 30;
            {
				// Eighth wave, at 191. Both paths get the same CikCakUltra block at offset 0; the
				// literal 0 on path 1 equals moveTime.
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin);
				wave.SetPathIndex(0);
			    wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseCikCakUltra(NewUnits.UnitTypes.Angina);

				wave.SetPathIndex(1);
				wave.SetTimeMove(0); 
				wave.SetWaveBlockDefenseCikCakUltra(NewUnits.UnitTypes.Angina);

				AddNewWave(wave);
            }
            
            begin = begin + 30;
            {
				// Ninth wave, at 221, the first to bring Flu. Path 1's blocks start at offset 2.
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin);
				wave.SetPathIndex(0);
				wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseOne(NewUnits.UnitTypes.Flu);

				wave.SetTimeMove(8.0f);
				wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(16.0f);
				wave.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.Cold);		

				wave.SetPathIndex(1);
				wave.SetTimeMove(2);
				wave.SetWaveBlockDefenseOne(NewUnits.UnitTypes.Flu);

				wave.SetTimeMove(8.0f);
				wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(16.0f);
				wave.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.Cold);
				
				AddNewWave(wave);
            }

            // A shorter gap of 25 puts the tenth wave at 246. DunaWorm replaces Flu as the lead
            // block.
            begin = begin + 25;
            {
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin);
				wave.SetPathIndex(0);
				wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseOne(NewUnits.UnitTypes.DunaWorm);

				wave.SetTimeMove(8.0f);
				wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(16.0f);
				wave.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.Cold);	
				
				wave.SetPathIndex(1);
				wave.SetTimeMove(2);
				wave.SetWaveBlockDefenseOne(NewUnits.UnitTypes.DunaWorm);

				wave.SetTimeMove(8.0f);
				wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Angina);

				// Path 1's Koso block comes at 18, two seconds after path 0's block at 16.
				wave.SetTimeMove(18.0f);
				wave.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.Cold);
				
				AddNewWave(wave);
            }

            // Eleventh wave, at 16 + 265 = 281. Path 1 spaces its later Plus blocks wider than
            // path 0, at 16 and 28 against 12 and 18.
            begin = begin + 35;
            {
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin);
				wave.SetPathIndex(0);
				wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1.0f);

				wave.SetTimeMove(6.0f);
				wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold);

				wave.SetTimeMove(12.0f);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(18.0f);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold);

				wave.SetPathIndex(1);
				wave.SetTimeMove(2);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1);

				wave.SetTimeMove(6);
				wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold);

				wave.SetTimeMove(16);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(28);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold);
	
				AddNewWave(wave);
            }

            begin = begin + 40;
            {
				// Twelfth wave, at 321. Several later waves pass an explicit third constructor
				// argument, false here and true in others; the remaining waves use the
				// two-argument form.
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin, false);
				wave.SetPathIndex(0);
				wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1);

				wave.SetTimeMove(6.0f);
				wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold);

				wave.SetTimeMove(18.0f);
                wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold);

				wave.SetPathIndex(1);
				wave.SetTimeMove(2);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1);

				wave.SetTimeMove(6);
				wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold);

				wave.SetTimeMove(12);
				// A DunaWorm block on path 1 only; path 0 of this wave has none.
				wave.SetWaveBlockDefenseOne(NewUnits.UnitTypes.DunaWorm);

				wave.SetTimeMove(20);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold);

				AddNewWave(wave);
            }

            // Thirteenth wave, at 361, the first with Nicotine. Its Flu tail uses 1.0 on path 0
            // and 2.0 on path 1.
            begin = begin + 40;
            {
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin);
				wave.SetPathIndex(0);
				wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Nicotine, 1);

				wave.SetTimeMove(6.0f);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Cold, 3);

				wave.SetTimeMove(12.0f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1.0f);

				wave.SetPathIndex(1);
				wave.SetTimeMove(0);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Nicotine, 1);

				wave.SetTimeMove(6);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Cold, 3);

				wave.SetTimeMove(12);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2.0f);

				AddNewWave(wave);
            }

            // Fourteenth wave, at 396. Both paths carry five blocks, with a second Nicotine group
            // at offset 16.
            begin = begin + 35;
            {
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin);
				wave.SetPathIndex(0);
				wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Nicotine, 1);

				wave.SetTimeMove(6.0f);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Cold, 3);

				wave.SetTimeMove(12.0f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2.0f);
				
				wave.SetTimeMove(16.0f);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Nicotine, 1);

				wave.SetTimeMove(18.0f);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				wave.SetPathIndex(1);
				wave.SetTimeMove(0);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Nicotine, 1);

				wave.SetTimeMove(6);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Cold, 3);

				wave.SetTimeMove(12);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2.0f);
				
				wave.SetTimeMove(16);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Nicotine, 1);

				wave.SetTimeMove(18);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				AddNewWave(wave);
            }

            // A gap of 43 puts the fifteenth wave at 16 + 423 = 439. On path 0 the Cold block
            // passes 2, against 3 on path 1.
            begin = begin + 43;
            {
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin);
				wave.SetPathIndex(0);
				wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Nicotine, 1);

				wave.SetTimeMove(6.0f);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Cold, 2);

				wave.SetTimeMove(12.0f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1.0f);

				wave.SetTimeMove(17.0f);
				wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina, 3);

				wave.SetPathIndex(1);
				wave.SetTimeMove(0);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Nicotine, 1);

				wave.SetTimeMove(6);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Cold, 3);

				wave.SetTimeMove(12);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2.0f);

				wave.SetTimeMove(17);
				wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina, 3);

				AddNewWave(wave);
            }

            // Sixteenth wave, at 469. Path 0 ends with an extra Flu tail at offset 26 that path 1
            // lacks.
            begin = begin + 30;
            {
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin, true);
				wave.SetPathIndex(0);
				wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1.0f);

				wave.SetTimeMove(6);
				wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(9);
				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);

				wave.SetTimeMove(14);
				// Path 0 adds DunaWorm through Quad2; path 1 does it through Tail at the same
				// offset.
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 1);

				wave.SetTimeMove(18);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold);

				wave.SetTimeMove(26);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1.0f);

				wave.SetPathIndex(1);
				wave.SetTimeMove(0);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1);

				wave.SetTimeMove(6);
				wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(9);
				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);

				wave.SetTimeMove(14);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);

				wave.SetTimeMove(18);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold);

				AddNewWave(wave);
            }

            // Seventeenth wave, at 16 + 498 = 514.
            begin = begin + 45;
            {
              	WaveData wave = new WaveData(pathNumber, defaultAddTime + begin, false);
				wave.SetPathIndex(0);
				wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Nicotine, 1);

				wave.SetTimeMove(6.0f);
				// A mixed Angina and Nicotine block using the two-type overload with no count
				// argument.
				wave.SetWaveBlockDefenseSpecQuad(NewUnits.UnitTypes.Angina, NewUnits.UnitTypes.Nicotine);

				wave.SetTimeMove(10.0f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1.0f);

				wave.SetTimeMove(16.0f);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				wave.SetPathIndex(1);
				wave.SetTimeMove(0);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Nicotine, 1);

				wave.SetTimeMove(6);
				wave.SetWaveBlockDefenseSpecQuad(NewUnits.UnitTypes.Angina, NewUnits.UnitTypes.Nicotine);

				wave.SetTimeMove(10);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2.0f);

				wave.SetTimeMove(16);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				AddNewWave(wave);
            }

            // Eighteenth wave, at 554, the longest in this file: path 0's last block comes at
            // offset 32.
            begin = begin + 40;
            {
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin, false);
				wave.SetPathIndex(0);
				wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1);

				wave.SetTimeMove(8.0f);
				// This group passes a count of 2. Its mirror on path 1 leaves the count at its
				// default of 1, so the two paths differ in this block.
				wave.SetWaveBlockDefenseSpecQuad(NewUnits.UnitTypes.Cold, NewUnits.UnitTypes.Nicotine, 2);

				wave.SetTimeMove(20.0f);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(26.0f);
				wave.SetWaveBlockDefenseHa(NewUnits.UnitTypes.Cold);

				wave.SetTimeMove(32.0f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 2);

				wave.SetPathIndex(1);
				wave.SetTimeMove(0);
				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1);

				wave.SetTimeMove(8);
				wave.SetWaveBlockDefenseSpecQuad(NewUnits.UnitTypes.Cold, NewUnits.UnitTypes.Nicotine);

				wave.SetTimeMove(20);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(26);
				wave.SetWaveBlockDefenseHa(NewUnits.UnitTypes.Cold);

				wave.SetTimeMove(32);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 2);

				AddNewWave(wave);
            }

			// Nineteenth wave, at 604. Single DunaWorm and Flu tails alternate on both paths, at
			// offsets 0, 2, 5 and 7 on path 0 and 1, 3, 6 and 8 on path 1.
			begin = begin + 50;
            {
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin, false);
				wave.SetPathIndex(0);
				wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);

				wave.SetTimeMove(2.0f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

				wave.SetTimeMove(5f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);

				wave.SetTimeMove(7.0f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

				wave.SetPathIndex(1);
				wave.SetTimeMove(1);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);

				wave.SetTimeMove(3f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

				wave.SetTimeMove(6);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);

				wave.SetTimeMove(8.0f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

			    AddNewWave(wave);
            }

            // Twentieth wave, at 644. Path 1 gets only two blocks, against three on path 0.
            begin = begin + 40;
            {
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin, false);
				wave.SetPathIndex(0);
			    wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);

				wave.SetTimeMove(6.0f);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina);

				wave.SetTimeMove(12.0f);
				wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold);

				wave.SetPathIndex(1);
				wave.SetTimeMove(1);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);

				wave.SetTimeMove(4);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

			    AddNewWave(wave);
            }
            
            // Final wave, at 16 + 668 = 684.
            begin = begin + 40;
            {
				WaveData wave = new WaveData(pathNumber, defaultAddTime + begin, true);
				// Path index 2 is used only here, for the RockyBoss block at offset 0.
				wave.SetPathIndex(2);
			    wave.SetTimeMove(moveTime);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.RockyBoss, 1);

				wave.SetPathIndex(1);
				wave.SetTimeMove(17.0f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 6f);

				wave.SetTimeMove(27f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 6f);

				wave.SetPathIndex(1);
				wave.SetTimeMove(1);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 6f);

				wave.SetTimeMove(10.0f);
				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 6f);

                AddNewWave(wave);
            }
		}       

		/// <summary>
		/// Queues the level's tutorial steps on helpController after the base class has added its
		/// own. Each step names the event that triggers it.
		/// </summary>
		protected override void SetupHelp()
        {
			// Called first so that this level's steps are added after any steps from the base
			// class.
			base.SetupHelp();

			// Reused for the two steps that need extra setup before being added; the others are
			// built inline.
			UI.Help.HelpStep step = null;

			// The oxygen tutorial chain is added only when an oxygen purchase is recorded. Each
			// step is triggered by an event raised by the previous step or by the UI, which sets
			// the order: mentor message, click the bonus icon, use the oxygen bonus, then wait for
			// the shop icon click.
			if ( UI.UIShop.hasBoughtOxygen )
			{
				step = new UI.Help.HelpStep(UI.Help.HelpType.GameAssistant, "HP_Mentor_Level5_Apply_Oxygen", UI.Help.HelpEvent.OnHelpStart, "HP_Mentor_Level5_Apply_Oxygen");
				step.HideAssistantAfterPass();
				// Recording the step as seen changes the player values chosen by SetupLevel on a
				// later setup.
				step.SetActionAfterStep(() => { UI.UIShop.oxygenHelpSeen = true; });
				helpController.AddStep(step);

				helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.Step, "HP_Click_HUD_Bonus_Icon", UI.Help.HelpEvent.OnGameAssistantStepPassed, "HP_Click_HUD_Bonus_Icon"));

				helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.Step, "HP_Click_HUD_Use_Oxygen_Bonus", UI.Help.HelpEvent.OnClickHUDShop, "HP_Click_HUD_Use_Oxygen_Bonus"));

				// A wait step with no text key that ends the oxygen chain on the shop icon click.
				helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.WaitForNextStep, null, UI.Help.HelpEvent.OnClickHUDShopIcon));
			}

			// Added whether or not oxygen was bought, and triggered when a wave launch starts.
			step = new UI.Help.HelpStep(UI.Help.HelpType.GameAssistant, "HP_Mentor_Level5_MiddleBuild", UI.Help.HelpEvent.OnWaveLaunchStarted, "HP_Mentor_Level5_MiddleBuild", 10);
			step.HideAssistantAfterPass();
			// Shows the step only while the level's place controller exists and no vitamin
			// building has been bought. A null instance gives false, so the step stays hidden.
			step.SetShowCondition(() => 
			{
				var placeController = Buildings.PlaceController_Level5.GetInstance();
				return placeController != null && !placeController.hasBoughtVitamineBuilding;
			});
			helpController.AddStep(step);
		}
	}
}
