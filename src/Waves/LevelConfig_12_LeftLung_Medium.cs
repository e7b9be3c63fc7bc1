/*
 * Sets up one level of a wave-based defense game by overriding two members of WaveConfig.
 * SetupLevel writes level-wide values: the localized name key, hero panel orientation, player
 * values, building level caps, one unit setting, rewards, score steps and two restrictions.
 * SetupWaves builds the enemy schedule as 35 WaveData objects. Each gets a start time of a fixed
 * 16-second lead plus a running total, is filled with alternating SetTimeMove and
 * SetWaveBlockDefense* calls, and is passed to AddNewWave in order. Some values written in
 * SetupLevel go to static fields or to config reached through Global, so they outlast this object.
 */
using UnityEngine;
using Buildings;
using NewUnits;
using Game;
using UI.Heroes;

namespace Waves
{
    /// <summary>
    /// Declares no fields of its own. Everything it sets goes through members it does not declare
    /// (player, priceForNextWave, recommendedPillForLevel, AddNewWave and the Set* helpers) or
    /// through static fields of other types.
    /// </summary>
    public class LevelConfig_12_LeftLung_Medium : WaveConfig
    {
        /// <summary>
        /// The body is empty and calls neither override, so building an instance changes no game
        /// state by itself.
        /// </summary>
        public LevelConfig_12_LeftLung_Medium() : base()
        {   
        }

        /// <summary>
        /// Only assigns values and registers restrictions; it reads nothing back. Running it a
        /// second time writes the same values again, except that AddRestriction is called once more
        /// per entry.
        /// </summary>
        override protected void SetupLevel()
        {
            SetLevelNameLocalized("Level_12_LeftLung");
            // The enum value comes from HeroPanel.Orientation in the UI.Heroes namespace imported
            // above. The method name is spelled this way on the base type, so it must be called as
            // written.
            SetHeroPanelOritentation(HeroPanel.Orientation.Top);

            // The first argument, 5, is the same number that appears at the end of the LifeCount
            // restriction key added at the bottom of this method. If one changes, the other needs
            // a matching change.
            player.Set(5, 1200);
            // This is a plain field write with no range check here. The value 60 takes effect
            // wherever the base type reads priceForNextWave.
            priceForNextWave = 60;

			// Building
			Buildings.OxygenBuilding.maxLevel = 10;
			// These caps, together with the OxygenBuilding line just above, give five building
			// types the same cap of 10. Each is assigned through the type name, so it is a static
			// field. The value stays in place for every later level until some other code writes
			// it again.
			Buildings.BloodElevator.maxLevel = 10;
			Buildings.ShootingBuilding.maxLevel = 10;
			Buildings.VitamineBuilding.maxLevel = 10;
			Buildings.ArtilleryBuilding.maxLevel = 10;

            // The value is written into config reached from Global, not into this level. Any other
            // level that spawns Nicotine_Pro will see 20f unless it sets the value itself.
            // Nicotine_Pro first appears here in the seventh wave, which starts at 206 s.
            Global.Config.Units.Nicotine_Pro.hiddenTime = 20f;

			// для автотестов
			recommendedPillForLevel = 45;
            
            // Both numbers go to the base helper as they are. No relation between them is checked
            // here.
            SetDiamonds(300, 320);

            // A new three-element array is built on each call, with the values in falling order 5,
            // 3, 1. Any change should keep three entries unless the helper accepts other lengths.
            SetScore (new int[] { 5, 3, 1 });
            
            // The "Medium" ending of this key matches the Medium suffix of the class name. A
            // harder or easier copy of this level would need its own key. The third argument is
            // null for both restrictions.
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Medium", null));
            // Restrictions are added in this order, WaveTypes first and LifeCount second. The key
            // ends in the same 5 that is passed to player.Set above.
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_5", null));
        }
        
        /// <summary>
        /// Builds the whole schedule in one pass. Before each wave after the first, the gap to that
        /// wave is added to currWaveTime. The new WaveData then gets waveTimeFix + currWaveTime as
        /// its start, is filled with blocks and is registered. Reordering a wave's gap line after
        /// its constructor would shift every later wave.
        /// </summary>
        protected override void SetupWaves()
        {
            // This constant is added to every wave's start, so changing it moves all 35 waves by
            // the same amount without altering the gaps between them.
            const float waveTimeFix = 16f; // время после создания зданий, волны будут запущены по оончанию этого времени
            // Holds the offset of the current wave from the end of the fixed lead. It is 0 for the
            // first wave and grows by each gap. Traced through: starts are 16, 41 (16+25), 66
            // (16+50) and 96 (16+80) seconds.
            float currWaveTime = 0f;
            // One variable is reused for every wave. Block calls between a `new WaveData` and the
            // following AddNewWave all act on that wave. A block call moved past AddNewWave would
            // act on a wave already added, or on the next one once it is constructed.
            WaveData waveTemp;

            // #wave_index#
            waveTemp = new WaveData(0, waveTimeFix + currWaveTime, false);
            // Throughout this file, every block call is preceded by exactly one SetTimeMove.
            // Within a wave, the SetTimeMove values never go down. New blocks should follow the
            // same pairing and order.
            waveTemp.SetTimeMove(0f);
            // A tail of five Angina_Pro, followed at SetTimeMove 10 by five Cold_Pro. These two
            // unit types open most of the early waves.
            waveTemp.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 5);
            waveTemp.SetTimeMove(10f);
            waveTemp.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 5);
            AddNewWave(waveTemp);


			// #wave_index#
			currWaveTime += 25f; // вермя от начала волны до старта следующей
			// Second wave, at 41 s (16 + 25). It is the first to call SetPathIndex. Every
			// SetPathIndex call in this file passes 0.
			waveTemp = new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex(0);
			waveTemp.SetTimeMove(0f);
			waveTemp.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina_Pro);
			waveTemp.SetTimeMove(5f);
			waveTemp.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove(9f);
			// First appearance of Flu in the schedule, two units in a tail after the two triangle
			// blocks.
			waveTemp.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2);
			AddNewWave(waveTemp);


			
			// #wave_index#
			currWaveTime += 25f; // вермя от начала волны до старта следующей
			// Third wave, at 66 s. All three Quad blocks pass 2 and 1 after the unit type, given
			// here once as the int 2 and twice as the float 2f.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseQuad 				(NewUnits.UnitTypes.Angina_Pro, 2,1);
			waveTemp.SetTimeMove											(8f);
			waveTemp.SetWaveBlockDefenseQuad 				(NewUnits.UnitTypes.Angina_Pro, 2f, 1);		
			waveTemp.SetTimeMove											(16f);
			waveTemp.SetWaveBlockDefenseQuad 				(NewUnits.UnitTypes.Cold_Pro, 2f, 1);		
			AddNewWave(waveTemp);
			
			
			
			// #wave_index#
			currWaveTime += 30f; // вермя от начала волны до старта следующей
			// Fourth wave, at 96 s (16 + 80). It repeats the Angina_Pro then Cold_Pro triangle
			// opening of the second wave and adds a DunaWorm tail at 14, the first DunaWorm in the
			// schedule.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTriangleR 			(NewUnits.UnitTypes.Angina_Pro);
			waveTemp.SetTimeMove											(5f);
			waveTemp.SetWaveBlockDefenseTriangleR 			(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(9f);
			waveTemp.SetWaveBlockDefenseTriangleR 			(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(14f);
			waveTemp.SetWaveBlockDefenseTail 			(NewUnits.UnitTypes.DunaWorm, 3);
			AddNewWave(waveTemp);
			
			

			// #wave_index#
			currWaveTime += 30f; // вермя от начала волны до старта следующей
			// Fifth wave, at 126 s. It introduces CikCak blocks with a count of 6, then single
			// DunaWorm and paired Flu tails.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseCikCak 				(NewUnits.UnitTypes.Angina_Pro,6);
			waveTemp.SetTimeMove											(5f);
			waveTemp.SetWaveBlockDefenseCikCak 				(NewUnits.UnitTypes.Cold_Pro, 6);
			waveTemp.SetTimeMove											(13f);
			waveTemp.SetWaveBlockDefenseTail 			(NewUnits.UnitTypes.DunaWorm, 1);
			waveTemp.SetTimeMove											(16f);
			waveTemp.SetWaveBlockDefenseTail 			(NewUnits.UnitTypes.Flu, 2);
			waveTemp.SetTimeMove											(20f);
			waveTemp.SetWaveBlockDefenseTail 			(NewUnits.UnitTypes.Flu, 2);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 30f; // вермя от начала волны до старта следующей
			// Sixth wave, at 156 s. It has only two CikCak blocks, with counts 10 and 7. The gap
			// to the next wave is 50 s, the first gap longer than 30.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseCikCak				(NewUnits.UnitTypes.Angina_Pro,10);
			waveTemp.SetTimeMove											(16f);
			waveTemp.SetWaveBlockDefenseCikCak				(NewUnits.UnitTypes.Cold_Pro, 7);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 50f; // вермя от начала волны до старта следующей
			// Seventh wave, at 206 s. It brings in Nicotine_Pro, whose hiddenTime is set in
			// SetupLevel. The Quad2 blocks at 5 and 19 and the Plus Cold_Pro at 10 recur at the
			// same offsets in the tenth wave.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefensePlus 			(NewUnits.UnitTypes.Angina_Pro);
			waveTemp.SetTimeMove											(5f);
			waveTemp.SetWaveBlockDefenseQuad2 				(NewUnits.UnitTypes.Nicotine_Pro,1);
			waveTemp.SetTimeMove											(10f);
			waveTemp.SetWaveBlockDefensePlus 			(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(19f);
			waveTemp.SetWaveBlockDefenseQuad2 				(NewUnits.UnitTypes.Nicotine_Pro,1);
			waveTemp.SetTimeMove											(24f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Nicotine_Pro,1);
			waveTemp.SetTimeMove											(29f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Nicotine_Pro,1);
			AddNewWave(waveTemp);
			

			// #wave_index#
			currWaveTime += 35f; // вермя от начала волны до старта следующей
			// Eighth wave, at 241 s. It has the first Pneumococcus, added by a four-argument tail
			// (3, 0, 4f) at 6.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefensePlus 			(NewUnits.UnitTypes.Angina_Pro);
			waveTemp.SetTimeMove											(5f);
			waveTemp.SetWaveBlockDefenseQuad 				(NewUnits.UnitTypes.Cold_Pro,1);
			waveTemp.SetTimeMove											(6f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Pneumococcus, 3,0,4f);
			waveTemp.SetTimeMove											(13f);
			waveTemp.SetWaveBlockDefenseTail 			(NewUnits.UnitTypes.DunaWorm,1);
			waveTemp.SetTimeMove											(19f);
			waveTemp.SetWaveBlockDefenseTail 			(NewUnits.UnitTypes.DunaWorm,1);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 45f; // вермя от начала волны до старта следующей
			// Ninth wave, at 286 s. Its only block is one DunaWorm_Pro, the first of that type.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,1);
			AddNewWave(waveTemp);

			
			// #wave_index#
			currWaveTime += 40f; // вермя от начала волны до старта следующей
			// Tenth wave, at 326 s. It opens with the first Rocky tail and then follows the
			// seventh wave's pattern at 5, 10 and 19, ending with a Plus and another Quad2.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,1);
			waveTemp.SetTimeMove											(5f);
			waveTemp.SetWaveBlockDefenseQuad2 				(NewUnits.UnitTypes.Nicotine_Pro,1);
			waveTemp.SetTimeMove											(10f);
			waveTemp.SetWaveBlockDefensePlus 			(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(19f);
			waveTemp.SetWaveBlockDefenseQuad2 				(NewUnits.UnitTypes.Nicotine_Pro,1);
			waveTemp.SetTimeMove											(26f);
			waveTemp.SetWaveBlockDefensePlus 			(NewUnits.UnitTypes.Angina_Pro);
			waveTemp.SetTimeMove											(32f);
			waveTemp.SetWaveBlockDefenseQuad2 				(NewUnits.UnitTypes.Nicotine_Pro,1);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 50f; // вермя от начала волны до старта следующей
			// Eleventh wave, at 376 s. It contains the first Rabies_Mini, as a CikCak of 6 at 9,
			// and a three-unit Nicotine_Pro tail with extra arguments 0 and 3f.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,1);
			waveTemp.SetTimeMove											(9f);
			waveTemp.SetWaveBlockDefenseCikCak 				(NewUnits.UnitTypes.Rabies_Mini,6);
			waveTemp.SetTimeMove											(12f);
			waveTemp.SetWaveBlockDefenseQuad 				(NewUnits.UnitTypes.Flu,1f);
			waveTemp.SetTimeMove											(18f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Nicotine_Pro,3,0,3f);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 40f; // вермя от начала волны до старта следующей
			// Twelfth wave, at 416 s, the first to use TeR blocks. The thirteenth wave at 456 s
			// repeats it and inserts a Rocky at 12 and a Rabies_Mini TeR at 26.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,1);
			waveTemp.SetTimeMove											(8f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Angina_Pro,5);
			waveTemp.SetTimeMove											(16f);
			waveTemp.SetWaveBlockDefenseTeR 				(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(20f);
			waveTemp.SetWaveBlockDefenseTeR 				(NewUnits.UnitTypes.Cold_Pro);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 40f; // вермя от начала волны до старта следующей
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,1);
			waveTemp.SetTimeMove											(8f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Angina_Pro,5);
			waveTemp.SetTimeMove											(12f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,1);
			waveTemp.SetTimeMove											(16f);
			waveTemp.SetWaveBlockDefenseTeR 				(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(20f);
			waveTemp.SetWaveBlockDefenseTeR 				(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(26f);
			waveTemp.SetWaveBlockDefenseTeR 				(NewUnits.UnitTypes.Rabies_Mini);
			AddNewWave(waveTemp);
			
			
			
			// #wave_index#
			currWaveTime += 40f; // вермя от начала волны до старта следующей
			// Fourteenth wave, at 496 s. It alternates Nicotine_Pro TriangleR and Plus blocks. The
			// same first four offsets (0, 5, 10, 19) return in the waves at 1171 s and 1216 s.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,1);
			waveTemp.SetTimeMove											(5f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Nicotine_Pro);
			waveTemp.SetTimeMove											(10f);
			waveTemp.SetWaveBlockDefensePlus 			(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(19f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Nicotine_Pro);
			waveTemp.SetTimeMove											(26f);
			waveTemp.SetWaveBlockDefensePlus 			(NewUnits.UnitTypes.Angina_Pro);
			waveTemp.SetTimeMove											(32f);
			waveTemp.SetWaveBlockDefensePlus 			(NewUnits.UnitTypes.Cold_Pro);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 45f; // вермя от начала волны до старта следующей
			// Fifteenth wave, at 541 s. With seven blocks and the last at 36, it is the longest so
			// far, and the 55 s gap after it is the largest before the final wave.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,2);
			waveTemp.SetTimeMove											(8f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Angina_Pro,3);
			waveTemp.SetTimeMove											(16f);
			waveTemp.SetWaveBlockDefenseTeR 				(NewUnits.UnitTypes.Flu);
			waveTemp.SetTimeMove											(20f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,1);
			waveTemp.SetTimeMove											(26f);
			waveTemp.SetWaveBlockDefenseTeR 				(NewUnits.UnitTypes.Rabies_Mini);
			waveTemp.SetTimeMove											(31f);
			waveTemp.SetWaveBlockDefenseTeR 				(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(36f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Flu,3);
			AddNewWave(waveTemp);
			
			
			
			// #wave_index#
			currWaveTime += 55f; // вермя от начала волны до старта следующей
			// Sixteenth wave, at 596 s. Volt first appears at 15 as a tail of 2. The wave ends
			// with a CikCak of 12 Cold_Pro.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Angina_Pro, 3);
			waveTemp.SetTimeMove											(5f);
			waveTemp.SetWaveBlockDefenseTeR 				(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(10f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,2);
			waveTemp.SetTimeMove											(15f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Volt,2);
			waveTemp.SetTimeMove											(18f);
			waveTemp.SetWaveBlockDefenseTeR 				(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(24f);
			waveTemp.SetWaveBlockDefenseCikCak 				(NewUnits.UnitTypes.Cold_Pro,12);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 50f; // вермя от начала волны до старта следующей
			// Seventeenth wave, at 646 s. It holds the only Koso block in the schedule, which
			// takes two unit types instead of a type and a count.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,1);
			waveTemp.SetTimeMove											(3f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Volt,3);
			waveTemp.SetTimeMove											(6f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Pneumococcus,1);
			waveTemp.SetTimeMove											(9f);
			waveTemp.SetWaveBlockDefensePlus 			(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(18f);
			waveTemp.SetWaveBlockDefenseKoso 				(NewUnits.UnitTypes.Cold_Pro,NewUnits.UnitTypes.Pneumococcus);
			waveTemp.SetTimeMove											(28f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Flu,5);
			AddNewWave(waveTemp);
			

			// #wave_index#
			currWaveTime += 40f; // вермя от начала волны до старта следующей
			// Eighteenth wave, at 686 s. It ends with a Plus block given two unit types, unlike
			// the single-type Plus calls elsewhere.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm,2);
			waveTemp.SetTimeMove											(6f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,2);
			waveTemp.SetTimeMove											(10f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm,2);
			waveTemp.SetTimeMove											(16f);
			waveTemp.SetWaveBlockDefensePlus 				(NewUnits.UnitTypes.Volt,NewUnits.UnitTypes.Pneumococcus);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 40f; // вермя от начала волны до старта следующей
			// Nineteenth wave, at 726 s. A single tail of eight Volt with the extra arguments 0
			// and 2 makes up the whole wave.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Volt, 8, 0, 2);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 35f; // вермя от начала волны до старта следующей
			// Twentieth wave, at 761 s, after a 35 s gap. It mixes Quad2 DunaWorm, tails of Rocky
			// and Volt, a Plus and a Rabies_Mini CikCak of 8.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseQuad2				(NewUnits.UnitTypes.DunaWorm,2);
			waveTemp.SetTimeMove											(6f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,2);
			waveTemp.SetTimeMove											(10f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Volt,4);
			waveTemp.SetTimeMove											(14f);
			waveTemp.SetWaveBlockDefensePlus 				(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(20f);
			waveTemp.SetWaveBlockDefenseCikCak				(NewUnits.UnitTypes.Rabies_Mini, 8);
			AddNewWave(waveTemp);
			

			// #wave_index#
			currWaveTime += 40f; // вермя от начала волны до старта следующей
			// Twenty-first wave, at 801 s. It has the same opening layout as the previous wave,
			// with tighter offsets (6, 8, 10) and Flu in place of the last two blocks.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseQuad2				(NewUnits.UnitTypes.DunaWorm,1);
			waveTemp.SetTimeMove											(6f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,2);
			waveTemp.SetTimeMove											(8f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Volt,4);
			waveTemp.SetTimeMove											(10f);
			waveTemp.SetWaveBlockDefensePlus 				(NewUnits.UnitTypes.Flu);
			waveTemp.SetTimeMove											(16f);
			waveTemp.SetWaveBlockDefenseQuad				(NewUnits.UnitTypes.Flu,3);
			AddNewWave(waveTemp);


			
			// #wave_index#
			currWaveTime += 40f; // вермя от начала волны до старта следующей
			// Twenty-second wave, at 841 s. It has four pairs of blocks, at 0/1, 6/7, 12/13 and
			// 18/19, where a single Pneumococcus follows each lead block one second later.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseQuad2				(NewUnits.UnitTypes.Rocky, 1);
			waveTemp.SetTimeMove											(1f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Pneumococcus, 1);
			waveTemp.SetTimeMove											(6f);
			waveTemp.SetWaveBlockDefenseQuad2 				(NewUnits.UnitTypes.Flu,1);
			waveTemp.SetTimeMove											(7f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Pneumococcus,1);
			waveTemp.SetTimeMove											(12f);
			waveTemp.SetWaveBlockDefenseQuad2 				(NewUnits.UnitTypes.Volt, 1);
			waveTemp.SetTimeMove											(13f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Pneumococcus,1);
			waveTemp.SetTimeMove											(18f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro, 1);
			waveTemp.SetTimeMove											(19f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Pneumococcus, 1);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 45f; // вермя от начала волны до старта следующей
			// Twenty-third wave, at 886 s. It repeats a Rocky tail followed three seconds later by
			// a Volt Quad2, at 0, 10 and 20. The last Volt count rises from 2 to 3.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,1);
			waveTemp.SetTimeMove											(3f);
			waveTemp.SetWaveBlockDefenseQuad2 				(NewUnits.UnitTypes.Volt,2);
			waveTemp.SetTimeMove											(10f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,1);
			waveTemp.SetTimeMove											(13f);
			waveTemp.SetWaveBlockDefenseQuad2 				(NewUnits.UnitTypes.Volt,2);
			waveTemp.SetTimeMove											(20f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,1);
			waveTemp.SetTimeMove											(23f);
			waveTemp.SetWaveBlockDefenseQuad2 				(NewUnits.UnitTypes.Volt,3);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 45f; // вермя от начала волны до старта следующей
			// Twenty-fourth wave, at 931 s. It has the only Candy blocks, each pairing a type with
			// Cholesterol, which makes its first appearance here.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseCandy 				(NewUnits.UnitTypes.Rocky,NewUnits.UnitTypes.Cholesterol);
			waveTemp.SetTimeMove											(10f);
			waveTemp.SetWaveBlockDefenseCandy 				(NewUnits.UnitTypes.Volt,NewUnits.UnitTypes.Cholesterol);
			waveTemp.SetTimeMove											(18f);
			waveTemp.SetWaveBlockDefensePlus 			(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(26f);
			waveTemp.SetWaveBlockDefenseCikCak 				(NewUnits.UnitTypes.Rabies_Mini, 9);
			waveTemp.SetTimeMove											(30f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,1);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 45f; // вермя от начала волны до старта следующей
			// Twenty-fifth wave, at 976 s. It is one of the two waves with no SetPathIndex call.
			// It has three CikCak blocks of 8, with Angina_Pro, Cold_Pro and Rabies_Mini.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseCikCak 				(NewUnits.UnitTypes.Angina_Pro, 8);
			waveTemp.SetTimeMove											(10f);
			waveTemp.SetWaveBlockDefenseCikCak 				(NewUnits.UnitTypes.Cold_Pro, 8);
			waveTemp.SetTimeMove											(22f);
			waveTemp.SetWaveBlockDefenseCikCak 				(NewUnits.UnitTypes.Rabies_Mini,8);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 50f; // вермя от начала волны до старта следующей
			// Twenty-sixth wave, at 1026 s. Rocky, DunaWorm, Flu and Volt come first as tails at
			// 0–6 and then again in the same order as Quad blocks at 10–16.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Rocky,1);
			waveTemp.SetTimeMove											(2f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm,2);
			waveTemp.SetTimeMove											(4f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Flu, 3);
			waveTemp.SetTimeMove											(6f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Volt, 3);
			waveTemp.SetTimeMove											(10f);
			waveTemp.SetWaveBlockDefenseQuad 				(NewUnits.UnitTypes.Rocky,1);
			waveTemp.SetTimeMove											(12f);
			waveTemp.SetWaveBlockDefenseQuad 				(NewUnits.UnitTypes.DunaWorm,1);
			waveTemp.SetTimeMove											(14f);
			waveTemp.SetWaveBlockDefenseQuad 				(NewUnits.UnitTypes.Flu, 3);
			waveTemp.SetTimeMove											(16f);
			waveTemp.SetWaveBlockDefenseQuad 				(NewUnits.UnitTypes.Volt, 3);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 50f; // вермя от начала волны до старта следующей
			// Twenty-seventh wave, at 1076 s. The next wave at 1126 s has the same layout and
			// differs only in the DunaWorm_Pro count (3 here, 2 there) and the Volt Quad2 count (1
			// here, 2 there).
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseQuad2 				(NewUnits.UnitTypes.Rocky,2);
			waveTemp.SetTimeMove											(5f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,3);
			waveTemp.SetTimeMove											(9f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Flu);
			waveTemp.SetTimeMove											(14f);
			waveTemp.SetWaveBlockDefenseQuad2 				(NewUnits.UnitTypes.Volt, 1);
			waveTemp.SetTimeMove											(15f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Pneumococcus,1);
			waveTemp.SetTimeMove											(19f);
			waveTemp.SetWaveBlockDefenseTeR 				(NewUnits.UnitTypes.Flu);
			waveTemp.SetTimeMove											(26f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Volt, 6);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 50f; // вермя от начала волны до старта следующей
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseQuad2 				(NewUnits.UnitTypes.Rocky,2);
			waveTemp.SetTimeMove											(5f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,2);
			waveTemp.SetTimeMove											(9f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Flu);
			waveTemp.SetTimeMove											(14f);
			waveTemp.SetWaveBlockDefenseQuad2 				(NewUnits.UnitTypes.Volt, 2);
			waveTemp.SetTimeMove											(15f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Pneumococcus,1);
			waveTemp.SetTimeMove											(19f);
			waveTemp.SetWaveBlockDefenseTeR 				(NewUnits.UnitTypes.Flu);
			waveTemp.SetTimeMove											(26f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Volt, 6);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 45f; // вермя от начала волны до старта следующей
			// Twenty-ninth wave, at 1171 s. The thirtieth wave at 1216 s matches it except that
			// the closing Nicotine_Pro tail has 6 units instead of 5.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,2);
			waveTemp.SetTimeMove											(5f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Nicotine_Pro);
			waveTemp.SetTimeMove											(10f);
			waveTemp.SetWaveBlockDefensePlus 			(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(19f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Nicotine_Pro);
			waveTemp.SetTimeMove											(25f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Nicotine_Pro);
			waveTemp.SetTimeMove											(30f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Nicotine_Pro,5);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 45f; // вермя от начала волны до старта следующей
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetPathIndex 							(0);	
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,2);
			waveTemp.SetTimeMove											(5f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Nicotine_Pro);
			waveTemp.SetTimeMove											(10f);
			waveTemp.SetWaveBlockDefensePlus 			(NewUnits.UnitTypes.Cold_Pro);
			waveTemp.SetTimeMove											(19f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Nicotine_Pro);
			waveTemp.SetTimeMove											(25f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Nicotine_Pro);
			waveTemp.SetTimeMove											(30f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Nicotine_Pro,6);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 45f; // вермя от начала волны до старта следующей
			// Thirty-first wave, at 1261 s. Four single units leave one second apart:
			// DunaWorm_Pro, Cholesterol, Pneumococcus and DunaWorm_Pro.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetPathIndex 							(0);	
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,1);
			waveTemp.SetTimeMove											(1f);
			waveTemp.SetWaveBlockDefenseTail				(NewUnits.UnitTypes.Cholesterol,1);
			waveTemp.SetTimeMove											(2f);
			waveTemp.SetWaveBlockDefenseTail				(NewUnits.UnitTypes.Pneumococcus,1);
			waveTemp.SetTimeMove											(3f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,1);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 35f; // вермя от начала волны до старта следующей
			// Thirty-second wave, at 1296 s, after a 35 s gap. It repeats the previous wave's four
			// singles and adds a Cold_Pro Plus at 10.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetPathIndex 							(0);	
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,1);
			waveTemp.SetTimeMove											(1f);
			waveTemp.SetWaveBlockDefenseTail				(NewUnits.UnitTypes.Cholesterol,1);
			waveTemp.SetTimeMove											(2f);
			waveTemp.SetWaveBlockDefenseTail				(NewUnits.UnitTypes.Pneumococcus,1);
			waveTemp.SetTimeMove											(3f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,1);
			waveTemp.SetTimeMove											(10f);
			waveTemp.SetWaveBlockDefensePlus 			(NewUnits.UnitTypes.Cold_Pro);
			AddNewWave(waveTemp);
			
			
			
			// #wave_index#
			currWaveTime += 40f; // вермя от начала волны до старта следующей
			// Thirty-third wave, at 1336 s. Nicotine_Pro TriangleR blocks at 5, 23 and 33 are
			// separated by a six-Volt tail and a DunaWorm_Pro.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetPathIndex 							(0);	
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,1);
			waveTemp.SetTimeMove											(5f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Nicotine_Pro);
			waveTemp.SetTimeMove											(10f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Volt, 6, 0 ,2f);
			waveTemp.SetTimeMove											(23f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Nicotine_Pro);
			waveTemp.SetTimeMove											(27f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,1);
			waveTemp.SetTimeMove											(33f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Nicotine_Pro);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 45f; // вермя от начала волны до старта следующей
			// Thirty-fourth wave, at 1381 s. It opens with the four-unit single sequence, shifted
			// to start with two DunaWorm_Pro, then adds a four-unit Nicotine_Pro tail and a final
			// DunaWorm_Pro pair.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetPathIndex 							(0);	
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,2);
			waveTemp.SetTimeMove											(2f);
			waveTemp.SetWaveBlockDefenseTail				(NewUnits.UnitTypes.Cholesterol,1);
			waveTemp.SetTimeMove											(3f);
			waveTemp.SetWaveBlockDefenseTail				(NewUnits.UnitTypes.Pneumococcus,1);
			waveTemp.SetTimeMove											(4f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,1);
			waveTemp.SetTimeMove											(9f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.Nicotine_Pro, 4, 0 ,1);
			waveTemp.SetTimeMove											(20f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro, 2);
			AddNewWave(waveTemp);
			
			
			// #wave_index#
			currWaveTime += 90f; // вермя от начала волны до старта следующей
			// Final wave. It opens with the single-unit sequence and three Nicotine_Pro TriangleR
			// blocks, then ends at 30 with the schedule's only RockyBoss block.
			waveTemp 					= new WaveData(0, waveTimeFix + currWaveTime, false);
			waveTemp.SetPathIndex 							(0);	
			
			waveTemp.SetPathIndex 							(0);	
			waveTemp.SetTimeMove											(0f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro,2);
			waveTemp.SetTimeMove											(1f);
			waveTemp.SetWaveBlockDefenseTail				(NewUnits.UnitTypes.Cholesterol,1);
			waveTemp.SetTimeMove											(2f);
			waveTemp.SetWaveBlockDefenseTail				(NewUnits.UnitTypes.Pneumococcus,1);
			waveTemp.SetTimeMove											(3f);
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.DunaWorm_Pro, 3);
			waveTemp.SetTimeMove											(8f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Nicotine_Pro);
			waveTemp.SetTimeMove											(15f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Nicotine_Pro);
			waveTemp.SetTimeMove											(20f);
			waveTemp.SetWaveBlockDefenseTriangleR 				(NewUnits.UnitTypes.Nicotine_Pro);
			waveTemp.SetTimeMove											(30f);
			// An eight-unit RockyBoss tail with extra arguments 0 and 6f. It is the last block
			// added before the final AddNewWave.
			waveTemp.SetWaveBlockDefenseTail 				(NewUnits.UnitTypes.RockyBoss, 8, 0 ,6f);
			AddNewWave(waveTemp);

            currWaveTime += 70f;
		}
		
    }
}
