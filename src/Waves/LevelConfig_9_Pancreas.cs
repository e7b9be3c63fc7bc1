/*
 * Defines level 9 as a WaveConfig with two overrides. SetupLevel sets the localized name, the hero
 * panel placement, player values, building level caps, the recommended pill, diamonds and one
 * wave-type restriction. SetupWaves builds 33 waves. Each wave is a new WaveData whose time value
 * is nextTime plus a running currTime, so the schedule is cumulative and changing one increment
 * shifts every later wave. Inside a wave, SetTimeMove calls alternate with SetWaveBlockDefense*
 * calls, and AddNewWave registers the finished object before newData is replaced for the next
 * wave.
 */
using UnityEngine;
using NewUnits;
using Waves;

// Поджелудочная железа
namespace Waves {
	/// <summary>
	/// Holds only configuration: the parameterless constructor does nothing, and all setup happens
	/// in the two overrides below.
	/// </summary>
	public class LevelConfig_9_Pancreas : WaveConfig {
		/// <summary>
		/// Tuning constant for the healing turnstile. A public const is copied into any code that
		/// reads it at compile time, so that code must be rebuilt after the value changes.
		/// </summary>
		public static class HealingTurnstile {
			public const float healingPower = 0.6f; // Скорость лечения
		}

		/// <summary>
		/// The compile-time copying described for healingPower applies to both constants here as
		/// well.
		/// </summary>
		public static class SpeedingTurnstile {
			public const float speedingPower = 4f; // Во сколько раз увеличить скорость
			public const float speedingTime = 10f;
		}

		public LevelConfig_9_Pancreas() {
		}

		protected override void SetupLevel() {
			// The argument is a localization key, so the name shown comes from localized text
			// rather than from this string.
			SetLevelNameLocalized("Level_9_Pancreas");
			SetHeroPanelOritentation(UI.Heroes.HeroPanel.Orientation.Top);

			// Receives 20 and 900; the testing config passes 20 and 999, so only the second value
			// differs between the two levels.
			player.Set(20, 900);
			priceForNextWave = 55;

			// The oxygen building may reach level 5, two levels above the cap of 3 shared by the
			// other four building types set here.
			Buildings.OxygenBuilding.maxLevel = 5;
			Buildings.BloodElevator.maxLevel = 3;
			Buildings.ShootingBuilding.maxLevel = 3;
			Buildings.VitamineBuilding.maxLevel = 3;
			Buildings.ArtilleryBuilding.maxLevel = 3;

			recommendedPillForLevel = 34;

			SetDiamonds(250, 260);

			// Only one restriction is added; its text comes from the localization key, and the
			// third argument is passed as null.
			AddRestriction(new UI.AboutLevel.GameRestriction(
				UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Easy", null));
		}

		/// <summary>
		/// nextTime stays 16 while currTime grows before each wave from the second on, so wave 1
		/// gets 16, wave 2 gets 16 + 25 = 41, and wave 33 gets 16 + 1326 = 1342.
		/// </summary>
		protected override void SetupWaves() {
			float nextTime = 16;
			float currTime = 0;

			// For wave 1 currTime is still 0, so the second argument is just nextTime, 16.
			WaveData newData = new WaveData(0, nextTime + currTime);
			// Wave 1 calls only SetPathIndexRand(0, 1). Waves 2 to 24 follow that call with
			// SetPathIndex(0), and waves 25 to 33 again leave it out.
			newData.SetPathIndexRand(0, 1);
			// Wave 1
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 5);
			// Every block in this method is preceded by a SetTimeMove call, and the values rise
			// within a wave (0, then 10 here). Keep each pair together so the same value still
			// precedes the same block.
			newData.SetTimeMove(10);
			newData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 5);
			AddNewWave(newData);

			// Wave 2
			currTime += 25;
			// currTime is now 25, so this wave's value is 41. The same order, first the increment
			// and then the constructor, repeats for every later wave.
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTriangleR(UnitTypes.Angina_Pro);
			newData.SetTimeMove(5);
			newData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
			newData.SetTimeMove(9);
			newData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 4);
			AddNewWave(newData);

			// Wave 3
			currTime += 25;
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			// SetWaveBlockDefenseQuad, without the 2, is used only in wave 3, three times with the
			// same arguments 2 and 1.
			newData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 2, 1);
			newData.SetTimeMove(8);
			newData.SetWaveBlockDefenseQuad(UnitTypes.Angina_Pro, 2, 1);
			newData.SetTimeMove(16);
			newData.SetWaveBlockDefenseQuad(UnitTypes.Cold_Pro, 2, 1);
			AddNewWave(newData);

			// Wave 4
			currTime += 30;
			// Increments rise from 25 to 30 here, so wave 4 gets 16 + 80 = 96.
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTriangleR(UnitTypes.Angina_Pro);
			newData.SetTimeMove(5);
			newData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
			newData.SetTimeMove(9);
			newData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
			newData.SetTimeMove(14);
			newData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 2);
			AddNewWave(newData);
			
			// Wave 5
			currTime += 30;
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			// CikCak first appears in wave 5, together with the first DunaWorm and Flu blocks;
			// waves 1 to 4 use only Angina_Pro and Cold_Pro.
			newData.SetWaveBlockDefenseCikCak(UnitTypes.Angina_Pro, 6);
			newData.SetTimeMove(5);
			newData.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 6);
			newData.SetTimeMove(13);
			newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
			newData.SetTimeMove(16);
			newData.SetWaveBlockDefenseTail(UnitTypes.Flu, 2);
			AddNewWave(newData);

			// Wave 6
			currTime += 30;
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseCikCak(UnitTypes.Angina_Pro, 9);
			newData.SetTimeMove(16);
			newData.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 6);
			AddNewWave(newData);

			// Wave 7 - Final
			currTime += 50;
			// The extra positional true sets waves 7 and 13 apart from the two-argument form.
			// After the +50 step, wave 7 sits at 16 + 190 = 206.
			newData = new WaveData(0, nextTime + currTime, true);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2);
			newData.SetTimeMove(6);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
			newData.SetTimeMove(8);
			newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2);
			AddNewWave(newData);
			
			// Wave 8
			currTime += 30;
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2);
			newData.SetTimeMove(6);
			// SetWaveBlockDefenseLine takes two unit types. Waves 8, 13, 26, 29, 30 and 32 pass
			// various pairs, and wave 30 passes the same two types in both orders.
			newData.SetWaveBlockDefenseLine(UnitTypes.Flu, UnitTypes.Pneumococcus);
			newData.SetTimeMove(12);
			newData.SetWaveBlockDefenseLine(UnitTypes.Flu, UnitTypes.Pneumococcus);
			newData.SetTimeMove(20);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
			AddNewWave(newData);
			
			// Wave 9
			currTime += 40;
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			// Rocky first appears in wave 9. From wave 11 on, most waves open with a Rocky block.
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
			newData.SetTimeMove(10);
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
			AddNewWave(newData);
			
			// Wave 10
			currTime += 30;
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2);
			newData.SetTimeMove(10);
			// This Tail call has two extra arguments, 0 and 1. Wave 27 passes 0 and 2 with Volt,
			// and the other Tail calls use either the two-argument form or the named delay.
			newData.SetWaveBlockDefenseTail(UnitTypes.Flu, 2, 0, 1);
			newData.SetTimeMove(20);
			newData.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 6);
			AddNewWave(newData);
			
			// Wave 11
			currTime += 40;
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
			newData.SetTimeMove(3);
			newData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 4);
			newData.SetTimeMove(12);
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
			newData.SetTimeMove(18);
			newData.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
			AddNewWave(newData);
			
			// Wave 12
			currTime += 40;
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
			newData.SetTimeMove(3);
			newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
			newData.SetTimeMove(6);
			newData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
			newData.SetTimeMove(10);
			newData.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
			newData.SetTimeMove(14);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
			AddNewWave(newData);
			
			// Wave 13 - Final
			currTime += 40;
			// Second wave with the positional true; its value is 16 + 410 = 426.
			newData = new WaveData(0, nextTime + currTime, true);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
			newData.SetTimeMove(3);
			newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2);
			newData.SetTimeMove(6);
			newData.SetWaveBlockDefenseLine(UnitTypes.Flu, UnitTypes.Pneumococcus);
			newData.SetTimeMove(11);
			newData.SetWaveBlockDefenseLine(UnitTypes.DunaWorm, UnitTypes.Pneumococcus);
			AddNewWave(newData);
			
			// Wave 14
			currTime += 40;
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
			newData.SetTimeMove(8);
			// Quad2 takes a type and a number. Here the number is 2 for both Angina_Pro and
			// Cold_Pro, while most Quad2 calls in this level pass 1.
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Angina_Pro, 2);
			newData.SetTimeMove(12);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Cold_Pro, 2);
			AddNewWave(newData);
			
			// Wave 15
			currTime += 45;
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
			newData.SetTimeMove(5);
			// Wave 15 repeats the same Flu Quad2 block at 5, 10, 15 and 20, then closes with a Flu
			// tail at 23.
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
			newData.SetTimeMove(10);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
			newData.SetTimeMove(15);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
			newData.SetTimeMove(20);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
			newData.SetTimeMove(23);
			newData.SetWaveBlockDefenseTail(UnitTypes.Flu, 2);
			AddNewWave(newData);
			
			// Wave 16
			currTime += 45;
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3);
			newData.SetTimeMove(4);
			newData.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
			newData.SetTimeMove(8);
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 2);
			newData.SetTimeMove(12);
			// Volt first appears here in wave 16, and wave 17 is made of Volt blocks only.
			newData.SetWaveBlockDefenseTail(UnitTypes.Volt, 1);
			newData.SetTimeMove(14);
			newData.SetWaveBlockDefenseTeR(UnitTypes.Cold_Pro);
			newData.SetTimeMove(16);
			newData.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 6);
			AddNewWave(newData);
			
			// Wave 17
			currTime += 45;
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.Volt, 3);
			newData.SetTimeMove(5);
			newData.SetWaveBlockDefenseTail(UnitTypes.Volt, 3);
			AddNewWave(newData);
			
			// Wave 18
			currTime += 30;
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Rocky, 1);
			newData.SetTimeMove(6);
			newData.SetWaveBlockDefenseTail(UnitTypes.Volt, 3);
			newData.SetTimeMove(10);
			newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 3);
			newData.SetTimeMove(14);
			newData.SetWaveBlockDefenseTail(UnitTypes.Volt, 3);
			AddNewWave(newData);
			
			// Wave 19
			currTime += 40;
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Rocky, 1);
			newData.SetTimeMove(6);
			newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 4);
			newData.SetTimeMove(12);
			newData.SetWaveBlockDefenseTail(UnitTypes.Volt, 3);
			newData.SetTimeMove(14);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Volt, 1);
			newData.SetTimeMove(16);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Volt, 2);
			AddNewWave(newData);
			
			// Wave 20
			currTime += 45;
			newData = new WaveData(0, nextTime + currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Rocky, 1);
			newData.SetTimeMove(6);
			newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 3);
			newData.SetTimeMove(10);
			newData.SetWaveBlockDefenseTail(UnitTypes.Volt, 3);
			newData.SetTimeMove(12);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Volt, 1);
			newData.SetTimeMove(14);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Volt, 1);
			newData.SetTimeMove(17);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
			newData.SetTimeMove(20);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
			AddNewWave(newData);

			// Wave 21
			currTime += 40;
			newData = new WaveData(0, nextTime+currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Rocky, 1);
			newData.SetTimeMove(6);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.DunaWorm, 1);
			newData.SetTimeMove(8);
			// Alcohol first appears in wave 21. A Rabies_Mini CikCak at 30 closes this wave; waves
			// 28, 29 and 32 also end with Rabies_Mini CikCak blocks.
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Alcohol, 1);
			newData.SetTimeMove(10);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
			newData.SetTimeMove(12);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
			newData.SetTimeMove(18);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Alcohol, 1);
			newData.SetTimeMove(30);
			newData.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 6);
			AddNewWave(newData);

			// Wave 22
			currTime += 48;
			newData = new WaveData(0, nextTime+currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Rocky, 1);
			newData.SetTimeMove(6);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
			newData.SetTimeMove(8);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
			// SetTimeMove(8) is called twice in a row, once before each block, so the Flu Quad2
			// block and the Alcohol tail are both preceded by 8.
			newData.SetTimeMove(8);
			newData.SetWaveBlockDefenseTail(UnitTypes.Alcohol, 3);
			newData.SetTimeMove(12);
			newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 3);
			AddNewWave(newData);
			
			// Wave 23
			currTime += 45;
			newData = new WaveData(0, nextTime+currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
			newData.SetTimeMove(3);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Volt, 2);
			newData.SetTimeMove(10);
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
			newData.SetTimeMove(13);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Volt, 1);
			newData.SetTimeMove(22);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Volt, 1);
			AddNewWave(newData);
			
			// Wave 24
			currTime += 45;
			newData = new WaveData(0, nextTime+currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetPathIndex(0);
			newData.SetTimeMove(0);
			// Cholesterol first appears in wave 24 as the second type of a Spider block. The
			// Spider form is used only in waves 24 and 25.
			newData.SetWaveBlockDefenseSpider(UnitTypes.Cold_Pro, UnitTypes.Cholesterol);
			newData.SetTimeMove(12);
			newData.SetWaveBlockDefenseSpider(UnitTypes.DunaWorm, UnitTypes.Cholesterol);
			AddNewWave(newData);

			// Wave 25
			currTime += 38;
			newData = new WaveData(0, nextTime+currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Rocky, 1);
			newData.SetTimeMove(4);
			newData.SetWaveBlockDefenseSpider(UnitTypes.Flu, UnitTypes.Cholesterol);
			newData.SetTimeMove(16);
			newData.SetWaveBlockDefenseSpider(UnitTypes.DunaWorm, UnitTypes.Cholesterol);
			AddNewWave(newData);
			
			// Wave 26
			currTime += 35;
			// isLastCaveman is passed by name and set true in waves 26, 29 and 32. The other waves
			// use the two-argument constructor, except 7 and 13, which pass a positional true.
			newData = new WaveData(0, nextTime+currTime, isLastCaveman: true);
			newData.SetPathIndexRand(0, 1);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
			newData.SetTimeMove(4);
			newData.SetWaveBlockDefenseTail(UnitTypes.Alcohol, 4);
			newData.SetTimeMove(10);
			newData.SetWaveBlockDefenseLine(UnitTypes.Alcohol, UnitTypes.Pneumococcus);
			newData.SetTimeMove(14);
			newData.SetWaveBlockDefenseLine(UnitTypes.Alcohol, UnitTypes.Cholesterol);
			AddNewWave(newData);
			
			// Wave 27
			currTime += 40;
			newData = new WaveData(0, nextTime+currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
			newData.SetTimeMove(6);
			newData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
			newData.SetTimeMove(10);
			// Wave 27 spreads three identical Volt tails over 10, 21 and 32, with single Alcohol
			// tails at 16 and 28 between them.
			newData.SetWaveBlockDefenseTail(UnitTypes.Volt, 2, 0, 2);
			newData.SetTimeMove(16);
			newData.SetWaveBlockDefenseTail(UnitTypes.Alcohol, 1);
			newData.SetTimeMove(21);
			newData.SetWaveBlockDefenseTail(UnitTypes.Volt, 2, 0, 2);
			newData.SetTimeMove(28);
			newData.SetWaveBlockDefenseTail(UnitTypes.Alcohol, 1);
			newData.SetTimeMove(32);
			newData.SetWaveBlockDefenseTail(UnitTypes.Volt, 2, 0, 2);
			AddNewWave(newData);
			
			// Wave 28
			currTime += 40;
			newData = new WaveData(0, nextTime+currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
			newData.SetTimeMove(4);
			newData.SetWaveBlockDefenseTriangleR(UnitTypes.Flu);
			newData.SetTimeMove(8);
			newData.SetWaveBlockDefenseTriangleR(UnitTypes.Flu);
			newData.SetTimeMove(12);
			newData.SetWaveBlockDefenseTail(UnitTypes.Alcohol, 2);
			newData.SetTimeMove(16);
			newData.SetWaveBlockDefenseTail(UnitTypes.Alcohol, 1);
			newData.SetTimeMove(20);
			newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
			newData.SetTimeMove(30);
			newData.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 6);
			AddNewWave(newData);
			
			// Wave 29
			currTime += 65;
			// +65 is the second largest step in the schedule, after the +75 before wave 33, and it
			// puts wave 29 at 16 + 1096 = 1112.
			newData = new WaveData(0, nextTime+currTime, isLastCaveman: true);
			newData.SetPathIndexRand(0, 1);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseQuad2(UnitTypes.Rocky, 1);
			newData.SetTimeMove(4);
			newData.SetWaveBlockDefenseLine(UnitTypes.Alcohol, UnitTypes.Cholesterol);
			newData.SetTimeMove(10);
			newData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
			newData.SetTimeMove(15);
			newData.SetWaveBlockDefenseLine(UnitTypes.Alcohol, UnitTypes.Pneumococcus);
			newData.SetTimeMove(20);
			newData.SetWaveBlockDefenseTail(UnitTypes.Alcohol, 1);
			newData.SetTimeMove(25);
			newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
			newData.SetTimeMove(35);
			newData.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 3);
			AddNewWave(newData);
			
			// Wave 30
			currTime += 55;
			newData = new WaveData(0, nextTime+currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetTimeMove(0);
			// Wave 30 uses only Pneumococcus and Cholesterol, in two Line blocks 15 apart with the
			// type order swapped.
			newData.SetWaveBlockDefenseLine(UnitTypes.Cholesterol, UnitTypes.Pneumococcus);
			newData.SetTimeMove(15);
			newData.SetWaveBlockDefenseLine(UnitTypes.Pneumococcus, UnitTypes.Cholesterol);
			AddNewWave(newData);
			
			// Wave 31
			currTime += 45;
			newData = new WaveData(0, nextTime+currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetTimeMove(0);
			// The three tails use the named delay of 5, only 1 apart (0, 1, 2), and alternate
			// Pneumococcus and Cholesterol. Wave 33 repeats this pattern with delay 6, a count of
			// 3 and an added Rocky tail at 3.
			newData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 4, delay: 5);
			newData.SetTimeMove(1);
			newData.SetWaveBlockDefenseTail(UnitTypes.Cholesterol, 4, delay: 5);
			newData.SetTimeMove(2);
			newData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 4, delay: 5);
			AddNewWave(newData);
			
			// Wave 32
			currTime += 55;
			newData = new WaveData(0, nextTime+currTime, isLastCaveman: true);
			newData.SetPathIndexRand(0, 1);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
			newData.SetTimeMove(4);
			newData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 1);
			newData.SetTimeMove(6);
			newData.SetWaveBlockDefenseLine(UnitTypes.Alcohol, UnitTypes.Cholesterol);
			newData.SetTimeMove(14);
			newData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
			newData.SetTimeMove(20);
			newData.SetWaveBlockDefenseLine(UnitTypes.Alcohol, UnitTypes.Pneumococcus);
			newData.SetTimeMove(26);
			newData.SetWaveBlockDefenseTriangleR(UnitTypes.Alcohol);
			newData.SetTimeMove(31);
			newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2);
			// 50 is the highest SetTimeMove value in the level; the step to the next wave is +75,
			// the largest increment.
			newData.SetTimeMove(50);
			newData.SetWaveBlockDefenseCikCak(UnitTypes.Rabies_Mini, 5);
			AddNewWave(newData);
			
			// Wave 33
			currTime += 75;
			// Last wave, at 16 + 1326 = 1342. No wave follows, so changes here shift no other
			// wave's value.
			newData = new WaveData(0, nextTime+currTime);
			newData.SetPathIndexRand(0, 1);
			newData.SetTimeMove(0);
			newData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 3, delay: 6);
			newData.SetTimeMove(1);
			newData.SetWaveBlockDefenseTail(UnitTypes.Cholesterol, 3, delay: 6);
			newData.SetTimeMove(2);
			newData.SetWaveBlockDefenseTail(UnitTypes.Pneumococcus, 3, delay: 6);
			newData.SetTimeMove(3);
			newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 3, delay: 6);
			AddNewWave(newData);
		}
	}
}
