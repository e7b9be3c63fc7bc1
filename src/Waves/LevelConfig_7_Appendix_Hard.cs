/*
 * Configures the hard variant of the level named by the "Level_7_Appendix" key through two
 * overrides of WaveConfig. SetupLevel writes upgrade caps, player and reward values, and one
 * setting on the global unit config. Several of these are static fields reached through class
 * names, so they are shared beyond this instance. It also registers three restrictions. SetupWaves
 * builds fourteen WaveData objects one after another in a single reused variable and passes each
 * to AddNewWave in order of rising start time. Within a wave, the code sets a path index and then
 * a time before the block calls, which take no path or start-time argument of their own.
 */
using System;
using Buildings;
using NewUnits;
using UI.AboutLevel;
using UI.Heroes;
using UnityEngine;

namespace Waves
{
	/// <summary>
	/// Declares no fields of its own. Everything it sets, such as player, priceForNextWave and
	/// recommendedPillForLevel, is inherited from WaveConfig.
	/// </summary>
	public class LevelConfig_7_Appendix_Hard : WaveConfig
	{
		/// <summary>
		/// Empty, so a new instance holds nothing level-specific until the two overrides below run.
		/// </summary>
		public LevelConfig_7_Appendix_Hard()
		{
		}

		/// <summary>
		/// Writes level-wide values before any wave is built. Each assignment is independent of the
		/// others and overwrites, rather than adds to, what was there.
		/// </summary>
		protected override void SetupLevel()
		{
			SetLevelNameLocalized("Level_7_Appendix");
			// maxLevel is assigned through the class name, so each cap is static and shared. It
			// holds whatever the last level config wrote. The Large Intestine hard config writes
			// the same five caps, with BloodElevator at 3 instead of 2.
			OxygenBuilding.maxLevel = 5;
			BloodElevator.maxLevel = 2;
			ShootingBuilding.maxLevel = 3;
			VitamineBuilding.maxLevel = 3;
			ArtilleryBuilding.maxLevel = 2;
			this.player.Set(1, 700);
			this.priceForNextWave = 70;
			// Written on the shared Global.Config entry for Nicotine, not on this level. No other
			// config in this document touches hiddenTime.
			Global.Config.Units.Nicotine.hiddenTime = 14f;
			this.recommendedPillForLevel = 24;
			this.SetDiamonds(180, 200);
			this.SetScore(new int[]
			{
				1,
				1,
				1
			});
			// Each restriction pairs a type with a localization key and a null third argument. The
			// Large Intestine hard config adds these same three plus BonusSpeed and
			// NoBloodElevator.
			this.AddRestriction(new GameRestriction(GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Hard", null));
			this.AddRestriction(new GameRestriction(GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_1", null));
			this.AddRestriction(new GameRestriction(GameRestriction.Type.NoOxygenBuilding, "AL_Restriction_WaveType_NoOxygenBuilding", null));
		}

		/// <summary>
		/// Start values come out as 16, 41, 76, 116, 161, 206, 241, 296, 356, 391, 441, 491, 541
		/// and 586. Waves are added in that order.
		/// </summary>
		protected override void SetupWaves()
		{
			// delta is the first wave's start time and timeAddition is the running total of the gaps. Each
			// wave starts at 16 plus all earlier gaps, so changing one gap moves every later wave.
			float delta = 16f;
			float timeAddition = 0f;
			// The first argument of WaveData is 0 for every wave here. In this first wave, path 0
			// gets a Quad block at time 0 and a Tail at 5, and path 1 gets a Tail at 9.
			WaveData waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 2f);
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 2f);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 2f);
			this.AddNewWave(waveData);
			// The gap is added after AddNewWave but before the next WaveData is built. That order
			// lets the next wave read the updated total: 16 + 25 = 41.
			timeAddition += 25f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 2f);
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 2f);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 2f);
			waveData.SetTimeMove(14f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
			this.AddNewWave(waveData);
			timeAddition += 35f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 3f);
			waveData.SetTimeMove(14f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 3f);
			waveData.SetPathIndex(1);
			// The time on path 1 drops back to 7 after path 0 reached 14. So the times after a
			// SetPathIndex call do not continue from the previous path.
			waveData.SetTimeMove(7f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Cold_Pro, 3f);
			waveData.SetTimeMove(21f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Cold_Pro, 3f);
			this.AddNewWave(waveData);
			timeAddition += 40f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 3f);
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 3f);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Cold_Pro, 3f);
			waveData.SetTimeMove(18f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Cold_Pro, 3f);
			this.AddNewWave(waveData);
			timeAddition += 45f;
			// The third constructor argument is true for waves five, eight, twelve, thirteen and
			// fourteen, and false for the other nine.
			waveData = new WaveData(0, delta + timeAddition, true);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			// The float counter takes the values 0, 1, 2, 3 and 4, all exact in floating point.
			// The loop therefore runs five times and adds ten Cold_Pro units, two at each of the
			// times 0, 2, 4, 6 and 8. The units of a pair differ only in their last two arguments,
			// 1, 0 versus 2, 1.
			for (float i = 0f; i < 5f; i += 1f)
			{
				waveData.AddUnit(new UnitData(UnitTypes.Cold_Pro, 0f + i * 2f, 1, 0));
				waveData.AddUnit(new UnitData(UnitTypes.Cold_Pro, 0f + i * 2f, 2, 1));
			}
			// This wave alone adds units directly through AddUnit rather than through block
			// helpers, after setting only path 0.
			this.AddNewWave(waveData);
			timeAddition += 45f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			// SpiderPlus, Spider and Plus take just a unit type, with no float, unlike the Tail
			// and Quad calls.
			waveData.SetWaveBlockDefenseSpiderPlus(UnitTypes.Cold);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Nicotine, 3f);
			this.AddNewWave(waveData);
			timeAddition += 35f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseSpider(UnitTypes.Cold_Pro);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 4f);
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(18f);
			waveData.SetWaveBlockDefenseSpiderPlus(UnitTypes.Nicotine);
			waveData.SetTimeMove(28f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Nicotine, 4f);
			this.AddNewWave(waveData);
			timeAddition += 55f;
			waveData = new WaveData(0, delta + timeAddition, true);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 3f);
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseSpider(UnitTypes.Cold_Pro);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(16f);
			waveData.SetWaveBlockDefenseHa(UnitTypes.Angina_Pro);
			waveData.SetTimeMove(26f);
			waveData.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
			waveData.SetTimeMove(33f);
			// Two Tail blocks share time 33 on path 1 and differ only in the trailing int, 1 then
			// 2.
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f, 1);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f, 2);
			// This is the first wave to use path index 2. Its times restart at 6 and run to 32.
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3f);
			waveData.SetTimeMove(13f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
			waveData.SetTimeMove(21f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
			waveData.SetTimeMove(32f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3f);
			this.AddNewWave(waveData);
			timeAddition += 60f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			// The 666 block takes two unit types. It is placed on path 0 at time 0 and again on
			// path 1 at time 15.
			waveData.SetWaveBlockDefense666(UnitTypes.Cold_Pro, UnitTypes.Pneumococcus);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(15f);
			waveData.SetWaveBlockDefense666(UnitTypes.Cold_Pro, UnitTypes.Pneumococcus);
			this.AddNewWave(waveData);
			timeAddition += 35f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 6f);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(10f);
			// Quad2 with a single float of 1 is the first DunaWorm block in this level.
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(24f);
			waveData.SetWaveBlockDefenseSpider(UnitTypes.Flu);
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(17f);
			waveData.SetWaveBlockDefenseSpider(UnitTypes.Cold_Pro);
			this.AddNewWave(waveData);
			timeAddition += 50f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			// TriangleR appears three times in this wave with DunaWorm, once on each path.
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.DunaWorm);
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Flu);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(17f);
			waveData.SetWaveBlockDefense1(UnitTypes.Cold_Pro);
			waveData.SetTimeMove(25f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.DunaWorm);
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTriangleRPlus(UnitTypes.Cold_Pro);
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.DunaWorm);
			this.AddNewWave(waveData);
			timeAddition += 50f;
			waveData = new WaveData(0, delta + timeAddition, true);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			// Quad is called here with a second float, 4, where earlier Quad calls pass only one.
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Cold_Pro, 3f, 4f);
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseKoso(UnitTypes.Cold_Pro);
			waveData.SetTimeMove(30f);
			waveData.SetWaveBlockDefenseKoso(UnitTypes.Flu);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(35f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(40f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Nicotine, 3f);
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseKoso(UnitTypes.Flu);
			waveData.SetTimeMove(30f);
			waveData.SetWaveBlockDefenseKoso(UnitTypes.Flu);
			this.AddNewWave(waveData);
			timeAddition += 50f;
			waveData = new WaveData(0, delta + timeAddition, true);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2f);
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2f);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(15f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine);
			waveData.SetTimeMove(24f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine);
			waveData.SetTimeMove(28f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Nicotine);
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(5f);
			// Koso takes two unit types here, both Flu. Elsewhere in the wave it is called with a
			// single type.
			waveData.SetWaveBlockDefenseKoso(UnitTypes.Flu, UnitTypes.Flu);
			waveData.SetTimeMove(10f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(15f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			this.AddNewWave(waveData);
			timeAddition += 45f;
			waveData = new WaveData(0, delta + timeAddition, true);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(0f);
			// This wave never selects path 0; it starts on path 1. Its Tail calls use the
			// four-argument form with 0 and 1 after the float.
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 3f, 0, 1f);
			waveData.SetTimeMove(8f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Flu);
			waveData.SetTimeMove(11f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Flu);
			waveData.SetTimeMove(14f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Flu);
			waveData.SetTimeMove(21f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
			waveData.SetPathIndex(2);
			waveData.SetTimeMove(1f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2f, 0, 1f);
			waveData.SetTimeMove(17f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Flu);
			waveData.SetTimeMove(21f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
			this.AddNewWave(waveData);
			// This last gap brings timeAddition to 615, but no wave is built after it, so its
			// value does not change any start time above.
			timeAddition += 45f;
		}
	}
}
