/*
 * Sets up the Brain level. SetupLevel sets building caps, player values, the wave price, a
 * Nicotine timer, diamonds, score thresholds and the restriction list. SetupWaves runs a loop over
 * wave indices from 1 to 179 and keeps a running time. On each index that matches a branch, it
 * builds one WaveData on path 0 that starts at step + time, fills it with one or more defense
 * blocks and registers it with AddNewWave. It then advances time by that branch's gap. Only
 * indices 1 to 160 match a branch, so 161 to 179 add nothing.
 */
using UnityEngine;
using System;
using Global;
using NewUnits;

namespace Waves
{
	public class LevelConfig_15_Brain_Medium : WaveConfig
	{
		public LevelConfig_15_Brain_Medium ()
		{

		}

		protected override void SetupLevel ()
		{
			#region Level settings

			this.SetLevelNameLocalized ("Level_15_Brain");
			
			this.SetHeroPanelOritentation (global::UI.Heroes.HeroPanel.Orientation.Top);

			// All five building caps are assigned through the class names rather than through this
			// object, and each level config shown assigns all five.
			Buildings.OxygenBuilding.maxLevel = 10;
			Buildings.BloodElevator.maxLevel = 10;
			Buildings.ShootingBuilding.maxLevel = 10;
			Buildings.VitamineBuilding.maxLevel = 10;
			Buildings.ArtilleryBuilding.maxLevel = 10;

			// The running loop in SetupWaves uses 20 as its base count.
			this.player.Set (20, 5000);
			this.priceForNextWave = 20;

			// This value is written into the Config.Units settings rather than onto this config
			// object.
			Config.Units.Nicotine.hiddenTime = 38;

			recommendedPillForLevel = 70;

			SetDiamonds (500, 500);

			SetScore (new int[]{ 5, 3, 1 });

			// Each restriction pairs a restriction type with a localization key; the speed entry
			// also passes a SpeedOfGame value.
			AddRestriction (new UI.AboutLevel.GameRestriction (UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Infinity"));
			AddRestriction (new UI.AboutLevel.GameRestriction (UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_20"));
			AddRestriction (new UI.AboutLevel.GameRestriction (UI.AboutLevel.GameRestriction.Type.SpeedOfGame, "AL_Restriction_Speed_2x", UI.AboutLevel.GameRestriction.SpeedOfGame.Speed_2x));

			// Level settings
			#endregion


		}

		protected override void SetupWaves ()
		{
			// Every wave starts at step + time, so step shifts the whole schedule by 10 seconds
			// and time holds the sum of all earlier gaps.
			float step = 10f;
			float time = 0f;
			int startNumber = 5;
			int numberPositive = 10;
			WaveData wd;

			// Within each block of indices, both the unit count and the gap to the next wave grow
			// by one per index. Bosses and index 64, 104 and 159 add extra pauses.
			for (int i = 1; i < 180; i++) {
				// For example, i=1 starts at 10 + 0 = 10 with 5 + 1 = 6 units, then time becomes
				// 9. i=2 starts at 19 with 7 units, then time becomes 19.
				if (i < 10) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					wd.SetWaveBlockDefenseTail (UnitTypes.Cold_Pro, (float)(startNumber + i));
					this.AddNewWave (wd);
					time += 8f + i;
				} else if (i >= 10 && i < 20) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					// Subtracting numberPositive restarts the count: i=10 gives 5 + 10 - 10 = 5
					// units and adds 8 to time, and i=19 gives 14 units and adds 17.
					wd.SetWaveBlockDefenseTail (UnitTypes.Angina_Pro, (float)(startNumber + i - 1 * numberPositive));
					this.AddNewWave (wd);
					time += 8f + i - numberPositive * 1;
				} else if (i >= 20 && i < 30) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					// The extra 1 shifts this block up by one: i=20 gives 6 units and i=29 gives
					// 15.
					wd.SetWaveBlockDefenseTail (UnitTypes.Flu, (float)(startNumber + 1 + i - 2 * numberPositive));
					this.AddNewWave (wd);
					time += 8f + i - numberPositive * 2;
				} else if (i >= 30 && i < 35) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					// i=30 gives 1 + 3 + 30 - 30 = 4 units and i=34 gives 8. The gap grows from 6
					// to 10.
					wd.SetWaveBlockDefenseTail (UnitTypes.DunaWorm, (float)(1 + 3 + i - 3 * numberPositive));
					this.AddNewWave (wd);
					time += 6f + i - 30;
				} else if (i >= 35 && i < 40) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					// 3.5f * numberPositive is 35, so i=35 gives 2 units and i=39 gives 6. The
					// 3.5f makes the expression a float before the cast.
					wd.SetWaveBlockDefenseTail (UnitTypes.Nicotine_Pro, (float)(2 + i - 3.5f * numberPositive));
					this.AddNewWave (wd);
					time += 4f + i - 35;
				} else if (i >= 40 && i < 45) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					wd.SetWaveBlockDefenseTail (UnitTypes.Rabies_Mini, (float)(2 + i - 4 * numberPositive));
					this.AddNewWave (wd);
					time += 4f + i - 40;
				} else if (i >= 45 && i < 50) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					wd.SetWaveBlockDefenseTail (UnitTypes.Alcohol, (float)(2 + i - 4.5f * numberPositive));
					this.AddNewWave (wd);
					time += 5f + i - 45;
				} else if (i >= 50 && i < 60) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					wd.SetWaveBlockDefenseTail (UnitTypes.Tuberculosis, (float)(2 + i - 5f * numberPositive));
					this.AddNewWave (wd);
					time += 5f + i - 50;
				} else if (i >= 60 && i < 65) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					wd.SetWaveBlockDefenseTail (UnitTypes.Volt, (float)(2 + i - 60));
					this.AddNewWave (wd);
					time += 8f + i - 60;
					// After the last Volt wave, 20 more seconds are added before the H1N1 block
					// starts.
					if (i == 64) {
						time += 20;
					}
				} else if (i >= 65 && i < 70) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					wd.SetWaveBlockDefenseTail (UnitTypes.H1N1, (float)(2 + i - 65));
					this.AddNewWave (wd);
					time += 8f + i - 65;
				} else if (i >= 70 && i < 75) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					// This call passes two extra arguments, 0 and 2, that the earlier tail calls
					// leave out. i=70 gives 5 units.
					wd.SetWaveBlockDefenseTail (UnitTypes.Rocky, (float)(startNumber + i - 70), 0, 2);
					this.AddNewWave (wd);
					time += 8f + i - 70;
				} else if (i == 75) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					// The boss wave sets a move time of 20 before its block, and the 110 added
					// afterwards leaves a long gap before index 76.
					wd.SetTimeMove (20f);
					wd.SetWaveBlockDefenseTail (UnitTypes.RockyBoss, 10f, 0, 4);
					this.AddNewWave (wd);
					time += 110;
				} else if (i >= 76 && i < 80) {
					wd = new WaveData (0, step + time, false);

					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					// Three triangle blocks are added to one wave, each after its own SetTimeMove
					// value of 0, 4 and 8. numberPositive * 7.6f is 76, so the gap runs from 12 at
					// i=76 to 15 at i=79.
					wd.SetWaveBlockDefenseTriangleR (UnitTypes.Volt);
					wd.SetTimeMove (4f);
					wd.SetWaveBlockDefenseTriangleR (UnitTypes.Flu);
					wd.SetTimeMove (8f);
					wd.SetWaveBlockDefenseTriangleR (UnitTypes.DunaWorm);
					this.AddNewWave (wd);
					time += 12f + i - numberPositive * 7.6f;
				} else if (i >= 80 && i < 85) {
					wd = new WaveData (0, step + time, false);

					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					wd.SetWaveBlockDefensePlus (UnitTypes.Volt);
					wd.SetTimeMove (5f);
					wd.SetWaveBlockDefensePlus (UnitTypes.Flu);
					wd.SetTimeMove (10f);
					wd.SetWaveBlockDefensePlus (UnitTypes.DunaWorm);
					this.AddNewWave (wd);
					// numberPositive * 8f is 80, so the gap is 17 at i=80 and 21 at i=84.
					time += 17f + i - numberPositive * 8f;

				} else if (i >= 85 && i < 90) {
					wd = new WaveData (0, step + time, false);

					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					wd.SetWaveBlockDefenseQuad2 (UnitTypes.Rocky, 1f);
					wd.SetTimeMove (3f);
					wd.SetWaveBlockDefenseKoso (UnitTypes.H1N1);
					wd.SetTimeMove (9f);
					wd.SetWaveBlockDefenseTail (UnitTypes.DunaWorm_Pro, 1f);
					this.AddNewWave (wd);
					// numberPositive * 8.5f is 85, giving gaps of 14 through 18.
					time += 14f + i - numberPositive * 8.5f;

				} else if (i >= 90 && i < 95) {
					wd = new WaveData (0, step + time, false);

					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					wd.SetWaveBlockDefenseSpider (UnitTypes.Alcohol);
					wd.SetTimeMove (6f);
					wd.SetWaveBlockDefenseKoso (UnitTypes.H1N1);
					wd.SetTimeMove (12f);
					wd.SetWaveBlockDefenseTriangleRPlus (UnitTypes.DunaWorm);
					this.AddNewWave (wd);
					// numberPositive * 9f is 90, so the gap starts at 18 for i=90.
					time += 18f + i - numberPositive * 9f;

				} else if (i >= 95 && i < 100) {
					wd = new WaveData (0, step + time, false);

					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					wd.SetWaveBlockDefenseSpider (UnitTypes.Alcohol, UnitTypes.Pneumococcus);
					wd.SetTimeMove (6f);
					wd.SetWaveBlockDefenseSpider (UnitTypes.DunaWorm, UnitTypes.Pneumococcus);
					wd.SetTimeMove (12f);
					wd.SetWaveBlockDefenseSpider (UnitTypes.Flu, UnitTypes.Pneumococcus);
					this.AddNewWave (wd);
					// numberPositive * 9.5f is 95, so the gap is again 18 at i=95 and 22 at i=99.
					time += 18f + i - numberPositive * 9.5f;
				} else if (i >= 100 && i < 105) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					// Unit counts run from 1 at i=100 to 5 at i=104, and 30 extra seconds follow
					// the last of them.
					wd.SetWaveBlockDefenseTail (UnitTypes.DunaWorm_Pro, (float)(1 + i - 100));
					this.AddNewWave (wd);
					time += 6f + i - 100;
					if (i == 104) {
						time += 30;
					}
				} else if (i >= 105 && i < 110) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					wd.SetWaveBlockDefenseTail (UnitTypes.Cholesterol, (float)(1 + i - 105));
					this.AddNewWave (wd);
					time += 6f + i - 105;
				} else if (i >= 110 && i < 120) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					// Counts run from 5 at i=110 to 14 at i=119, with gaps from 7 to 16.
					wd.SetWaveBlockDefenseTail (UnitTypes.Nicotine_Pro, (float)(5 + i - 110));
					this.AddNewWave (wd);
					time += 7f + i - 110;
				} else if (i >= 120 && i < 130) {

					// Each wave here stacks six blocks with move times from 0 to 31, and the gap
					// to the next wave runs from 35 to 44.
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					wd.SetWaveBlockDefenseTail (UnitTypes.Rocky, 3f);
					wd.SetTimeMove (5f);
					wd.SetWaveBlockDefenseSpiderPneu (UnitTypes.Alcohol, UnitTypes.Pneumococcus);
					wd.SetTimeMove (11f);
					wd.SetWaveBlockDefenseSpiderPneu (UnitTypes.DunaWorm, UnitTypes.Pneumococcus);
					wd.SetTimeMove (17f);
					wd.SetWaveBlockDefenseSpiderPneu (UnitTypes.Flu, UnitTypes.Pneumococcus);
					wd.SetTimeMove (25f);
					wd.SetWaveBlockDefensePlus (UnitTypes.Cold_Pro);
					wd.SetTimeMove (31f);
					wd.SetWaveBlockDefenseCikCak (UnitTypes.DunaWorm_Pro, 2f);
					this.AddNewWave (wd);
					time += 35f + i - 120;
				} else if (i >= 130 && i < 140) {
					wd = new WaveData (0, step + time, false);

					wd.SetPathIndex (0);
					wd.SetTimeMove (2f);
					wd.SetWaveBlockDefenseTail (UnitTypes.Angina_Pro, 10f);
					wd.SetTimeMove (2f);
					wd.SetWaveBlockDefenseQuad2 (UnitTypes.Rabies_Mini, 14f);
					wd.SetTimeMove (14f);
					wd.SetWaveBlockDefenseQuad2 (UnitTypes.Rocky, 2f);
					wd.SetTimeMove (20f);
					wd.SetWaveBlockDefenseCikCak (UnitTypes.DunaWorm_Pro, 3f);
					this.AddNewWave (wd);
					// The gap runs from 28 at i=130 to 37 at i=139.
					time += 28f + i - 130;
				} else if (i >= 140 && i < 150) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					wd.SetWaveBlockDefenseCikCak (UnitTypes.Volt, 6f);
					wd.SetTimeMove (9f);
					wd.SetWaveBlockDefenseCikCak (UnitTypes.Rocky, 6f);
					wd.SetTimeMove (17f);
					wd.SetWaveBlockDefenseCikCak (UnitTypes.DunaWorm_Pro, 5f);
					this.AddNewWave (wd);
					// The gap runs from 24 at i=140 to 33 at i=149.
					time += 24f + i - 140;
				} else if (i == 150) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (20f);
					// Two boss tails share one wave, at move times 20 and 50, and 90 seconds
					// follow.
					wd.SetWaveBlockDefenseTail (UnitTypes.RockyBoss, 4f, 0, 6);
					wd.SetTimeMove (50f);
					wd.SetWaveBlockDefenseTail (UnitTypes.CancerBoss, 2f, 0, 6);
					this.AddNewWave (wd);
					time += 90;
				} else if (i >= 151 && i < 160) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					wd.SetWaveBlockDefenseCikCak (UnitTypes.DunaWorm_Pro, 6f);
					wd.SetTimeMove (9f);
					wd.SetWaveBlockDefenseQuad2 (UnitTypes.Volt, 7f);
					wd.SetTimeMove (17f);
					wd.SetWaveBlockDefenseQuad2 (UnitTypes.Rocky, 7f);
					this.AddNewWave (wd);
					// The gap runs from 24 at i=151 to 32 at i=159, and i=159 adds 50 more before
					// the final wave.
					time += 24f + i - 151;
					if (i == 159) {
						time += 50;
					}
				} else if (i == 160) {
					wd = new WaveData (0, step + time, false);
					wd.SetPathIndex (0);
					wd.SetTimeMove (0f);
					// The final wave, i=160, holds three spider blocks and two single CancerBoss
					// tails at move times 0, 6, 12, 18 and 24.
					wd.SetWaveBlockDefenseSpider (UnitTypes.DunaWorm_Pro, UnitTypes.CancerBoss);
					wd.SetTimeMove (6f);
					wd.SetWaveBlockDefenseSpider (UnitTypes.DunaWorm_Pro, UnitTypes.CancerBoss);
					wd.SetTimeMove (12f);
					wd.SetWaveBlockDefenseSpider (UnitTypes.DunaWorm_Pro, UnitTypes.CancerBoss);
					wd.SetTimeMove (18f);
					wd.SetWaveBlockDefenseTail (UnitTypes.CancerBoss, 1f);
					wd.SetTimeMove (24f);
					wd.SetWaveBlockDefenseTail (UnitTypes.CancerBoss, 1f);
					this.AddNewWave (wd);
					time += 50f;
				}
			}
		}
	}
}
