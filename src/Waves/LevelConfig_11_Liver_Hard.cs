/*
 * Configures the hard version of level 11 ("Level_11_Liver") as a WaveConfig subclass by
 * overriding two setup hooks. SetupLevel sets the level-wide values: building upgrade caps, the
 * starting player values, the next-wave price, a Nicotine_Pro timing value, diamonds, score and
 * the restriction entries. SetupWaves builds twenty WaveData objects in a fixed order. Each wave's
 * start value is a constant base plus a running offset that only ever grows, so the waves are
 * added in increasing start order. Most waves come from chained path, time and block calls on a
 * builder.
 */
using System;
using UnityEngine;

namespace Waves
{
    /// <summary>
    /// Holds no state of its own; everything it sets lives on inherited members or on the shared
    /// Buildings and Global.Config objects.
    /// </summary>
    public class LevelConfig_11_Liver_Hard: WaveConfig
    {
        /// <summary>
        /// Only forwards to the WaveConfig constructor, so any setup happens through the overridden
        /// hooks and not here.
        /// </summary>
        public LevelConfig_11_Liver_Hard() : base() { }
		
		/// <summary>
		/// Sets level-wide numbers and restrictions through inherited helpers, and returns nothing.
		/// </summary>
		protected override void SetupLevel()
		{
			this.SetLevelNameLocalized("Level_11_Liver");
			// Upgrade caps on Buildings run from 4 to 10 here. They are written on Buildings, not
			// on this instance, so later readers of those building objects see these values.
			Buildings.OxygenBuilding.maxLevel = 10;
			Buildings.BloodElevator.maxLevel = 10;
			Buildings.ShootingBuilding.maxLevel = 5;
			Buildings.VitamineBuilding.maxLevel = 4;
			Buildings.ArtilleryBuilding.maxLevel = 5;
			// The two numbers are passed straight to player.Set. This level gives the values 1 and
			// 700.
			this.player.Set(1, 700);
			// A plain inherited field, written directly rather than through a setter like the
			// diamond and score values below.
			this.priceForNextWave = 60;
			// Writes a float on the shared Global.Config unit entry for Nicotine_Pro, not on this
			// level. Several waves in SetupWaves spawn Nicotine_Pro.
			Global.Config.Units.Nicotine_Pro.hiddenTime = 26f;
			// Stored only as a number on this config; nothing in this file reads it.
			this.recommendedPillForLevel = 45;
			// Two diamond values, 300 and 320, handed to the inherited SetDiamonds helper.
			this.SetDiamonds(300, 320);
			// The score array has three entries, all set to 1.
			this.SetScore(new int[]{
				1,
				1,
				1
			});
			// Each restriction pairs a GameRestriction.Type with a text key. The last argument is
			// null for every entry except the speed one.
			this.AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Hard", null));
			this.AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_1", null));
			this.AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.NoOxygenBuilding, "AL_Restriction_WaveType_NoOxygenBuilding", null));
			// The only restriction with a non-null third argument, the Speed_2x enum value, which
			// goes with the SpeedOfGame type and the "Speed_2x" key.
			this.AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.SpeedOfGame, "AL_Restriction_Speed_2x", UI.AboutLevel.GameRestriction.SpeedOfGame.Speed_2x));
		}
		
        /// <summary>
        /// Builds the wave list by creating a WaveData, chaining path, time and block calls onto
        /// it, then passing it to AddNewWave; the sequence repeats twenty times.
        /// </summary>
        protected override void SetupWaves()
        {
            // Each WaveData gets begin + value as its second constructor argument. For example,
            // the first wave gets 10 + 0 = 10 and the second gets 10 + 25 = 35.
            const float begin = 10;
            // The running offset is only ever increased, never reset. Changing one gap moves the
            // start value of every later wave by the same amount.
            float value = 0;
            WaveData wave;
            wave = new WaveData(0, begin + value, false);
            // In each chain, a block call comes after a SetPathIndex and a SetTimeMove, so each
            // block is listed with the path index and time value written just before it.
            wave.SetPathIndex(0).SetTimeMove(0)
                .SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 6)
                .SetTimeMove(10)
                .SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 6);
            this.AddNewWave(wave);

            // The gap is 25, so this wave's value is 10 + 25 = 35; the third wave repeats the gap,
            // giving 60.
            value += 25f;
            wave = new WaveData(0, begin + value, false);
            wave.SetPathIndex(0)
                .SetPathIndex(0).SetTimeMove(0).SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina_Pro)
                .SetTimeMove(5).SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro)
                .SetTimeMove(9).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 6);
            this.AddNewWave(wave);

            value += 25f;
            wave = new WaveData(0, begin + value, false);
            wave.SetPathIndex(0)
                .SetPathIndex(0).SetTimeMove(0).SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina_Pro)
                .SetTimeMove(5).SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro)
                .SetTimeMove(9).SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro)
                .SetTimeMove(14).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 6);
            this.AddNewWave(wave);

            // Gaps now vary between 30 and 70. This fourth wave gets 10 + 80 = 90.
            value += 30f;
            wave = new WaveData(0, begin + value, false);
            wave.SetPathIndex(0)
                .SetPathIndex(0).SetTimeMove(0)
                .SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina_Pro, 9)
                .SetTimeMove(16)
                .SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Cold_Pro, 9);
            this.AddNewWave(wave);

            // With a gap of 50, this fifth wave gets 140. The Flu and DunaWorm tail blocks omit
            // the count argument that other tail calls pass.
            value += 50f;
            wave = new WaveData(0, begin + value, false);
            wave.SetPathIndex(0)
                .SetPathIndex(0).SetTimeMove(0).SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina_Pro)
                .SetTimeMove(5).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu)
                .SetTimeMove(13).SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm);
            this.AddNewWave(wave);

            value += 30f;
            wave = new WaveData(0, begin + value, false);
            // This is the only block in the sixth wave (value 170). It is a four-argument tail
            // call with 2, 0 and 3 after the unit type.
            wave.SetPathIndex(0)
                .SetPathIndex(0).SetTimeMove(0).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 2, 0, 3);
            this.AddNewWave(wave);

            value += 30f;
            wave = new WaveData(0, begin + value, false);
            wave.SetPathIndex(0)
                .SetPathIndex(0).SetTimeMove(0).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu)
                .SetTimeMove(10).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2, 0, 1)
                .SetTimeMove(20).SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro)
                .SetPathIndex(1).SetTimeMove(0).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu)
                .SetTimeMove(8).SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
            this.AddNewWave(wave);

            value += 40f;
            wave = new WaveData(0, begin + value, false);
            wave.SetPathIndex(0)
                .SetPathIndex(0).SetTimeMove(0).SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina_Pro, 9)
                .SetTimeMove(16).SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Cold_Pro, 9);
            this.AddNewWave(wave);

            // A gap of 50 gives the ninth wave a value of 290. It chains four tail blocks at times
            // 0, 8, 16 and 23.
            value += 50f;
            wave = new WaveData(0, begin + value, false);
            wave.SetPathIndex(0)
                .SetPathIndex(0).SetTimeMove(0).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rocky)
                .SetTimeMove(8).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3)
                .SetTimeMove(16).SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm)
                .SetTimeMove(23).SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm);
            this.AddNewWave(wave);

            // The tenth wave (330) has the same shape as the eighth but uses zigzag blocks of 12
            // instead of 9.
            value += 40f;
            wave = new WaveData(0, begin + value, false);
            wave.SetPathIndex(0)
                .SetPathIndex(0).SetTimeMove(0).SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina_Pro, 12)
                .SetTimeMove(16).SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Cold_Pro, 12);
            this.AddNewWave(wave);

            value += 50f;
            wave = new WaveData(0, begin + value, false);
            // The eleventh wave (380) mixes tail blocks with count arguments and TeR blocks
            // without them, at times 0 to 26.
            wave.SetPathIndex(0)
                .SetPathIndex(0).SetTimeMove(0).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 3)
                .SetTimeMove(8).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 2)
                .SetTimeMove(12).SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 3)
                .SetTimeMove(16).SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Flu)
                .SetTimeMove(20).SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Flu)
                .SetTimeMove(26).SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Rabies_Mini);
            this.AddNewWave(wave);

            value += 40f;
            wave = new WaveData(0, begin + value, false);
            wave.SetPathIndex(0)
                .SetPathIndex(0).SetTimeMove(0).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rocky)
                .SetTimeMove(4).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 4)
                .SetTimeMove(16).SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Flu)
                .SetTimeMove(20).SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm)
                .SetTimeMove(26).SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Rabies_Mini)
                .SetTimeMove(29).SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Rabies_Mini);
            this.AddNewWave(wave);

            value += 40f;
            wave = new WaveData(0, begin + value, false);
            wave.SetPathIndex(0)
                .SetPathIndex(0).SetTimeMove(0).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rocky)
                .SetTimeMove(4).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt, 8)
                .SetTimeMove(18).SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Flu)
                .SetTimeMove(25).SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm)
                .SetTimeMove(30).SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Rabies_Mini);
            this.AddNewWave(wave);

            value += 40f;
            wave = new WaveData(0, begin + value, false);
            // The fourteenth wave (500) ends with a path 1 section whose first time value is 10,
            // not 0.
            wave.SetPathIndex(0)
                .SetPathIndex(0).SetTimeMove(0).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rocky)
                .SetTimeMove(4).SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Volt, 6)
                .SetTimeMove(18).SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Flu)
                .SetTimeMove(25).SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm)
                .SetTimeMove(30).SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Rabies_Mini)
                .SetPathIndex(1).SetTimeMove(10).SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2)
                .SetTimeMove(25).SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Flu);
            this.AddNewWave(wave);

            value += 40f;
            wave = new WaveData(0, begin + value, false);
            // From this wave on, some chains call SetPathIndex(0) only once before the first
            // SetTimeMove.
            wave.SetPathIndex(0)
                .SetTimeMove(0).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 3)
                .SetTimeMove(8).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 3)
                .SetTimeMove(12).SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu)
                .SetTimeMove(20).SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 4)
                .SetPathIndex(1).SetTimeMove(20).SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Flu);
            this.AddNewWave(wave);

            value += 40f;
            wave = new WaveData(0, begin + value, false);
            // The two zigzag blocks here go on separate paths: path 0 at time 0 and path 1 at time
            // 16.
            wave.SetPathIndex(0)
                .SetPathIndex(0).SetTimeMove(0).SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina_Pro, 15)
                .SetPathIndex(1).SetTimeMove(16).SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Cold_Pro, 15);
            this.AddNewWave(wave);

            value += 30f;
            wave = new WaveData(0, begin + value, false);
            // The time values on path 0 are written as 0, 12, 6, 20, so the Flu block at 6 comes
            // after the block at 12 in the chain.
            wave.SetPathIndex(0)
                .SetTimeMove(0).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 4)
                .SetTimeMove(12).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 4)
                .SetTimeMove(6).SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu)
                .SetTimeMove(20).SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 6)
                .SetPathIndex(1).SetTimeMove(20).SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Flu)
                .SetTimeMove(24).SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);
            this.AddNewWave(wave);

            value += 45f;
            wave = new WaveData(0, begin + value, false);
            wave.SetPathIndex(0)
                .SetTimeMove(0).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 4)
                .SetTimeMove(12).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 3)
                .SetTimeMove(20).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 2)
                .SetTimeMove(6).SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu)
                .SetTimeMove(14).SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 3)
                .SetPathIndex(1).SetTimeMove(15).SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Flu)
                .SetTimeMove(20).SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Flu)
                .SetTimeMove(25).SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 5);
            this.AddNewWave(wave);

            value += 45f;
            wave = new WaveData(0, begin + value, false);
            // The nineteenth wave (700) uses zigzag counts of 40 on each path, the largest counts
            // in this file.
            wave.SetPathIndex(0)
                .SetPathIndex(0).SetTimeMove(0).SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina_Pro, 40)
                .SetPathIndex(1).SetTimeMove(20).SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Cold_Pro, 40);
            this.AddNewWave(wave);

            // The last and largest gap, 70, gives the final wave a value of 10 + 760 = 770.
            value += 70f;
            wave = new WaveData(0, begin + value, false);
            wave.SetPathIndex(0)
                .SetTimeMove(0).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 4)
                .SetTimeMove(12).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 3)
                .SetTimeMove(20).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 2)
                .SetTimeMove(25).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 1)
                .SetTimeMove(6).SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu)
                .SetTimeMove(14).SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 3)
                .SetPathIndex(1).SetTimeMove(5).SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 10)
                .SetTimeMove(25).SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 6);
            // The twentieth and last AddNewWave call. The list is added in increasing value order
            // from 10 to 770.
            this.AddNewWave(wave);
        }
    }
}
