/*
 * Configures the hard variant of the level named by the "Level_8_LargeIntestine" key through the
 * two WaveConfig overrides. SetupLevel places the hero panel at the top and writes static upgrade
 * caps for five building classes. It also sets the player, wave price, diamonds, score and
 * recommended pill values, and registers five restrictions. SetupWaves builds thirteen waves with
 * one reused WaveData variable and a running time total, passing each to AddNewWave in order.
 * Several later waves repeat the path 0 block list on path 1 with the same times, sometimes
 * swapping one unit type. Balancing one path there means editing both.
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
	/// Declares no fields. All values it sets are inherited from WaveConfig or are static members
	/// of other classes.
	/// </summary>
	public class LevelConfig_8_LargeIntestine_Hard : WaveConfig
	{
		/// <summary>
		/// Empty; the level is described only by the two overrides.
		/// </summary>
		public LevelConfig_8_LargeIntestine_Hard()
		{
		}

		/// <summary>
		/// Only writes values and adds restrictions. Nothing here depends on the order of the
		/// assignments, apart from restrictions being added in the listed order.
		/// </summary>
		protected override void SetupLevel()
		{
			SetLevelNameLocalized("Level_8_LargeIntestine");
			// Among the configs in this document, only this one sets the hero panel orientation;
			// the Appendix hard config makes no such call.
			SetHeroPanelOritentation(HeroPanel.Orientation.Top);
			OxygenBuilding.maxLevel = 5;
			// These static caps outlive this instance. BloodElevator is capped at 3 here against 2
			// in the Appendix hard config, and the other four caps match it.
			BloodElevator.maxLevel = 3;
			ShootingBuilding.maxLevel = 3;
			VitamineBuilding.maxLevel = 3;
			ArtilleryBuilding.maxLevel = 2;
			this.player.Set(1, 800);
			// The wave price is 55 here, below the 70 used by the Appendix hard config. Diamonds
			// are 200 and 240 against 180 and 200 there.
			this.priceForNextWave = 55;
			this.SetDiamonds(200, 240);
			this.SetScore(new int[]
			{
				1,
				1,
				1
			});
			this.recommendedPillForLevel = 30;
			// Five restrictions in total: the three the Appendix hard config also adds, plus
			// BonusSpeed with the "AL_Restriction_Bonuses_Special" key and NoBloodElevator. Each
			// takes a null third argument.
			this.AddRestriction(new GameRestriction(GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Hard", null));
			this.AddRestriction(new GameRestriction(GameRestriction.Type.BonusSpeed, "AL_Restriction_Bonuses_Special", null));
			this.AddRestriction(new GameRestriction(GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_1", null));
			this.AddRestriction(new GameRestriction(GameRestriction.Type.NoOxygenBuilding, "AL_Restriction_WaveType_NoOxygenBuilding", null));
			this.AddRestriction(new GameRestriction(GameRestriction.Type.NoBloodElevator, "AL_Restriction_WaveType_NoBloodElevator", null));
		}

		protected override void SetupWaves()
		{
			// Start values come out as 16, 36, 61, 91, 126, 166, 201, 221, 261, 326, 386, 446 and
			// 506. Changing any gap shifts every wave after it.
			float delta = 16f;
			float timeAddition = 0f;
			// The opening wave uses CikCak with a float of 4 on both paths. Path 1 starts at 8,
			// after path 0 at 0.
			WaveData waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 4f);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(8f);
			waveData.SetWaveBlockDefenseCikCak(UnitTypes.Angina_Pro, 4f);
			this.AddNewWave(waveData);
			// The gaps grow 20, 25, 30, 35, 40, then fall to 35 and 20 around the Alcohol waves.
			// They rise to 65 and stay at 60 to the end.
			timeAddition += 20f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 4f);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 1f);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(8f);
			waveData.SetWaveBlockDefenseCikCak(UnitTypes.Angina_Pro, 4f);
			waveData.SetTimeMove(14f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 1f);
			this.AddNewWave(waveData);
			timeAddition += 25f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 3f);
			waveData.SetTimeMove(15f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Cold_Pro, 3f);
			waveData.SetPathIndex(1);
			// Path 1 begins at 5 but also places its second Quad at 15, the same time path 0 uses.
			// The two paths differ only in the start of their first block.
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 3f);
			waveData.SetTimeMove(15f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Cold_Pro, 3f);
			this.AddNewWave(waveData);
			timeAddition += 30f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Angina_Pro);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 1f);
			waveData.SetTimeMove(14f);
			waveData.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Angina_Pro);
			waveData.SetTimeMove(11f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 1f);
			waveData.SetTimeMove(18f);
			waveData.SetWaveBlockDefensePlus(UnitTypes.Angina_Pro);
			this.AddNewWave(waveData);
			timeAddition += 35f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
			waveData.SetTimeMove(8f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f);
			waveData.SetTimeMove(16f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 4f);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
			waveData.SetTimeMove(13f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f);
			waveData.SetTimeMove(21f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 4f);
			this.AddNewWave(waveData);
			timeAddition += 40f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 3f);
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 3f);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 3f);
			waveData.SetTimeMove(15f);
			waveData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 3f);
			this.AddNewWave(waveData);
			timeAddition += 35f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			// Both paths get a single Alcohol Tail at time 0, so the two blocks start together.
			waveData.SetWaveBlockDefenseTail(UnitTypes.Alcohol, 1f);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Alcohol, 1f);
			this.AddNewWave(waveData);
			timeAddition += 20f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			// The four-argument Tail form, with 0 and 1 after the float, is used here with
			// AlcoholA on path 0 and AlcoholB on path 1.
			waveData.SetWaveBlockDefenseTail(UnitTypes.AlcoholA, 4f, 0, 1f);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.AlcoholB, 4f, 0, 1f);
			this.AddNewWave(waveData);
			timeAddition += 40f;
			// Only this wave and the final one pass true as the third constructor argument. The
			// other eleven pass false.
			waveData = new WaveData(0, delta + timeAddition, true);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			// Both paths run the same five-step list at times 0, 3, 15, 20 and 32. They differ
			// only in AlcoholA versus AlcoholB at time 3.
			waveData.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
			waveData.SetTimeMove(3f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.AlcoholA, 4f, 0, 1f);
			waveData.SetTimeMove(15f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f);
			waveData.SetTimeMove(32f);
			waveData.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
			waveData.SetTimeMove(3f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.AlcoholB, 4f, 0, 1f);
			waveData.SetTimeMove(15f);
			waveData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f);
			waveData.SetTimeMove(32f);
			waveData.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
			this.AddNewWave(waveData);
			timeAddition += 65f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			// Quad2 takes two floats, 4 and 1, at time 0. Later in the wave, at 33, it is called
			// with one float of 1.
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.Cold_Pro, 4f, 1f);
			waveData.SetTimeMove(12f);
			// Koso combines two unit types here: AlcoholA with Pneumococcus on path 0, and
			// AlcoholB with Pneumococcus on path 1.
			waveData.SetWaveBlockDefenseKoso(UnitTypes.AlcoholA, UnitTypes.Pneumococcus);
			waveData.SetTimeMove(16f);
			waveData.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 2f);
			waveData.SetTimeMove(26f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f);
			waveData.SetTimeMove(33f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.Cold_Pro, 1f);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.Cold_Pro, 4f, 1f);
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseKoso(UnitTypes.AlcoholB, UnitTypes.Pneumococcus);
			waveData.SetTimeMove(16f);
			waveData.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 2f);
			waveData.SetTimeMove(26f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f);
			waveData.SetTimeMove(33f);
			waveData.SetWaveBlockDefenseQuad2(UnitTypes.Cold_Pro, 1f);
			this.AddNewWave(waveData);
			timeAddition += 60f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 4f);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 4f);
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseKoso(UnitTypes.Cold_Pro, UnitTypes.Pneumococcus);
			waveData.SetTimeMove(17f);
			// The trailing int 3 is passed to Tail here, a form used with DunaWorm on both paths
			// at time 17.
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f, 3);
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 4f);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 4f);
			waveData.SetTimeMove(12f);
			waveData.SetWaveBlockDefenseKoso(UnitTypes.Cold_Pro, UnitTypes.Pneumococcus);
			waveData.SetTimeMove(17f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f, 3);
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
			this.AddNewWave(waveData);
			timeAddition += 60f;
			waveData = new WaveData(0, delta + timeAddition, false);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			// Paths 0 and 1 match through time 17. After that, path 1 uses a DunaWorm Tail float
			// of 2 instead of 1, adds an Alcohol Tail at 26, and moves the Cold_Pro Tail from 25
			// to 30.
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3f);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 5f);
			waveData.SetTimeMove(17f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 2f);
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(25f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3f);
			waveData.SetTimeMove(6f);
			waveData.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 5f);
			waveData.SetTimeMove(17f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 2f);
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2f);
			waveData.SetTimeMove(26f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Alcohol, 1f);
			waveData.SetTimeMove(30f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 3f);
			this.AddNewWave(waveData);
			timeAddition += 60f;
			// The final wave starts at 16 + 490 = 506s. The gap added after it is the last change
			// to timeAddition.
			waveData = new WaveData(0, delta + timeAddition, true);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(0f);
			// The final wave puts ten blocks on each path at times 0, 5, 9, 11, 14, 17, 20, 26, 30
			// and 32. Volt appears three times per path.
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3f);
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f);
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f);
			waveData.SetTimeMove(11f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1f);
			waveData.SetTimeMove(14f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(17f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Volt, 1f);
			waveData.SetTimeMove(20f);
			// Path 0 uses a DunaWorm and Pneumococcus Koso at 20. Path 1 uses a Pneumococcus Tail
			// at the same time, and every other block on the two paths matches.
			waveData.SetWaveBlockDefenseKoso(UnitTypes.DunaWorm, UnitTypes.Pneumococcus);
			waveData.SetTimeMove(26f);
			waveData.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 1f);
			waveData.SetTimeMove(30f);
			waveData.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
			waveData.SetTimeMove(32f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Volt, 1f);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(0f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3f);
			waveData.SetTimeMove(5f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1f);
			waveData.SetTimeMove(9f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Volt, 2f);
			waveData.SetTimeMove(11f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1f);
			waveData.SetTimeMove(14f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(17f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Volt, 1f);
			waveData.SetTimeMove(20f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1f);
			waveData.SetTimeMove(26f);
			waveData.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 1f);
			waveData.SetTimeMove(30f);
			waveData.SetWaveBlockDefensePlus(UnitTypes.Cold_Pro);
			waveData.SetTimeMove(32f);
			waveData.SetWaveBlockDefenseTail(UnitTypes.Volt, 1f);
			this.AddNewWave(waveData);
			// This gap brings the total to 550, but nothing reads it afterwards, so it leaves
			// every start time above unchanged.
			timeAddition += 60f;
		}
	}
}
