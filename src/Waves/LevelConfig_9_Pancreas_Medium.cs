/*
 * Configures another level through the same two WaveConfig hooks. SetupLevel writes level-wide
 * values and three restrictions, and SetupWaves builds ten waves. Each wave here makes a single
 * SetPathIndexRand(0, 1) call before any of its blocks, instead of listing blocks under
 * SetPathIndex(0) and SetPathIndex(1), so every block in a wave follows that one call. Start times
 * again come from firstWaveTime plus a running offset.
 */
using UnityEngine;

namespace Waves
{
    /// <summary>
    /// Holds no fields of its own and relies entirely on inherited WaveConfig members and helpers.
    /// </summary>
    public class LevelConfig_9_Pancreas_Medium : WaveConfig
    {
        public LevelConfig_9_Pancreas_Medium()
        { }

        /// <summary>
        /// Compared with the large-intestine level, this sets higher start values (1000 and a
        /// next-wave price of 60), an Artillery cap of 3 and a pill value of 32. It assigns no bomb
        /// recharge times and adds neither BonusSpeed nor NoOxygenBuilding.
        /// </summary>
        protected override void SetupLevel()
        {
            SetLevelNameLocalized("Level_9_Pancreas");

            SetHeroPanelOritentation(UI.Heroes.HeroPanel.Orientation.Top);
            
            // As in the large-intestine level, the first argument equals the 5 in the LifeCount
            // restriction key below; keep the two in step.
            player.Set(5, 1000);
            priceForNextWave = 60;

            Buildings.OxygenBuilding.maxLevel = 5;
            Buildings.BloodElevator.maxLevel = 3;
            Buildings.ShootingBuilding.maxLevel = 3;
            Buildings.VitamineBuilding.maxLevel = 3;
            Buildings.ArtilleryBuilding.maxLevel = 3;

            recommendedPillForLevel = 32;

            SetDiamonds(250, 260);
            SetScore(5, 3, 1);

            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Medium"));
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_5"));
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.NoBloodElevator, "AL_Restriction_WaveType_NoBloodElevator"));
        }

        /// <summary>
        /// The running offset gives the ten waves start times of 16, 46, 71, 101, 131, 181, 231,
        /// 271, 316 and 376.
        /// </summary>
        protected override void SetupWaves()
        {
            float firstWaveTime = 16.0f;
            float timeOffset = 0;

            // Wave 1 has two Quad2 blocks of count 5, called with one number where the
            // large-intestine level passes two (3, 1).
            WaveData wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndexRand(0, 1);
            wave.SetTimeMove(0.0f);
            wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Angina_Pro, 5);
            wave.SetTimeMove(10.0f);
            wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Cold_Pro, 5);
            AddNewWave(wave);
            timeOffset += 30;

            // Waves 2 to 4 repeat Volt TriangleR blocks, growing from three to five to seven. Each
            // wave keeps the earlier times and appends new ones: 0, 3 and 9, then 12 and 15, then
            // 21 and 24.
            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndexRand(0, 1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(3);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(9);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
            AddNewWave(wave);
            timeOffset += 25;

            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndexRand(0, 1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(3);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(9);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(12);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(15);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
            AddNewWave(wave);
            timeOffset += 30;

            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndexRand(0, 1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(3);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(9);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(12);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(15);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(21);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(24);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
            AddNewWave(wave);
            timeOffset += 30;

            // Wave 5 has two Flu CikCak blocks followed by DunaWorm Tails. Wave 6 repeats this
            // shape with larger counts (5 to 6, and 1 and 2 to 2 and 3), and both are followed by
            // an offset step of 50.
            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndexRand(0, 1);
            wave.SetTimeMove(0.0f);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Flu, 5);
            wave.SetTimeMove(10.0f);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Flu, 5);
            wave.SetTimeMove(20.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm);
            wave.SetTimeMove(25.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);
            AddNewWave(wave);
            timeOffset += 50;

            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndexRand(0, 1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Flu, 6);
            wave.SetTimeMove(10.0f);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Flu, 6);
            wave.SetTimeMove(20.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);
            wave.SetTimeMove(25.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 3);
            AddNewWave(wave);
            timeOffset += 50;

            // From wave 7 on only H1N1 appears: single Tails at 0, 3 and 9 here, then in wave 8
            // Tails of count 2 at 0, 6 and 12.
            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndexRand(0, 1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.H1N1);
            wave.SetTimeMove(3);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.H1N1);
            wave.SetTimeMove(9);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.H1N1);
            AddNewWave(wave);
            timeOffset += 40;

            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndexRand(0, 1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.H1N1, 2);
            wave.SetTimeMove(6.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.H1N1, 2);
            wave.SetTimeMove(12.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.H1N1, 2);
            AddNewWave(wave);
            timeOffset += 45;

            // Wave 9 spaces its three TriangleR blocks 12 apart, at 0, 12 and 24.
            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndexRand(0, 1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.H1N1);
            wave.SetTimeMove(12);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.H1N1);
            wave.SetTimeMove(24);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.H1N1);
            AddNewWave(wave);
            timeOffset += 60;

            // Wave 10 is the only wave in this level with the third argument true. It extends wave
            // 9 to six TriangleR blocks by adding times 6, 30 and 36 to 0, 12 and 24.
            wave = new WaveData(0, firstWaveTime + timeOffset, true);
            wave.SetPathIndexRand(0, 1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.H1N1);
            wave.SetTimeMove(6);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.H1N1);
            wave.SetTimeMove(12);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.H1N1);
            wave.SetTimeMove(24);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.H1N1);
            wave.SetTimeMove(30);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.H1N1);
            wave.SetTimeMove(36);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.H1N1);
            AddNewWave(wave);
            timeOffset += 45;
        }
    }
}
