/*
 * Configures one level by overriding two WaveConfig hooks. SetupLevel writes level-wide values:
 * the name key, hero panel orientation, building level caps, starting player values, the next-wave
 * price, bomb recharge times, rewards and the restrictions listed for the level. Several of these
 * go into shared paths under Buildings and Global.Config rather than into this object. SetupWaves
 * builds each wave as a WaveData, fills it with alternating SetPathIndex, SetTimeMove and block
 * calls, and passes it to AddNewWave. Wave start times come from a fixed first-wave time plus a
 * running offset that grows after every wave.
 */
using UnityEngine;

namespace Waves
{
    /// <summary>
    /// Holds no fields of its own. It works only through inherited members such as player,
    /// priceForNextWave, recommendedPillForLevel and the Set and Add helpers.
    /// </summary>
    public class LevelConfig_8_LargeIntestine_Medium : WaveConfig
    {
        /// <summary>
        /// Nothing is assigned here; every value this class sets is written in SetupLevel or
        /// SetupWaves.
        /// </summary>
        public LevelConfig_8_LargeIntestine_Medium()
        { }

        /// <summary>
        /// Every statement assigns constants and reads nothing back, so the steps do not depend on
        /// each other's results. The five AddRestriction calls are made in the order they are
        /// written.
        /// </summary>
        protected override void SetupLevel()
        {
            SetLevelNameLocalized("Level_8_LargeIntestine");

            SetHeroPanelOritentation(UI.Heroes.HeroPanel.Orientation.Top);

            // These caps are assigned through the Buildings paths and not through this config, so
            // they are shared state. LevelConfig_9_Pancreas_Medium assigns the same five caps,
            // with Artillery raised from 2 to 3.
            Buildings.OxygenBuilding.maxLevel = 5;
            Buildings.BloodElevator.maxLevel = 3;
            Buildings.ShootingBuilding.maxLevel = 3;
            Buildings.VitamineBuilding.maxLevel = 3;
            Buildings.ArtilleryBuilding.maxLevel = 2;
            
            // The first argument equals the 5 at the end of the LifeCount restriction key added
            // below. If either one changes, check the other so the listed restriction still
            // matches the value set here.
            player.Set(5, 900);
            priceForNextWave = 55;

            // All four recharge levels get the same value, 1, written into Global.Config rather
            // than into this object. LevelConfig_9_Pancreas_Medium does not assign these four
            // fields, so that class never overwrites what this level leaves in them.
            Global.Config.Upgrades.Bomb.RechargingTime.level0 = 1;
            Global.Config.Upgrades.Bomb.RechargingTime.level1 = 1;
            Global.Config.Upgrades.Bomb.RechargingTime.level2 = 1;
            Global.Config.Upgrades.Bomb.RechargingTime.level3 = 1;

            // Plain constant for this level; the Pancreas level sets 32 in the same place.
            recommendedPillForLevel = 28;

            SetDiamonds(200, 240);
            SetScore(5, 3, 1);

            // Each restriction pairs a GameRestriction.Type with a text key. Five are added here.
            // Three of them, WaveTypes, LifeCount and NoBloodElevator, reappear with identical
            // keys in the Pancreas level, which drops BonusSpeed and NoOxygenBuilding.
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Medium"));
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.BonusSpeed, "AL_Restriction_Bonuses_Special"));
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_5"));
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.NoOxygenBuilding, "AL_Restriction_WaveType_NoOxygenBuilding"));
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.NoBloodElevator, "AL_Restriction_WaveType_NoBloodElevator"));
        }

        /// <summary>
        /// Builds fourteen waves, all with one shape: construct WaveData at firstWaveTime +
        /// timeOffset, call SetPathIndex(0) followed by SetTimeMove/block pairs, then
        /// SetPathIndex(1) with its own pairs, then AddNewWave, then advance timeOffset. Block
        /// calls take no path argument, so each block belongs to whichever SetPathIndex call last
        /// came before it. Moving a pair across a SetPathIndex call therefore moves that block to
        /// the other path.
        /// </summary>
        protected override void SetupWaves()
        {
            // timeOffset is the total gap added since the first wave. Traced through the additions
            // below, the fourteen start times are 16, 36, 61, 91, 126, 166, 206, 241, 286, 351,
            // 411, 471, 531 and 556.
            float firstWaveTime = 16.0f;
            float timeOffset = 0;

            // Wave 1 starts at 16 + 0 = 16. Path 0 gets a Cold_Pro block at time 0 and path 1 an
            // Angina_Pro block at 8.0, so the two blocks do not share a SetTimeMove value.
            WaveData wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Cold_Pro, 4);
            wave.SetPathIndex(1);
            wave.SetTimeMove(8.0f);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina_Pro, 4);
            AddNewWave(wave);
            timeOffset += 20;

            // Wave 2 starts at 16 + 20 = 36. It repeats wave 1 and adds a one-count Tail of the
            // same unit type on each path, at 6.0 on path 0 and 14.0 on path 1, each 6 after that
            // path's first block.
            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Cold_Pro, 4);
            wave.SetTimeMove(6.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 1);
            wave.SetPathIndex(1);
            wave.SetTimeMove(8.0f);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina_Pro, 4);
            wave.SetTimeMove(14.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 1);
            AddNewWave(wave);
            timeOffset += 25;

            // Wave 3 starts at 61 with Quad blocks, Angina_Pro then Cold_Pro, at 0 and 15 on path
            // 0 and at 5 and 15 on path 1. The path-1 times are written from scratch and do not
            // continue from path 0's 15.
            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(15.0f);
            wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Cold_Pro, 3);
            wave.SetPathIndex(1);
            wave.SetTimeMove(5.0f);
            wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(15.0f);
            wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Cold_Pro, 3);
            AddNewWave(wave);
            timeOffset += 30;

            // Wave 4 starts at 91. Path 1 is not a copy of path 0: its times are 6, 11 and 18
            // against 0, 6 and 14, and its Plus block uses Angina_Pro where path 0 uses Cold_Pro.
            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina_Pro);
            wave.SetTimeMove(6.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(14.0f);
            wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
            wave.SetPathIndex(1);
            wave.SetTimeMove(6.0f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina_Pro);
            wave.SetTimeMove(11.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(18.0f);
            wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina_Pro);
            AddNewWave(wave);
            timeOffset += 35;

            // Wave 5 starts at 126. Path 1 repeats path 0's three blocks with every time shifted
            // by 5, so 0, 8 and 16 become 5, 13 and 21.
            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(8.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            wave.SetTimeMove(16.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 4);
            wave.SetPathIndex(1);
            wave.SetTimeMove(5.0f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(13.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            wave.SetTimeMove(21.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 4);
            AddNewWave(wave);
            timeOffset += 40;

            // Wave 6 starts at 166. Both paths get the same four blocks at 0, 6, 10 and 20, and
            // timeOffset then grows by 40 again, the same step as after wave 5.
            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Nicotine);
            wave.SetTimeMove(6.0f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(10.0f);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina_Pro, 8);
            wave.SetTimeMove(20.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt, 1);
            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Nicotine);
            wave.SetTimeMove(6.0f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(10.0f);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina_Pro, 8);
            wave.SetTimeMove(20.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt, 1);
            AddNewWave(wave);
            timeOffset += 40;

            // Wave 7 starts at 206 with four Angina_Pro Quad blocks of count 3, at 0 and 9 on path
            // 0 and at 5 and 15 on path 1.
            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(9.0f);
            wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetPathIndex(1);
            wave.SetTimeMove(5.0f);
            wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(15.0f);
            wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina_Pro, 3);
            AddNewWave(wave);
            timeOffset += 35;

            // Wave 8 starts at 241. The paths differ only in the first Tail's unit type, AlcoholA
            // on path 0 and AlcoholB on path 1. That Tail call passes four arguments (type, 4, 0,
            // 1.0f), where most other Tail calls pass one or two.
            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholA, 4, 0, 1.0f);
            wave.SetTimeMove(15.0f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(20.0f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Nicotine);
            wave.SetTimeMove(25.0f);
            wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholB, 4, 0, 1.0f);
            wave.SetTimeMove(15.0f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(20.0f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Nicotine);
            wave.SetTimeMove(25.0f);
            wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
            AddNewWave(wave);
            timeOffset += 45;

            // Wave 9 starts at 286 and is the first built with true as the third constructor
            // argument. Waves 10, 13 and 14 pass it too; the others use the two-argument form. Its
            // latest block time is 32, and the step of 65 that follows is the largest in this
            // method.
            wave = new WaveData(0, firstWaveTime + timeOffset, true);
            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(3.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholA, 6, 0, 1.0f);
            wave.SetTimeMove(15.0f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(20.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt, 2);
            wave.SetTimeMove(32.0f);
            wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(3.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholB, 6, 0, 1.0f);
            wave.SetTimeMove(15.0f);
            wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(20.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt, 2);
            wave.SetTimeMove(32.0f);
            wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
            AddNewWave(wave);
            timeOffset += 65;

            // Wave 10 starts at 351 and keeps the AlcoholA/AlcoholB split of waves 8 and 9, here
            // with count 3. Quad2 takes two numbers, and Koso takes two unit types, Cold_Pro and
            // Pneumococcus, in one block.
            wave = new WaveData(0, firstWaveTime + timeOffset, true);
            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Cold_Pro, 3, 1);
            wave.SetTimeMove(3.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholA, 3, 0, 1.0f);
            wave.SetTimeMove(12.0f);
            wave.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.Cold_Pro, NewUnits.UnitTypes.Pneumococcus);
            wave.SetTimeMove(24.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu);
            wave.SetTimeMove(38.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt);
            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Cold_Pro, 3, 1);
            wave.SetTimeMove(3.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholB, 3, 0, 1.0f);
            wave.SetTimeMove(12.0f);
            wave.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.Cold_Pro, NewUnits.UnitTypes.Pneumococcus);
            wave.SetTimeMove(24.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu);
            wave.SetTimeMove(38.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt);
            AddNewWave(wave);
            timeOffset += 60;

            // Wave 11 starts at 411. Both paths carry the same four blocks at 0, 6, 12 and 17,
            // ending with a DunaWorm Tail called with two numbers, (3, 3).
            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 4);
            wave.SetTimeMove(6.0f);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Rabies_Mini, 4);
            wave.SetTimeMove(12.0f);
            wave.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.Cold_Pro, NewUnits.UnitTypes.Pneumococcus);
            wave.SetTimeMove(17.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 3, 3);
            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 4);
            wave.SetTimeMove(6.0f);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Rabies_Mini, 4);
            wave.SetTimeMove(12.0f);
            wave.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.Cold_Pro, NewUnits.UnitTypes.Pneumococcus);
            wave.SetTimeMove(17.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 3, 3);
            AddNewWave(wave);
            timeOffset += 60;

            // Wave 12 starts at 471, and here the paths diverge. Path 1 has a DunaWorm count of 2
            // against 1, an extra Alcohol Tail at 26, and its Cold_Pro Tail at 30 instead of 25,
            // giving six blocks to path 0's five.
            wave = new WaveData(0, firstWaveTime + timeOffset);
            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(6.0f);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Rabies_Mini, 8);
            wave.SetTimeMove(17.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2);
            wave.SetTimeMove(20.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);
            wave.SetTimeMove(25.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 3);
            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(6.0f);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Rabies_Mini, 8);
            wave.SetTimeMove(17.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2);
            wave.SetTimeMove(20.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);
            wave.SetTimeMove(26.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol);
            wave.SetTimeMove(30.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 3);
            AddNewWave(wave);
            timeOffset += 60;

            // Wave 13 starts at 531. Only 25 is added after it, against 60 before, so wave 14
            // starts at 556, while this wave's own block times run up to 16.
            wave = new WaveData(0, firstWaveTime + timeOffset, true);
            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(7.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt, 2);
            wave.SetTimeMove(10.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Pneumococcus);
            wave.SetTimeMove(14.0f);
            wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(16.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu);
            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(7.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt, 2);
            wave.SetTimeMove(10.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Pneumococcus);
            wave.SetTimeMove(14.0f);
            wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(16.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu);
            AddNewWave(wave);
            timeOffset += 25;

            // Wave 14 starts at 556 and holds the most blocks, ten per path, with times up to 32.
            // The paths match except at time 20, where path 0 uses a Koso of DunaWorm and
            // Pneumococcus and path 1 uses a single Pneumococcus Tail.
            wave = new WaveData(0, firstWaveTime + timeOffset, true);
            wave.SetPathIndex(0);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(5.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu);
            wave.SetTimeMove(9.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(11.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Pneumococcus);
            wave.SetTimeMove(14.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm);
            wave.SetTimeMove(17.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(20.0f);
            wave.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.DunaWorm, NewUnits.UnitTypes.Pneumococcus);
            wave.SetTimeMove(26.0f);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Rabies_Mini, 4);
            wave.SetTimeMove(30.0f);
            wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(32.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt);
            wave.SetPathIndex(1);
            wave.SetTimeMove(0);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3);
            wave.SetTimeMove(5.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu);
            wave.SetTimeMove(9.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(11.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Pneumococcus);
            wave.SetTimeMove(14.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm);
            wave.SetTimeMove(17.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt);
            wave.SetTimeMove(20.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Pneumococcus);
            wave.SetTimeMove(26.0f);
            wave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Rabies_Mini, 4);
            wave.SetTimeMove(30.0f);
            wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
            wave.SetTimeMove(32.0f);
            wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt);
            AddNewWave(wave);
            timeOffset += 60;
        }
    }
}
