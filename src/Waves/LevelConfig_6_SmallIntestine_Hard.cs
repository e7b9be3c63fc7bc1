/*
 * Configures the hard variant of the small-intestine level through the same WaveConfig hooks, plus
 * a help sequence tied to one wave. SetupLevel sets player values, hero panel orientation,
 * building caps and a Nicotine hidden time in the global unit config. It also sets a recommended
 * pill, rewards and three restrictions. SetupWaves builds fourteen waves and registers the ninth
 * with PathUnhide as its launching wave. SetupHelp later reads that wave's id from PathUnhide and
 * adds two help steps ending in UnhidePath, so the help steps depend on SetupWaves having
 * registered that wave first.
 */
using UnityEngine;
using System;
using UI.Help;
using Levels.Level6;
using UI.Heroes;
using UI.AboutLevel;
using UnitTypes = NewUnits.UnitTypes;

namespace Waves
{
	public class LevelConfig_6_SmallIntestine_Hard : WaveConfig
	{
		public LevelConfig_6_SmallIntestine_Hard () 
		{
		}

		/// <summary>
		/// Level-wide settings only; no waves exist while this runs.
		/// </summary>
		protected override void SetupLevel()
		{
			SetLevelNameLocalized( "Level_6_SmallIntestine" );
			// Puts the hero panel at the top for this level.
			SetHeroPanelOritentation( HeroPanel.Orientation.Top );
			player.Set( 1, 450 );
			priceForNextWave = 50;
			
			Buildings.OxygenBuilding.maxLevel = 4;
			Buildings.BloodElevator.maxLevel = 2;
			Buildings.ShootingBuilding.maxLevel = 3;
			Buildings.VitamineBuilding.maxLevel = 2;
			Buildings.ArtilleryBuilding.maxLevel = 2;
			
			// Written into Global.Config rather than this level object, so it changes the Nicotine
			// setting for any code reading that config; Nicotine units first appear in the
			// eleventh wave.
			Global.Config.Units.Nicotine.hiddenTime = 20;
			
			recommendedPillForLevel = 21;
			
			SetDiamonds( 150, 170 );
			SetScore( 1, 1, 1 );
			
			AddRestriction( new UI.AboutLevel.GameRestriction(
				UI.AboutLevel.GameRestriction.Type.WaveTypes, 
				"AL_Restriction_WaveType_Hard" ) );
			AddRestriction( new UI.AboutLevel.GameRestriction(
				UI.AboutLevel.GameRestriction.Type.LifeCount, 
				"AL_Restriction_WaveType_LifeCount_1" ) );
			// Unlike the bladder level, a third restriction is added, and it also passes a
			// SpeedOfGame value that matches its Speed_2x text key.
			AddRestriction( new UI.AboutLevel.GameRestriction(
				UI.AboutLevel.GameRestriction.Type.SpeedOfGame, 
				"AL_Restriction_Speed_2x",
				UI.AboutLevel.GameRestriction.SpeedOfGame.Speed_2x ) );
		}
		
		/// <summary>
		/// Waves start from base 10, with offsets of 25 to 55 between them. The first eight waves
		/// use only path 0, and from the ninth on, both paths 0 and 1 are used.
		/// </summary>
		protected override void SetupWaves()
		{
			const float baseW = 10.0f;
			float wave = 0;
			WaveData data;
			
			// Several waves pass false explicitly as the third WaveData argument and others use
			// the two-argument form; only the eleventh and fourteenth pass true.
			data = new WaveData( 0, baseW + wave, false );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			// First wave, start 10: an Angina_Pro tail at 0, then a Cold_Pro TriangleR at 4, both
			// on path 0.
			data.SetWaveBlockDefenseTail( UnitTypes.Angina_Pro, 2f );
			data.SetTimeMove( 4f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Cold_Pro );
			AddNewWave( data );
			
			wave += 25;
			
			data = new WaveData( 0, baseW + wave, false );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Cold_Pro );
			data.SetTimeMove( 4f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Angina_Pro );
			AddNewWave( data );
			
			wave += 25;
			
			data = new WaveData( 0, baseW + wave, false );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefensePlus( UnitTypes.Angina_Pro );
			data.SetTimeMove( 6f );
			data.SetWaveBlockDefensePlus( UnitTypes.Angina_Pro );
			AddNewWave( data );
			
			wave += 25;
			
			data = new WaveData( 0, baseW + wave, false );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Cold_Pro );
			data.SetTimeMove( 3f );
			// Fourth wave, start 85, mixes one single-unit block at 3 between three TriangleR
			// blocks at 0, 14 and 19.
			data.SetWaveBlockDefenseOne( UnitTypes.Cold_Pro );
			data.SetTimeMove( 14f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Cold_Pro );
			data.SetTimeMove( 19f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Cold_Pro );
			AddNewWave( data );
			
			wave += 30;
			
			data = new WaveData( 0, baseW + wave, false );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Cold_Pro );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Cold_Pro );
			data.SetTimeMove( 9f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			data.SetTimeMove( 14f );
			// Koso blocks appear only in this fifth wave, start 115, at times 14 and 22.
			data.SetWaveBlockDefenseKoso( UnitTypes.Cold_Pro );
			data.SetTimeMove( 22f );
			data.SetWaveBlockDefenseKoso( UnitTypes.Cold_Pro );
			AddNewWave( data );
			
			wave += 35;
			
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Cold_Pro );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Angina_Pro );
			data.SetTimeMove( 15f );
			data.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro );
			data.SetTimeMove( 25f );
			data.SetWaveBlockDefensePlus( UnitTypes.Angina_Pro );
			AddNewWave( data );
			
			wave += 40;
			
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			// CikCak here takes 12f, whereas the bladder level calls CikCak with 1f.
			data.SetWaveBlockDefenseCikCak( UnitTypes.Angina_Pro, 12f );
			data.SetTimeMove( 20f );
			data.SetWaveBlockDefenseTail( UnitTypes.Rabies_Mini, 3f );
			AddNewWave( data );
			
			wave += 30;
			
			data = new WaveData( 0, baseW + wave, false );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Cold_Pro );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Angina_Pro );
			data.SetTimeMove( 20f );
			data.SetWaveBlockDefenseTail( UnitTypes.Rabies_Mini, 3f );
			AddNewWave( data );
			
			wave += 35;
			
			data = new WaveData( 0, baseW + wave, false );
			// Ninth wave, start 10 + 245 = 255: path 0 blocks begin at 0, while path 1 gets three
			// Cold_Pro Spider blocks at 10, 15 and 20.
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseQuad( UnitTypes.Angina_Pro, 6f );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseTail( UnitTypes.Angina_Pro, 8f );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseSpider( UnitTypes.Cold_Pro );
			data.SetTimeMove( 15f );
			data.SetWaveBlockDefenseSpider( UnitTypes.Cold_Pro );
			data.SetTimeMove( 20f );
			data.SetWaveBlockDefenseSpider( UnitTypes.Cold_Pro );
			
			// The status is set before the wave is added, marking this wave IndicatorHidden.
			data.SetStatus( WaveData.Status.IndicatorHidden );
			AddNewWave( data );
			
			// The same data object is registered with PathUnhide; SetupHelp reads
			// PathUnhide.launchingWaveID, so this call has to run before that read.
			PathUnhide.SetLaunchingWave( data );
			
			wave += 40;
			
			data = new WaveData( 0, baseW + wave, false );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			// Tenth wave, start 295: CikCakUltra with 16f at time 0 on both paths, and only path 0
			// adds a Rabies_Mini tail at 20.
			data.SetWaveBlockDefenseCikCakUltra( UnitTypes.Angina_Pro, 16f );
			data.SetTimeMove( 20f );
			data.SetWaveBlockDefenseTail( UnitTypes.Rabies_Mini, 3f );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseCikCakUltra( UnitTypes.Angina_Pro, 16f );
			AddNewWave( data );
			
			wave += 30;
			
			// Eleventh wave, start 325, built with true; it is the first with Nicotine, the unit
			// whose hiddenTime SetupLevel sets.
			data = new WaveData( 0, baseW + wave, true );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseHa( UnitTypes.Cold_Pro );
			data.SetTimeMove( 8f );
			data.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro );
			data.SetTimeMove( 14f );
			data.SetWaveBlockDefenseQuad( UnitTypes.Angina_Pro, 2f );
			data.SetTimeMove( 17f );
			data.SetWaveBlockDefenseTail( UnitTypes.Nicotine, 4f );
			data.SetTimeMove( 24f );
			data.SetWaveBlockDefenseTail( UnitTypes.Rabies_Mini, 4f );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 2f );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseSpider( UnitTypes.Cold_Pro );
			data.SetTimeMove( 20f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			AddNewWave( data );
			
			wave += 40;
			
			data = new WaveData( 0, baseW + wave, false );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 4f );
			data.SetTimeMove( 8f );
			// SpiderPlus blocks first appear in this twelfth wave, start 365, at times 8 and 20.
			data.SetWaveBlockDefenseSpiderPlus( UnitTypes.Cold_Pro );
			data.SetTimeMove( 14f );
			data.SetWaveBlockDefensePlus( UnitTypes.Nicotine );
			data.SetTimeMove( 20f );
			data.SetWaveBlockDefenseSpiderPlus( UnitTypes.Cold_Pro );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 3f );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseTail( UnitTypes.Cold_Pro, 6f );
			data.SetTimeMove( 20f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 2f );
			AddNewWave( data );
			
			wave += 50;
			
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 4f );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseSpiderPlus( UnitTypes.Cold_Pro );
			data.SetTimeMove( 16f );
			data.SetWaveBlockDefenseHa( UnitTypes.Cold_Pro );
			data.SetTimeMove( 22f );
			// TeR blocks first appear in this thirteenth wave, start 415, with Flu and Rabies_Mini
			// on path 0 and Flu on path 1.
			data.SetWaveBlockDefenseTeR( UnitTypes.Flu );
			data.SetTimeMove( 26f );
			data.SetWaveBlockDefenseTeR( UnitTypes.Rabies_Mini );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseSpiderPlus( UnitTypes.Cold_Pro );
			data.SetTimeMove( 8f );
			data.SetWaveBlockDefenseTail( UnitTypes.Angina_Pro, 4f );
			data.SetTimeMove( 20f );
			data.SetWaveBlockDefenseTeR( UnitTypes.Flu );
			AddNewWave( data );
			
			wave += 55;
			
			// Final wave, start 470, built with true. Path 0 has ten timed blocks up to 42, and
			// path 1 has six up to 54, the latest time in this file. AlcoholA and AlcoholB appear
			// only in this wave.
			data = new WaveData( 0, baseW + wave, true );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseQuad2( UnitTypes.Flu, 2f );
			data.SetTimeMove( 6f );
			data.SetWaveBlockDefenseQuad2( UnitTypes.DunaWorm, 3f );
			data.SetTimeMove( 9f );
			data.SetWaveBlockDefenseTail( UnitTypes.Rabies_Mini, 4f );
			data.SetTimeMove( 13f );
			data.SetWaveBlockDefenseSpiderPlus( UnitTypes.Cold_Pro );
			data.SetTimeMove( 16f );
			data.SetWaveBlockDefenseSpider( UnitTypes.AlcoholA );
			data.SetTimeMove( 23f );
			data.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro );
			data.SetTimeMove( 28f );
			data.SetWaveBlockDefenseSpider( UnitTypes.Angina_Pro );
			data.SetTimeMove( 34f );
			data.SetWaveBlockDefenseTeR( UnitTypes.Nicotine );
			data.SetTimeMove( 38f );
			data.SetWaveBlockDefenseQuad2( UnitTypes.Flu, 4f );
			data.SetTimeMove( 42f );
			data.SetWaveBlockDefenseQuad2( UnitTypes.Rabies_Mini, 2f );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseQuad2( UnitTypes.Flu, 1f );
			data.SetTimeMove( 6f );
			data.SetWaveBlockDefenseQuad2( UnitTypes.DunaWorm, 1f );
			data.SetTimeMove( 14f );
			data.SetWaveBlockDefenseTail( UnitTypes.Rabies_Mini, 2f );
			data.SetTimeMove( 26f );
			data.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro );
			data.SetTimeMove( 48f );
			data.SetWaveBlockDefensePlus( UnitTypes.Cold_Pro );
			data.SetTimeMove( 54f );
			data.SetWaveBlockDefenseTail( UnitTypes.AlcoholB, 8f );
			AddNewWave( data );
			
			wave += 65;			
		}
		
		/// <summary>
		/// base.SetupHelp runs first, so any steps the base adds to helpController come before the
		/// two added here.
		/// </summary>
		protected override void SetupHelp()
		{
			base.SetupHelp();
			
			HelpStep helpStep;
			
			// A GameAssistant step triggered by OnWaveLaunchStarted and keyed to
			// PathUnhide.launchingWaveID, the id of the ninth wave registered in SetupWaves; it
			// hides the assistant once passed.
			helpStep = new HelpStep( 
				HelpType.GameAssistant, "HP_Mentor_Level4_CreatedNewPath", 
				HelpEvent.OnWaveLaunchStarted, 
				"HP_6_CreatedNewPath", PathUnhide.launchingWaveID );
			helpStep.HideAssistantAfterPass( true );
			helpController.AddStep( helpStep );
			
			// Waits for OnGameAssistantStepPassed and, after this step, runs UnhidePath on the
			// PathUnhide instance; it is added after the assistant step it follows.
			helpStep = new HelpStep( HelpType.WaitForNextStep, null, HelpEvent.OnGameAssistantStepPassed, 
				"HP_6_WaitForPathUnhide" );
			helpStep.SetActionAfterStep( PathUnhide.GetInstance().UnhidePath );
			
			helpController.AddStep( helpStep );
		}
	}
}
