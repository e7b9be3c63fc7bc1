/*
 * Configures a second level through two WaveConfig overrides and adds no help steps of its own.
 * SetupLevel writes building caps, lives and money, the wave price, the global Nicotine hidden
 * time, diamonds, score values and three restriction entries. SetupWaves builds fifteen WaveData
 * objects whose start times begin at 16 s and are spaced by a running offset, and registers each
 * with AddNewWave. Their timed spawn blocks use paths 0 and 1 at first, and path 2 as well from
 * the seventh wave on.
 */
using System;

using NewUnits;
using UI.Heroes;

using Levels;
using Buildings;

namespace Waves
{
	/// <summary>
	/// The constructor is empty; all values come from SetupLevel and SetupWaves.
	/// </summary>
	public class LevelConfig_7_Appendix_Medium : WaveConfig 
	{
		public LevelConfig_7_Appendix_Medium()
		{
			
		}
		
		/// <summary>
		/// The building caps are written through type names, so they stay in effect after this
		/// object is gone until other code assigns them again.
		/// </summary>
		protected override void SetupLevel() 
		{
			// Setup Localization
			SetLevelNameLocalized("Level_7_Appendix");

			// Building canons
			OxygenBuilding.maxLevel = 5;
			BloodElevator.maxLevel = 2;
			ShootingBuilding.maxLevel = 3;
			VitamineBuilding.maxLevel = 3;
			ArtilleryBuilding.maxLevel = 2;

			// Set Player info - count live & money
			player.Set(5, 800);					
			
			// Price for wave play and skip
			priceForNextWave = 55;
			
			// This is a shared global value; in this level Nicotine is spawned only by the spider
			// block on path 1 of the eighth wave.
			Global.Config.Units.Nicotine.hiddenTime = 14f;

			// Pill setup
			recommendedPillForLevel = 22;
			SetDiamonds(180, 200);
			
			// Set levels score
			SetScore(new int[] {5,3,1});

			// Restrictions
			AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Medium"));
			AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_5"));
			// This third restriction entry, like the other two, carries only a type and a
			// localization key.
			AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.NoOxygenBuilding, "AL_Restriction_WaveType_NoOxygenBuilding"));
		}
		
		/// <summary>
		/// There is no unit offset variable here, so every SetTimeMove takes a literal, and
		/// changing a block's delay means editing that line alone.
		/// </summary>
		protected override void SetupWaves() 
		{
			// Wave start times come out as 16, 41, 66, 101, 141, 181, 226, 261, 296, 331, 371,
			// 421, 466, 501 and 551 seconds.
			var firstWaveStartTimeOffset = 16f;	// Offset time for add delay until start first wave
			var offsetForWave = 0f;				// Var for set wave offset time
			
			// First Round
			var wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Pneumococcus, 1f);
			wave.SetTimeMove(6f);				wave.SetWaveBlockDefenseOne(NewUnits.UnitTypes.Angina_Pro, 0);
			// Path 1 is used from the first wave on; its block at 8 s is timed on its own and does
			// not follow on from the path 0 times above.
			wave.SetPathIndex(1);
			wave.SetTimeMove(8f);				wave.SetWaveBlockDefenseOne(NewUnits.UnitTypes.Cold_Pro, 0);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 25f;
			
			// Second Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			// Path 0 starts at 12 s here while path 1 starts at 0, so calls need not follow time
			// order; each block takes the SetTimeMove value just before it.
			wave.SetTimeMove(12f);				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Angina_Pro, 2f);
			wave.SetTimeMove(15f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 2f);
			wave.SetPathIndex(1);
			wave.SetTimeMove(0f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 2f);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 25f;
			
			// Third Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(12f);				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Angina_Pro, 2f);
			wave.SetTimeMove(15f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 2f);
			wave.SetPathIndex(1);
			wave.SetTimeMove(0f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 2f);
			wave.SetTimeMove(6f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 3f);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 35f;
			
			// Fourth Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3f);
			wave.SetTimeMove(14f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3f);
			wave.SetPathIndex(1);
			wave.SetTimeMove(7f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 3f);
			wave.SetTimeMove(21f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 3f);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 40f;
			
			// Fifth Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina_Pro);
			wave.SetTimeMove(9f);				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina_Pro);
			wave.SetPathIndex(1);
			wave.SetTimeMove(6f);				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
			wave.SetTimeMove(12f);				wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 40f;
			
			// Sixth Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, true);
			// The sixth wave, starting at 181 s, is built with true as the third WaveData
			// argument, as is the fifteenth; the other thirteen pass false.
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);				wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina_Pro, 3f);
			wave.SetTimeMove(12f);				wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina_Pro, 2f);
			wave.SetPathIndex(1);
			wave.SetTimeMove(6f);				wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Cold_Pro, 3f);
			wave.SetTimeMove(18f);				wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Cold_Pro, 2f);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 45f;
			
			// Seventh Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			wave.SetTimeMove(10f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			// Path 2 first appears in the seventh wave, at 226 s; several later waves skip path 1
			// and use only paths 0 and 2.
			wave.SetPathIndex(2);
			wave.SetTimeMove(12f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2f);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 35f;
			
			// Eight Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);				wave.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.Cold_Pro);
			wave.SetPathIndex(1);
			wave.SetTimeMove(6f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 4f);
			wave.SetTimeMove(12f);				wave.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.Nicotine);
			wave.SetPathIndex(2);
			wave.SetTimeMove(9f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 35f;
			
			// Ninth Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			wave.SetTimeMove(1f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Pneumococcus, 1f);
			wave.SetTimeMove(2f);				wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Cold_Pro, 1f);
			wave.SetPathIndex(2);
			wave.SetTimeMove(0f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			wave.SetTimeMove(2f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 35f;
			
			// Tenth Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			// No SetPathIndex precedes these blocks, so they go to whatever path index a new
			// WaveData starts with; the eleventh and twelfth waves do the same.
			wave.SetTimeMove(0f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			wave.SetTimeMove(1f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Pneumococcus, 1f);
			wave.SetTimeMove(2f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			wave.SetPathIndex(2);
			wave.SetTimeMove(0f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			wave.SetTimeMove(2f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 40f;
			
			// Eleventh Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1f);
			wave.SetTimeMove(1f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Pneumococcus, 1f);
			wave.SetTimeMove(4f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
			wave.SetPathIndex(2);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1f);
			wave.SetTimeMove(1f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			wave.SetTimeMove(4f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 50f;
			
			// Twelfth Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			wave.SetTimeMove(1f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Pneumococcus, 1f);
			wave.SetTimeMove(3f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
			wave.SetPathIndex(2);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			wave.SetTimeMove(1f);				wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 45f;
			
			// Thirteenth Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			// This block call takes two unit types instead of a type and a float; path 1 repeats
			// it 15 s later.
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefense666(NewUnits.UnitTypes.Cold_Pro, NewUnits.UnitTypes.Pneumococcus);
			wave.SetPathIndex(1);
			wave.SetTimeMove(15f);					wave.SetWaveBlockDefense666(NewUnits.UnitTypes.Cold_Pro, NewUnits.UnitTypes.Pneumococcus);
			wave.SetPathIndex(2);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 1f);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 35f;
			
			// Fourteenth Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 5f);
			wave.SetTimeMove(10f);					wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina_Pro, 3f);
			wave.SetPathIndex(1);
			wave.SetTimeMove(26f);					wave.SetWaveBlockDefense666(NewUnits.UnitTypes.Cold_Pro, NewUnits.UnitTypes.Pneumococcus);
			wave.SetPathIndex(2);
			// Here the spider block gets a second unit type, Flu, while the spider blocks in the
			// eighth wave pass only one.
			wave.SetTimeMove(17f);					wave.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.Cold_Pro, NewUnits.UnitTypes.Flu);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 50f;
			
			// Fifteenth Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, true);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1f);
			wave.SetTimeMove(3f);					wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 1f);
			wave.SetTimeMove(4f);					wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Pneumococcus, 1f);
			wave.SetTimeMove(5f);					wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 1f);
			wave.SetTimeMove(8f);					wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1f);
			wave.SetPathIndex(2);
			// This tail block takes four arguments, a unit type, 3f, 0 and 2f, and runs on path 2
			// at 4 s into the final wave, which starts at 551 s.
			wave.SetTimeMove(4f);					wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 3f, 0, 2f);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 75f;
		}
	}
}
