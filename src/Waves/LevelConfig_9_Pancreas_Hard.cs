/*
 * Sets up the hard variant of a level. SetupLevel sets the localized name, hero panel side, player
 * values, next-wave price, building level caps, diamonds, score and the restrictions listed for
 * the level. SetupWaves builds ten waves in a fixed order, and each is passed to AddNewWave once
 * it is filled. A wave's start time is a fixed 16-second base plus a delay that grows after every
 * wave, so inserting, removing or reordering a wave shifts the start of every later one.
 */
using UnityEngine;
using Buildings;
using NewUnits;
using UI.AboutLevel;

namespace Waves
{
	public class LevelConfig_9_Pancreas_Hard : WaveConfig
	{
		public LevelConfig_9_Pancreas_Hard()
		{}
		protected override void SetupLevel ()
		{
			SetLevelNameLocalized("Level_9_Pancreas");
			SetHeroPanelOritentation(UI.Heroes.HeroPanel.Orientation.Top);
			player.Set(1, 700);
			priceForNextWave = 60;
			// These caps are assigned through the class names, so they are static and stay on the
			// building classes after this level sets them.
			OxygenBuilding.maxLevel = 5;
			BloodElevator.maxLevel = 3;
			ShootingBuilding.maxLevel = 3;
			VitamineBuilding.maxLevel = 3;
			ArtilleryBuilding.maxLevel = 3;
			recommendedPillForLevel = 34;
			
			SetDiamonds(250, 260);
			
			SetScore(new int[3]{1,1,1});
			
			// Each restriction pairs a type with a localization key. The speed restriction also
			// passes a speed value as a third argument.
			AddRestriction(new GameRestriction(GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Hard"));
			AddRestriction(new GameRestriction(GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_1"));
			AddRestriction(new GameRestriction(GameRestriction.Type.NoBloodElevator, "AL_Restriction_WaveType_NoBloodElevator"));
			AddRestriction(new GameRestriction(GameRestriction.Type.SpeedOfGame, "AL_Restriction_Speed_2x", GameRestriction.SpeedOfGame.Speed_2x));
		}
		protected override void SetupWaves ()
		{
			// wStartTime stays fixed while wDeformTime accumulates after each AddNewWave. The gaps
			// are 30, 25, 30, 30, 50, 50, 40, 45 and 60 seconds, so the ten waves start at 16, 46,
			// 71, 101, 131, 181, 231, 271, 316 and 376 seconds.
			float wStartTime = 16f;
			float wDeformTime = 0f;
			
			// The same variable is reused for each new WaveData, so a wave must be added before
			// the next assignment replaces it.
			WaveData wave = new WaveData(0, wStartTime + wDeformTime,false);
			wave.SetPathIndexRand(0,1);
			// Inside a wave, each block call comes after a SetTimeMove call. The value goes back
			// to 0 for each wave's first block and rises for the blocks after it.
			wave.SetTimeMove(0f);
			wave.SetWaveBlockDefenseQuad2(UnitTypes.Angina_Pro, 5);
			wave.SetTimeMove(10f);
			wave.SetWaveBlockDefenseQuad2(UnitTypes.Cold_Pro, 5);
			AddNewWave(wave);
			wDeformTime += 30f;
			
			wave = new WaveData(0, wStartTime + wDeformTime,false);
			wave.SetPathIndexRand(0,1);
			wave.SetTimeMove(0f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
			wave.SetTimeMove(3f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
			wave.SetTimeMove(9f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
			AddNewWave(wave);
			wDeformTime += 25f;
			
			wave = new WaveData(0, wStartTime + wDeformTime,false);
			wave.SetPathIndexRand(0,1);
			wave.SetTimeMove(0f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
			wave.SetTimeMove(3f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
			wave.SetTimeMove(9f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
			wave.SetTimeMove(12f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
			wave.SetTimeMove(15f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
			AddNewWave(wave);
			wDeformTime += 30f;
			
			wave = new WaveData(0, wStartTime + wDeformTime,false);
			wave.SetPathIndexRand(0,1);
			wave.SetTimeMove(0f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
			wave.SetTimeMove(3f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
			wave.SetTimeMove(9f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
			wave.SetTimeMove(12f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
			wave.SetTimeMove(15f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
			wave.SetTimeMove(21f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
			wave.SetTimeMove(24f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.Volt);
			AddNewWave(wave);
			wDeformTime += 30f;
			
			wave = new WaveData(0, wStartTime + wDeformTime,false);
			wave.SetPathIndexRand(0,1);
			wave.SetTimeMove(0f);
			// From here on, blocks take a count argument, and the count grows from wave to wave.
			// Flu goes from 5 to 6, the DunaWorm tails go from 1 and 2 to 2 and 3, and the H1N1
			// tails go from 1 to 2.
			wave.SetWaveBlockDefenseCikCak(UnitTypes.Flu, 5);
			wave.SetTimeMove(10f);
			wave.SetWaveBlockDefenseCikCak(UnitTypes.Flu, 5);
			wave.SetTimeMove(20f);
			wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
			wave.SetTimeMove(25f);
			wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2);
			AddNewWave(wave);
			wDeformTime += 50f;
			
			wave = new WaveData(0, wStartTime + wDeformTime,false);
			wave.SetPathIndexRand(0,1);
			wave.SetTimeMove(0f);
			wave.SetWaveBlockDefenseCikCak(UnitTypes.Flu, 6);
			wave.SetTimeMove(10f);
			wave.SetWaveBlockDefenseCikCak(UnitTypes.Flu, 6);
			wave.SetTimeMove(20f);
			wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2);
			wave.SetTimeMove(25f);
			wave.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 3);
			AddNewWave(wave);
			wDeformTime += 50f;
			
			wave = new WaveData(0, wStartTime + wDeformTime,false);
			wave.SetPathIndexRand(0,1);
			wave.SetTimeMove(0f);
			wave.SetWaveBlockDefenseTail(UnitTypes.H1N1, 1);
			wave.SetTimeMove(3f);
			wave.SetWaveBlockDefenseTail(UnitTypes.H1N1, 1);
			wave.SetTimeMove(9f);
			wave.SetWaveBlockDefenseTail(UnitTypes.H1N1, 1);
			AddNewWave(wave);
			wDeformTime += 40f;
			
			wave = new WaveData(0, wStartTime + wDeformTime,false);
			wave.SetPathIndexRand(0,1);
			wave.SetTimeMove(0f);
			wave.SetWaveBlockDefenseTail(UnitTypes.H1N1, 2);
			wave.SetTimeMove(6f);
			wave.SetWaveBlockDefenseTail(UnitTypes.H1N1, 2);
			wave.SetTimeMove(12f);
			wave.SetWaveBlockDefenseTail(UnitTypes.H1N1, 2);
			AddNewWave(wave);
			wDeformTime += 45f;
			
			wave = new WaveData(0, wStartTime + wDeformTime,false);
			wave.SetPathIndexRand(0,1);
			wave.SetTimeMove(0f);
			// The TriangleR blocks take no count argument, so raising this wave's pressure means
			// adding more SetTimeMove and block pairs.
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.H1N1);
			wave.SetTimeMove(12f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.H1N1);
			wave.SetTimeMove(24f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.H1N1);
			AddNewWave(wave);
			wDeformTime += 60f;
			
			// The last wave is the only one built with true as its third argument. All nine
			// earlier waves pass false.
			wave = new WaveData(0, wStartTime + wDeformTime,true);
			wave.SetPathIndexRand(0,1);
			wave.SetTimeMove(0f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.H1N1);
			wave.SetTimeMove(6f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.H1N1);
			wave.SetTimeMove(12f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.H1N1);
			wave.SetTimeMove(30f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.H1N1);
			wave.SetTimeMove(36f);
			wave.SetWaveBlockDefenseTriangleR(UnitTypes.H1N1);
			AddNewWave(wave);
			// Nothing reads wDeformTime after this last increment.
			wDeformTime += 45f;
		}
	}
}
