/*
 * Sets up one level's settings and its timed sequence of enemy waves by overriding two setup
 * methods of WaveConfig. SetupLevel writes level-wide values: a localized name key, player values,
 * the price for the next wave, building level caps, a Nicotine timing value in Global.Config,
 * diamond values and one restriction entry. SetupWaves builds 28 WaveData objects one after
 * another. Each is created at 16 plus a running shift, filled through a chain of SetPathIndex,
 * SetTimeMove and block calls, and then handed to AddNewWave. The block calls take no path or time
 * argument, so the order of the calls is what groups each block.
 */
using System;
using UnityEngine;

namespace Waves
{
    /// <summary>
    /// Declares no fields of its own. Everything is written through inherited members (player,
    /// priceForNextWave, SetDiamonds, AddRestriction, AddNewWave) and through the Buildings and
    /// Global.Config objects.
    /// </summary>
    public class LevelConfig_5b_Bladder : WaveConfig
    {
        /// <summary>
        /// Contains no logic; all level data is assigned in the two override methods below.
        /// </summary>
        public LevelConfig_5b_Bladder()
        {

        }

        /// <summary>
        /// Assigns the level-wide values in one flat pass with no branches. A building type or
        /// setting that is not assigned here keeps whatever value it already held.
        /// </summary>
        protected override void SetupLevel()
        {
            // Takes a localization key, not display text, so renaming it requires a matching entry
            // in the localization data.
            SetLevelNameLocalized("Level_5b_Bladder");
            player.Set(20, 900);
            // A plain integer assignment to an inherited field.
            priceForNextWave = 50;
            // Five building types get a cap here: Oxygen 4, Shooting 3, and BloodElevator,
            // Vitamine and Artillery 2 each. Any building type not listed keeps its previous cap.
            Buildings.OxygenBuilding.maxLevel = 4;
            Buildings.BloodElevator.maxLevel = 2;
            Buildings.ShootingBuilding.maxLevel = 3;
            Buildings.VitamineBuilding.maxLevel = 2;
            Buildings.ArtilleryBuilding.maxLevel = 2;
            // Written into Global.Config rather than into this level object. Nicotine blocks first
            // appear in the seventeenth wave below and recur in several later waves.
            Global.Config.Units.Nicotine.hiddenTime = 13f;

            SetDiamonds(130, 150);
            
            // Adds exactly one restriction, of type WaveTypes, whose text is looked up by the key
            // given.
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Easy"));
        }

        /// <summary>
        /// Builds all waves with one repeating pattern: create a WaveData at startTime + shiftTime,
        /// then for each path group call SetPathIndex, then SetTimeMove and a block call as many
        /// times as needed, then AddNewWave, then add the gap to shiftTime. For example, the first
        /// three waves start at 16, 16 + 15 = 31 and 16 + 35 = 51.
        /// </summary>
        protected override void SetupWaves()
        {
            // The fixed offset of the first wave. Changing it shifts all 28 waves by the same
            // amount and leaves the gaps between them as they are.
            float startTime = 16f;
            // Running total of the gaps. Each increment comes right after AddNewWave, so it sets
            // the distance to the next wave rather than changing the wave just added.
            float shiftTime = 0f;

            // First wave, at 16 + 0 = 16: two identical groups, one on path 0 and one on path 1.
            WaveData wave = new WaveData(0, startTime + shiftTime);
            
            // Each group opens with SetPathIndex and SetTimeMove(0). The block call after them
            // takes neither value, so only their position in the call order ties them to it.
            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina, 3);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina, 3);

            // Hands over the wave once all its groups are added. The variable is then bound to a
            // new WaveData, so later calls do not touch this wave through it.
            AddNewWave(wave);
            shiftTime += 15;

            // Second wave, at 16 + 15 = 31: two TriangleR Angina blocks on each path, at time
            // moves 0 and 6.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina);

            // Only the time move changes here, so the path 0 selection set above still applies to
            // this second block.
            wave.SetTimeMove(6);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina);

            wave.SetTimeMove(6);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina);

            AddNewWave(wave);
            shiftTime += 20;

            // Third wave, at 16 + 35 = 51: the same layout as the first, but using TriangleR with
            // Cold.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);

            AddNewWave(wave);
            shiftTime += 15;

            // Fourth wave, at 16 + 50 = 66. Each of paths 0 and 1 gets Cold TriangleR blocks at
            // moves 0 and 5, then a six-count Angina tail at 10.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);
            wave.SetTimeMove(5);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina, 6);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);
            wave.SetTimeMove(5);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina, 6);

            AddNewWave(wave);
            shiftTime += 30;

            // Fifth wave, at 16 + 80 = 96. This is the first use of the Quad block (passed 1f) and
            // of the CikCak block, at moves 0, 8 and 10 on both paths.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Cold, 1f);
            wave.SetTimeMove(8);
            wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Cold, 1f);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina, 6);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Cold, 1f);
            wave.SetTimeMove(8);
            wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Cold, 1f);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina, 6);

            AddNewWave(wave);
            shiftTime += 35;

            // Sixth wave, at 16 + 115 = 131. Flu appears for the first time, through the
            // four-argument tail form with 0 and 6f; the Cold tail follows at move 10.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1, 0, 6f);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1, 0, 6f);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3);

            AddNewWave(wave);
            shiftTime += 30;

            // Seventh wave, at 16 + 145 = 161. Cold_Pro appears for the first time, two of them at
            // move 7 after three Cold at 0 on each path.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3);
            wave.SetTimeMove(7);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 2);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3);
            wave.SetTimeMove(7);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 2);

            AddNewWave(wave);
            shiftTime += 25;

            // Eighth wave, at 16 + 170 = 186: three Angina at 0 and one Flu at 5 on each of paths
            // 0 and 1.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina, 3);
            wave.SetTimeMove(5);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina, 3);
            wave.SetTimeMove(5);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

            AddNewWave(wave);
            shiftTime += 25;

            // Ninth wave, at 16 + 195 = 211. It uses only paths 2 and 3, the first wave to do so.
            wave = new WaveData(0, startTime + shiftTime);

            // No SetTimeMove precedes this block on the new wave object, so it runs with whatever
            // time-move setting WaveData holds on construction, unlike the path 3 group below,
            // which sets 8.
            wave.SetPathIndex(2);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina, 3);

            wave.SetPathIndex(3);
            wave.SetTimeMove(8);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3);

            AddNewWave(wave);
            shiftTime += 25;

            // Tenth wave, at 16 + 220 = 236. Path 2 has blocks at moves 0 and 5, while path 3 has
            // only a single block at move 5.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(2);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3);
            wave.SetTimeMove(5);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina, 3);

            wave.SetPathIndex(3);
            wave.SetTimeMove(5);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina, 3);

            AddNewWave(wave);
            shiftTime += 25;

            // Eleventh wave, at 16 + 245 = 261. It is the first to use all four paths: paths 0 and
            // 3 mirror each other, and paths 1 and 2 add two-count Angina tails at move 5.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3);
            wave.SetPathIndex(1);
            wave.SetTimeMove(5f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina, 2);

            // Path 2 has no block at move 0 in this wave; its only block starts at 5.
            wave.SetPathIndex(2);
            wave.SetTimeMove(5f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina, 2);

            wave.SetPathIndex(3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);

            AddNewWave(wave);
            shiftTime += 25;

            // Twelfth wave, at 16 + 270 = 286. It matches the eleventh except that path 0 ends
            // with Cold_Pro and path 1's Angina tail moves to 6.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3);
            wave.SetTimeMove(6f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina, 2);

            wave.SetPathIndex(2);
            wave.SetTimeMove(5f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina, 2);

            wave.SetPathIndex(3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);

            AddNewWave(wave);
            shiftTime += 25;

            // Thirteenth wave, at 16 + 295 = 311. Angina_Pro appears for the first time; the tail
            // counts differ per path (1, 3, 2), and path 3 opens with one Cold_Pro.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 1);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(6);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 2);

            wave.SetPathIndex(2);
            wave.SetTimeMove(5f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 2);

            wave.SetPathIndex(3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 1);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);

            AddNewWave(wave);
            shiftTime += 25;

            // Fourteenth wave, at 16 + 320 = 336: the same layout as the thirteenth, with path 0
            // raised to three Angina_Pro and a Cold_Pro TriangleR.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(6);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 2);

            wave.SetPathIndex(2);
            wave.SetTimeMove(5f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 2);

            wave.SetPathIndex(3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 1);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold);

            AddNewWave(wave);
            shiftTime += 25;

            // Fifteenth wave, at 16 + 345 = 361. It holds only two blocks: AlcoholA on path 1 and
            // AlcoholB on path 3, both using the four-argument tail with 0 and 2f.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholA, 1, 0, 2f);

            wave.SetPathIndex(3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholB, 1, 0, 2f);

            AddNewWave(wave);
            shiftTime += 25;

            // Sixteenth wave, at 16 + 370 = 386. The groups are written in the order 0, 1, 3, 2. A
            // block belongs to the nearest SetPathIndex above it within this wave, whatever the
            // order of the groups.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3, 0, 2f);

            wave.SetPathIndex(1);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholA, 1, 0, 2f);
            wave.SetPathIndex(1);
            wave.SetTimeMove(16f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

            wave.SetPathIndex(3);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholB, 1, 0, 2f);
            wave.SetTimeMove(16f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

            wave.SetPathIndex(2);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3, 0, 2f);

            AddNewWave(wave);
            shiftTime += 25;

            // Seventeenth wave, at 16 + 395 = 411. Nicotine appears for the first time, as
            // four-count tails at move 10.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3, 0, 2f);

            wave.SetPathIndex(1);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 4, 0, 2f);
            wave.SetPathIndex(1);
            wave.SetTimeMove(16f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

            wave.SetPathIndex(3);
            wave.SetTimeMove(10f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 4, 0, 2f);
            // With path 2 selected here, this Flu block is grouped under path 2 rather than path
            // 3. Path 2 is selected again below for its Cold block, so path 3 ends this wave with
            // only its Nicotine block.
            wave.SetPathIndex(2);
            wave.SetTimeMove(16f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

            wave.SetPathIndex(2);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 3, 0, 2f);

            AddNewWave(wave);
            shiftTime += 25;

            // Eighteenth wave, at 16 + 420 = 436. The Plus block appears for the first time. Paths
            // 1 and 3 carry four blocks each, at moves 0, 7, 12 and 20; paths 0 and 2 carry two
            // each.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 4);
            wave.SetTimeMove(12f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 3);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 4);
            wave.SetTimeMove(7f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            wave.SetTimeMove(12f);
            wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold);
            wave.SetTimeMove(20f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            wave.SetPathIndex(3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 4);
            wave.SetTimeMove(7f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            wave.SetTimeMove(12f);
            wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold);
            wave.SetTimeMove(20f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            wave.SetPathIndex(2);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 4);
            wave.SetTimeMove(12f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 3);

            AddNewWave(wave);
            // A gap of 35 puts the next wave at 16 + 455 = 471.
            shiftTime += 35;

            // Nineteenth wave, at 471. It is the first to pass true as the third constructor
            // argument. Its layout copies the eighteenth, with AlcoholA and AlcoholB replacing
            // Nicotine and Flu on paths 1 and 3.
            wave = new WaveData(0, startTime + shiftTime, true);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 4);
            wave.SetTimeMove(12f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 3);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholA, 2);
            wave.SetTimeMove(12f);
            wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold);
            wave.SetTimeMove(20f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            wave.SetPathIndex(3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholB, 2);
            wave.SetTimeMove(12f);
            wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold);
            wave.SetTimeMove(20f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            wave.SetPathIndex(2);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold, 4);
            wave.SetTimeMove(12f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 3);

            AddNewWave(wave);
            // A gap of 45 puts the next wave at 16 + 500 = 516.
            shiftTime += 45;

            // Twentieth wave, at 516. SetPathIndexRand(0, 3) is called once instead of a fixed
            // index. No other path call follows in this wave, so all six CikCak blocks, at moves
            // 0, 3, 11, 18, 21 and 24, come after that single call.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndexRand(0, 3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina, 6);
            wave.SetTimeMove(3);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina, 6);
            wave.SetTimeMove(11);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina_Pro, 6);
            wave.SetTimeMove(18);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina_Pro, 6);
            wave.SetTimeMove(21);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Cold, 6);
            wave.SetTimeMove(24);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Cold, 6);

            AddNewWave(wave);
            // A gap of 40 puts the next wave at 16 + 540 = 556.
            shiftTime += 40;

            // Twenty-first wave, at 556. DunaWorm appears for the first time, as a single tail on
            // path 2 followed by a Cold CikCak at move 12.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(6);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 4);
            wave.SetTimeMove(13);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

            wave.SetPathIndex(3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(6);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 4);
            // Path 3's Flu comes at move 10, while path 1's comes at 13; the two groups are not
            // mirrored here.
            wave.SetTimeMove(10);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

            wave.SetPathIndex(2);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);
            wave.SetTimeMove(12);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Cold, 6);

            AddNewWave(wave);
            // A gap of 50 puts the next wave at 16 + 590 = 606.
            shiftTime += 50;
 
            // Twenty-second wave, at 606. The TeR block appears for the first time. Each of paths
            // 1 and 3 runs five blocks at moves 0, 4, 9, 12 and 22, ending in three AlcoholA or
            // four AlcoholB.
            wave = new WaveData(0, startTime + shiftTime);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            wave.SetTimeMove(4);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 3);
            wave.SetTimeMove(9);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(12);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 1);
            wave.SetTimeMove(22);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholA, 3, 0, 1);

            wave.SetPathIndex(3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            wave.SetTimeMove(4);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 3);
            wave.SetTimeMove(9);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(12);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 1);
            wave.SetTimeMove(22);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholB, 4, 0, 1);

            AddNewWave(wave);
            shiftTime += 50;
            
            // Twenty-third wave, at 16 + 640 = 656, passing true. It matches the previous wave
            // except that the TeR and Angina_Pro moves swap, to 18 and 12.
            wave = new WaveData(0, startTime + shiftTime, true);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            wave.SetTimeMove(4);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 3);
            wave.SetTimeMove(12);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 1);
            wave.SetTimeMove(18);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(22);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholA, 3, 0, 1);

            wave.SetPathIndex(3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            wave.SetTimeMove(4);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 3);
            wave.SetTimeMove(12);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 1);
            wave.SetTimeMove(18);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(22);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholB, 4, 0, 1);

            AddNewWave(wave);
            shiftTime += 50;

            // Twenty-fourth wave, at 16 + 690 = 706, passing true. Each of paths 1 and 3 gets two
            // TeR Cold_Pro blocks, at 9 and 18, and six blocks in total.
            wave = new WaveData(0, startTime + shiftTime, true);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            wave.SetTimeMove(4);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 3);
            wave.SetTimeMove(9);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(12);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 1);
            wave.SetTimeMove(18);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(22);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholA, 1, 0, 1);

            wave.SetPathIndex(3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            wave.SetTimeMove(4);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 3);
            wave.SetTimeMove(9);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(12);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 1);
            wave.SetTimeMove(18);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(22);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholB, 2, 0, 1);

            AddNewWave(wave);
            shiftTime += 50;

            // Twenty-fifth wave, at 16 + 740 = 756, passing true. All four paths are used, and the
            // groups open with TeR Cold_Pro on paths 0, 1 and 2.
            wave = new WaveData(0, startTime + shiftTime, true);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(5);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(10);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(5);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(10);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);

            // No SetPathIndex precedes this, so the Flu and AlcoholB blocks at moves 18 and 22
            // still fall under the path 1 group above.
            wave.SetTimeMove(18);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            wave.SetTimeMove(22);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholB, 2, 0, 1);

            wave.SetPathIndex(2);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(5);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3);

            wave.SetPathIndex(3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            wave.SetTimeMove(4);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 3);
            wave.SetTimeMove(9);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(12);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 1);
            wave.SetTimeMove(22);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholB, 3, 0, 1);

            AddNewWave(wave);
            shiftTime += 50; 

            // Twenty-sixth wave, at 16 + 790 = 806, passing true. Paths 0 and 2 are identical,
            // each with three blocks at moves 0, 5 and 10, and both Alcohol types get an extra
            // single tail at 18.
            wave = new WaveData(0, startTime + shiftTime, true);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(5);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(10);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(5);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(10);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            wave.SetTimeMove(18);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholA, 1);
            wave.SetTimeMove(22);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholA, 2, 0, 1);

            wave.SetPathIndex(2);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(5);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(10);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);

            wave.SetPathIndex(3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            wave.SetTimeMove(4);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 3);
            wave.SetTimeMove(9);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(12);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            wave.SetTimeMove(18);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholB, 1);
            wave.SetTimeMove(22);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholB, 3, 0, 1);

            AddNewWave(wave);
            // A gap of 40 puts the next wave at 16 + 830 = 846.
            shiftTime += 40;


            // Twenty-seventh wave, at 846, passing true. The Quad2 block appears for the first
            // time, with DunaWorm and Flu at moves 12 and 16 on paths 1 and 3.
            wave = new WaveData(0, startTime + shiftTime, true);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2, 0, 2);
            wave.SetTimeMove(6);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1, 0, 2);
            wave.SetTimeMove(12);
            wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 1);
            wave.SetTimeMove(16);
            wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1);

            wave.SetPathIndex(3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1, 0, 2);
            wave.SetTimeMove(6);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1, 0, 2);
            wave.SetTimeMove(12);
            wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 1);
            wave.SetTimeMove(16);
            wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1);

            AddNewWave(wave);
            // A gap of 45 puts the last wave at 16 + 875 = 891.
            shiftTime += 45;

            // Twenty-eighth and final wave, at 891, passing true. All four paths open with one
            // DunaWorm at 0 and Flu at 6; paths 1 and 3 add a DunaWorm Quad2 at 18.
            wave = new WaveData(0, startTime + shiftTime, true);

            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1, 0, 2);
            wave.SetTimeMove(6);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1, 0, 2);
            wave.SetTimeMove(18);
            wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 1);

            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1, 0, 2);
            wave.SetTimeMove(6);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2, 0, 2);

            wave.SetPathIndex(2);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1, 0, 2);
            wave.SetTimeMove(6);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2, 0, 2);

            wave.SetPathIndex(3);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1, 0, 2);
            wave.SetTimeMove(6);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1, 0, 2);
            wave.SetTimeMove(18);
            wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 1);

            AddNewWave(wave);
            shiftTime += 40;
        }
    }

}
