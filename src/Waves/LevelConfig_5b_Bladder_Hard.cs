/*
 * Configures the hard variant of the bladder level by overriding two WaveConfig hooks. SetupLevel
 * sets the player values, the next-wave price, upgrade caps for five building kinds, diamond and
 * score settings, and two restrictions shown for the level. SetupWaves then builds sixteen waves
 * in turn. Each wave is one WaveData that receives blocks of Flu and DunaWorm units on numbered
 * paths before AddNewWave stores it. Wave start values come from a fixed base plus an offset that
 * only grows, so the AddNewWave calls run in order of rising start value.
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
	/// <summary>
	/// Declares no fields of its own; everything it configures is written through members inherited
	/// from WaveConfig or through the Buildings settings when the overrides run.
	/// </summary>
	public class LevelConfig_5b_Bladder_Hard : WaveConfig
	{
		/// <summary>
		/// Empty constructor; all setup happens in the overridden hooks rather than at
		/// construction.
		/// </summary>
		public LevelConfig_5b_Bladder_Hard () 
		{
		}

		/// <summary>
		/// Writes level-wide values only; nothing here reads or depends on the wave list that
		/// SetupWaves builds.
		/// </summary>
		protected override void SetupLevel()
		{
			SetLevelNameLocalized( "Level_5b_Bladder" );
			player.Set( 1, 950 );
			priceForNextWave = 75;
			// Upgrade caps for five building kinds, assigned outright; the small-intestine level
			// writes the same five values.
			Buildings.OxygenBuilding.maxLevel = 4;
			Buildings.BloodElevator.maxLevel = 2;
			Buildings.ShootingBuilding.maxLevel = 3;
			Buildings.VitamineBuilding.maxLevel = 2;
			Buildings.ArtilleryBuilding.maxLevel = 2;
			
			SetDiamonds( 130, 150 );
			SetScore( 1, 1, 1 );
			
			// Each restriction pairs a restriction type with a localization key for its text; this
			// level registers two, with no speed restriction.
			AddRestriction( new UI.AboutLevel.GameRestriction(
				UI.AboutLevel.GameRestriction.Type.WaveTypes, 
				"AL_Restriction_WaveType_Hard" ) );
			AddRestriction( new UI.AboutLevel.GameRestriction(
				UI.AboutLevel.GameRestriction.Type.LifeCount, 
				"AL_Restriction_WaveType_LifeCount_1" ) );
		}
		
		/// <summary>
		/// baseW is the first wave's start value and wave is the running offset added to it. Each
		/// block is placed by choosing a path with SetPathIndex and a time with SetTimeMove, then
		/// calling one SetWaveBlockDefense method, so those setters come before the blocks they
		/// belong to.
		/// </summary>
		protected override void SetupWaves()
		{
			const float baseW = 16.0f;
			float wave = 0;
			WaveData data;
			
			// First wave, start 16 + 0 = 16: a single Flu tail on path 0 at time 0 and one on path
			// 1 at time 2.
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 2f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			AddNewWave( data );
			
			// Offsets between used waves range from 15 to 50; for example, the second wave starts
			// at 16 + 15 = 31.
			wave += 15;
			
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			// A second SetTimeMove on the same path adds a later block, giving Flu tails at 0 and
			// 6 on path 0, mirrored on path 1.
			data.SetTimeMove( 6f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			data.SetTimeMove( 6f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			AddNewWave( data );
			
			wave += 25;
			
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			// TriangleR takes only a unit type, unlike the Tail and Quad2 calls, which also pass a
			// float.
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Flu );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 4f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Flu );
			
			AddNewWave( data );

			wave += 25;
			
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			// Fourth wave, start 81, is the first to bring DunaWorm: Flu Quad2 blocks at 0, then
			// DunaWorm tails at 10 on both paths.
			data.SetWaveBlockDefenseQuad2( UnitTypes.Flu, 1f );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseQuad2( UnitTypes.Flu, 1f );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f );
			
			AddNewWave( data );
			
			wave += 40;
			
			// Fifth wave, start 16 + 105 = 121, is the only wave in this file built with true as a
			// third WaveData argument; every other wave uses the two-argument form.
			data = new WaveData( 0, baseW + wave, true );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseQuad2( UnitTypes.Flu, 1f );
			data.SetTimeMove( 12f );
			data.SetWaveBlockDefenseQuad2( UnitTypes.DunaWorm, 1f );
			data.SetTimeMove( 20f );
			data.SetWaveBlockDefenseCikCak( UnitTypes.Flu, 1f );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseQuad2( UnitTypes.Flu, 1f );
			data.SetTimeMove( 12f );
			data.SetWaveBlockDefenseQuad2( UnitTypes.DunaWorm, 1f );
			data.SetTimeMove( 20f );
			data.SetWaveBlockDefenseCikCak( UnitTypes.Flu, 1f );
			
			AddNewWave( data );
			
			wave += 50;
			
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			// These Tail calls pass two extra arguments, 0 and 6f, which no other call in this
			// file passes.
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f, 0, 6f );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f, 0, 6f );
			
			AddNewWave( data );
			
			wave += 25;
			
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			// Seventh wave, start 196: Flu tails with 3f at 0 and DunaWorm tails at 7 on both
			// paths.
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 3f );
			data.SetTimeMove( 7f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 3f );
			data.SetTimeMove( 7f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f );
			
			AddNewWave( data );
			
			wave += 35;
			
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 3f );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 3f );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			AddNewWave( data );
			
			wave += 25;
			
			data = new WaveData( 0, baseW + wave );
			// Ninth and tenth waves, starts 256 and 281, put blocks only on paths 2 and 3 and
			// leave paths 0 and 1 empty.
			data.SetPathIndex( 2 );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 3f );
			
			data.SetPathIndex( 3 );
			data.SetTimeMove( 8f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 3f );
			
			AddNewWave( data );
			
			wave += 25;
			
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 2 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 3f );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 3f );
			
			data.SetPathIndex( 3 );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 3f );
			
			AddNewWave( data );
			
			wave += 25;
			
			// From the eleventh wave, start 306, every wave fills all four paths; here DunaWorm
			// tails at time 0 open both path 0 and path 3.
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f );
			data.SetTimeMove( 17f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Flu );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f );
			
			// Path 1 is selected again to add a Flu tail at time 5 after its DunaWorm tail at 0.
			data.SetPathIndex( 1 );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			data.SetPathIndex( 2 );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			data.SetPathIndex( 3 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f );
			data.SetTimeMove( 22f );
			// Path 3's TriangleR at 22 is the latest block of this wave; path 0's comes earlier,
			// at 17.
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Flu );
			
			AddNewWave( data );
			
			wave += 40;
			
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Flu );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f );
			data.SetTimeMove( 6f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			data.SetPathIndex( 2 );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			data.SetPathIndex( 3 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			AddNewWave( data );
			
			wave += 30;
			
			// Thirteenth wave, start 376: the floats on Tail calls rise here, with 3f DunaWorm on
			// path 1 and 2f on path 2.
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Flu );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 3f );
			data.SetTimeMove( 6f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			data.SetPathIndex( 2 );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 2f );
			
			data.SetPathIndex( 3 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Flu );
			
			AddNewWave( data );
			
			wave += 35;
			
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 3f );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.DunaWorm );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 3f );
			data.SetTimeMove( 6f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 2f );
			
			data.SetPathIndex( 2 );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			data.SetPathIndex( 3 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Flu );
			
			AddNewWave( data );
			
			wave += 40;
			
			// Fifteenth wave, start 451: paths 0 and 3 each get three timed blocks, the last at
			// 18.
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 2f );
			data.SetTimeMove( 18f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 3f );
			data.SetTimeMove( 6f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 2f );
			
			data.SetPathIndex( 2 );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			data.SetPathIndex( 3 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Flu );
			data.SetTimeMove( 18f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			AddNewWave( data );
			
			wave += 50;
			
			// Last wave, start 16 + 485 = 501; path 3 ends with a Flu tail at time 25, the latest
			// time used in this file.
			data = new WaveData( 0, baseW + wave );
			data.SetPathIndex( 0 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 3f );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 2f );
			data.SetTimeMove( 18f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			data.SetPathIndex( 1 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 3f );
			data.SetTimeMove( 10f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 2f );
			
			data.SetPathIndex( 2 );
			data.SetTimeMove( 5f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			data.SetPathIndex( 3 );
			data.SetTimeMove( 0f );
			data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 2f );
			data.SetTimeMove( 15f );
			data.SetWaveBlockDefenseTriangleR( UnitTypes.Flu );
			data.SetTimeMove( 25f );
			data.SetWaveBlockDefenseTail( UnitTypes.Flu, 3f );
			
			AddNewWave( data );
			
			wave += 45;		
		}
	}
}
