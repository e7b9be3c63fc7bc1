/*
 * Configures one level's starting state, enemy waves and help sequence through three overrides of
 * WaveConfig. SetupLevel writes lives and money, the wave price, building upgrade caps, a global
 * Nicotine timing value, diamonds, score values and two restriction entries. SetupWaves builds
 * thirteen WaveData objects, each starting at a 10 s base plus a running offset. It fills them
 * with timed spawn blocks on path 0 and, from the seventh wave on, also on path 1, and registers
 * each one with AddNewWave. The seventh wave is also handed to PathUnhide, whose launching wave ID
 * and UnhidePath method drive the two help steps that SetupHelp appends after the base help setup.
 */
using System;

using NewUnits;
using UI.Heroes;

using Levels;
using Levels.Level6;
using Buildings;

namespace Waves
{
	/// <summary>
	/// The constructor is empty, so all level values are written only inside the three override
	/// hooks below.
	/// </summary>
	public class LevelConfig_6_SmallIntestine_Medium : WaveConfig 
	{
		public LevelConfig_6_SmallIntestine_Medium()
		{
			
		}
		
		/// <summary>
		/// The building caps and the Nicotine hidden time are written through type and global
		/// config names rather than through this instance, so they outlast this object and keep
		/// these values until other code writes them again.
		/// </summary>
		protected override void SetupLevel() 
		{
			// Setup Localization
			SetLevelNameLocalized("Level_6_SmallIntestine");

			SetHeroPanelOritentation(HeroPanel.Orientation.Top);
			
			// Set Player info - count live & money
			player.Set(5, 850);					
			
			// Price for wave play and skip
			priceForNextWave = 50;
			
			// Building canons
			OxygenBuilding.maxLevel = 4;
			// Each of the five building caps is assigned here, so none of them keeps a value left
			// over from earlier setup.
			BloodElevator.maxLevel = 2;
			ShootingBuilding.maxLevel = 3;
			VitamineBuilding.maxLevel = 2;
			ArtilleryBuilding.maxLevel = 2;

			// This is a shared global value, not a field of this config; the only Nicotine block
			// in this level is in the last wave.
			Global.Config.Units.Nicotine.hiddenTime = 20f;

			// Pill setup
			recommendedPillForLevel = 19;
			SetDiamonds(150, 170);
			
			// Set levels score
			SetScore(new int[] {5,3,1});

			// Restrictions
			AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Medium"));
			// The life-count restriction key ends in 5, matching the 5 lives passed to player.Set
			// above; changing the life count does not change which text this key shows.
			AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_5"));
		}
		
		/// <summary>
		/// Each wave is built in three steps: create a WaveData with its start time, issue path,
		/// time and block calls that add spawn blocks, then register it with AddNewWave. The block
		/// calls take no path or time argument, so each one relies on the SetPathIndex and
		/// SetTimeMove made just before it, and moving a block line moves it to a different path or
		/// delay.
		/// </summary>
		protected override void SetupWaves() 
		{
			// The start of wave n is 10 plus the increments added after waves 1 to n-1, which
			// gives 10, 35, 60, 85, 115, 155, 185, 220, 260, 290, 320, 355 and 410 seconds.
			var firstWaveStartTimeOffset = 10f;	// Offset time for add delay until start first wave
			// This integer is added to every non-zero SetTimeMove value; at 0 it has no effect,
			// while raising it to 2 turns 4f + offsetTime into 6 and leaves the 0f blocks where
			// they are.
			var offsetTime = 0;					// Var for set units or path offset time
			// The sum is evaluated when each WaveData constructor is called, so an increment made
			// after AddNewWave moves only the waves built later, never one that already exists.
			var offsetForWave = 0f;				// Var for set wave offset time
			
			// First Round
			var wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			// The first six waves use path 0 only.
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 2f);
			wave.SetTimeMove(4f + offsetTime);		wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 25f;
			
			// Second Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 3f);
			wave.SetTimeMove(6f + offsetTime);		wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 3f);
			wave.SetTimeMove(11f + offsetTime);		wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 3f);

			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 25f;
			
			// Third Round
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina_Pro);
			wave.SetTimeMove(6f + offsetTime);		wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina_Pro);

			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 25f;
			
			// Add Wave And increase time for next    - FOURTH
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
			wave.SetTimeMove(3f + offsetTime);		wave.SetWaveBlockDefenseOne(NewUnits.UnitTypes.Cold_Pro);
			wave.SetTimeMove(14f + offsetTime);		wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
			wave.SetTimeMove(19f + offsetTime);		wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 30f;
			
			// Add Wave And increase time for next    - FIFTH
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

			wave.SetTimeMove(5f + offsetTime);		wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(10f + offsetTime);		wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

			wave.SetTimeMove(15f + offsetTime);		wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(25f + offsetTime);		wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina_Pro);

			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 40f;
			
			// Add Wave And increase time for next    - SIXTH
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

			wave.SetTimeMove(5f + offsetTime);		wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(10f + offsetTime);		wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

			wave.SetTimeMove(15f + offsetTime);		wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(18f + offsetTime);		wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);

			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 30f;
			
			// Add Wave And increase time for next - SEVENTH
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			// The seventh wave starts at 185 s and is the first to add blocks on path 1.
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

			wave.SetTimeMove(5f + offsetTime);		wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(10f + offsetTime);		wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

			wave.SetTimeMove(20f + offsetTime);		wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 3f);
			//----------------
			wave.SetPathIndex(1);
			// Switching to path 1 resets the time with a fresh 0f call, so the path 1 blocks
			// repeat the path 0 schedule of 0, 5, 10 and 20 with the same unit types.
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(5f + offsetTime);		wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(10f + offsetTime);		wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

			wave.SetTimeMove(20f + offsetTime);		wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 3f);

			// The status is set after all blocks are added and before AddNewWave; this is the only
			// wave in the level given IndicatorHidden.
			wave.SetStatus(WaveData.Status.IndicatorHidden);

			// Add Wave And increase time for next    
			this.AddNewWave(wave);
			// The same wave object goes to PathUnhide after registration; SetupHelp keys its first
			// step to PathUnhide.launchingWaveID and its follow-up action to PathUnhide's
			// UnhidePath.
			PathUnhide.SetLaunchingWave(wave);
			
			// This increment is split from AddNewWave only by the PathUnhide call, so the eighth
			// wave still starts 35 s after the seventh, at 220 s.
			offsetForWave += 35f;

			// Add Wave And increase time for next - EIGHTH
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina_Pro, 6f);

			wave.SetTimeMove(10f + offsetTime);		wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 8f);
			//----------------
			wave.SetPathIndex(1);
			// Path 1 has no block at 0 in this wave; its first block, like the second path 0
			// block, is scheduled at 10.
			wave.SetTimeMove(10f + offsetTime);		wave.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(15f + offsetTime);		wave.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(20f + offsetTime);		wave.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.Cold_Pro);

			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 40f;
			
			// Add Wave And increase time for next - NINE
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, true);
			// The ninth wave, starting at 260 s, is the only one in this level built with true as
			// the third WaveData argument; the other twelve pass false.
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina_Pro, 3f);

			wave.SetTimeMove(12f + offsetTime);		wave.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.Cold_Pro);
			//----------------
			wave.SetPathIndex(1);
			wave.SetTimeMove(3f + offsetTime);		wave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(10f + offsetTime);		wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 3f);

			// Add Wave And increase time for next
			this.AddNewWave(wave); offsetForWave += 30f;

			// Add Wave And increase time for next - TENTH
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			// In the tenth wave, starting at 290 s, both paths get an identical CikCakUltra block
			// at time 0 with the same 16f argument.
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseCikCakUltra(NewUnits.UnitTypes.Angina_Pro, 16f);

			wave.SetTimeMove(20f + offsetTime);		wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 3f);
			//----------------
			wave.SetPathIndex(1);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseCikCakUltra(NewUnits.UnitTypes.Angina_Pro, 16f);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 30f;
			
			// Add Wave And increase time for next - ELEVENT
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 4f);
		
			wave.SetTimeMove(8f + offsetTime);		wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 4f);
		
			wave.SetTimeMove(22f + offsetTime);		wave.SetWaveBlockDefenseSpiderPlus(NewUnits.UnitTypes.Cold_Pro);
			//----------------
			wave.SetPathIndex(1);
			wave.SetTimeMove(5f + offsetTime);		wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 3f);

			wave.SetTimeMove(10f + offsetTime);		wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(15f + offsetTime);		wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2f);

			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 35f;

			// Add Wave And increase time for next - TWELVE
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 4f);
			
			wave.SetTimeMove(10f + offsetTime);		wave.SetWaveBlockDefenseSpiderPlus(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(16f + offsetTime);		wave.SetWaveBlockDefenseHa(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(22f + offsetTime);		wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Rabies_Mini);
			
			wave.SetTimeMove(26f + offsetTime);		wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Rabies_Mini);
			//----------------
			wave.SetPathIndex(1);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseSpiderPlus(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(20f + offsetTime);		wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Rabies_Mini);
			
			wave.SetTimeMove(25f + offsetTime);		wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Rabies_Mini);
			
			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 55f;
			
			// Add Wave And increase time for next - LAST
			wave = new WaveData(0, firstWaveStartTimeOffset + offsetForWave, false);
			// The last wave starts at 410 s and has the longest schedule: path 0 runs to 42 s, and
			// path 1 begins at 25 s and runs to 75 s.
			wave.SetPathIndex(0);
			wave.SetTimeMove(0f);					wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1f);
			
			wave.SetTimeMove(6f + offsetTime);		wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 2f);
			
			wave.SetTimeMove(9f + offsetTime);		wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 3f);
			
			wave.SetTimeMove(16f + offsetTime);		wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(23f + offsetTime);		wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(28f + offsetTime);		wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 3f);
			
			wave.SetTimeMove(33f + offsetTime);		wave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Nicotine);
			
			wave.SetTimeMove(38f + offsetTime);		wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 2f);

			wave.SetTimeMove(42f + offsetTime);		wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Rabies_Mini, 2f);
			
			//---------
			wave.SetPathIndex(1);
			wave.SetTimeMove(25f + offsetTime);		wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1f);
			
			wave.SetTimeMove(31f + offsetTime);		wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 2f);
			
			wave.SetTimeMove(39f + offsetTime);		wave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 3f);
			
			wave.SetTimeMove(51f + offsetTime);		wave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
			
			wave.SetTimeMove(75f + offsetTime);		wave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Rabies_Mini, 2f);

			// Add Wave And increase time for next    
			this.AddNewWave(wave); offsetForWave += 65f;
		}


		/// <summary>
		/// The base help setup runs first, then two steps are appended in order; the second waits
		/// for OnGameAssistantStepPassed, so it depends on the assistant step added before it.
		/// </summary>
		protected override void SetupHelp()
		{
			base.SetupHelp();

			UI.Help.HelpStep step = null;
			// The wave ID is read from PathUnhide once, when this step is constructed, so the step
			// is tied to whatever launching wave PathUnhide holds at that moment.
			step = new UI.Help.HelpStep(UI.Help.HelpType.GameAssistant, "HP_Mentor_Level4_CreatedNewPath", UI.Help.HelpEvent.OnWaveLaunchStarted, "HP_6_CreatedNewPath", PathUnhide.launchingWaveID);
			step.HideAssistantAfterPass(true);
			helpController.AddStep(step);

			step = new UI.Help.HelpStep(UI.Help.HelpType.WaitForNextStep, null, UI.Help.HelpEvent.OnGameAssistantStepPassed, "HP_6_WaitForPathUnhide");
			// UnhidePath is passed as a method group, so it is stored as a delegate and not
			// invoked here; the path is unhidden only when the step runs its after-step action.
			step.SetActionAfterStep(PathUnhide.GetInstance().UnhidePath);
			helpController.AddStep(step);
		}
	}
}
