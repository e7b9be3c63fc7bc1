/*
 * Configures the medium Stomach level through the same two WaveConfig overrides. SetupLevel sets
 * static building caps, the hero panel position, player values, the wave price, a Nicotine
 * hiddenTime of 6, diamonds, score, a recommended pill value and two restriction cards. SetupWaves
 * builds twelve waves in builder style rather than with lambdas. Each WaveData is created, given
 * one or two path indices, filled by pairs of SetTimeMove followed by a block call, then handed to
 * AddNewWave. A running timeMove local adds a gap after each wave, so each wave's second
 * constructor argument is 16 plus the sum of the earlier gaps.
 */
using UnityEngine;
using System;
using Waves;
using NewUnits;
using Buildings;
using Global;

namespace Waves
{
	public class LevelConfig_4_Stomach_Medium : WaveConfig
	{
		
		protected override void SetupLevel()
		{
			SetLevelNameLocalized( "Level_4_Stomach");
			
			// Lung does not call this, so the orientation it gets is whatever is in effect when
			// its setup runs.
			SetHeroPanelOritentation(UI.Heroes.HeroPanel.Orientation.Top);
			
			OxygenBuilding.maxLevel = 3;
			BloodElevator.maxLevel = 1;
			ShootingBuilding.maxLevel = 2;
			
			VitamineBuilding.maxLevel = -1;
			// Artillery is capped at 1 here where Lung sets -1. Since the caps are static, each
			// level has to assign all five itself.
			ArtilleryBuilding.maxLevel = 1;
			
			player.Set(5, 450);
			
			priceForNextWave = 40;
			
			// This is set on a shared Config member, not on this level. Lung does not assign it,
			// so there the value is whatever was last set.
			Config.Units.Nicotine.hiddenTime = 6f;

			
			SetDiamonds(80, 100);
			SetScore( new int[]{ 5, 3, 1} );

			recommendedPillForLevel = 22;
			
			AddRestriction( new UI.AboutLevel.GameRestriction( UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Medium" ) );
			// Unlike Lung, no speed restriction is added.
			AddRestriction( new UI.AboutLevel.GameRestriction( UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_5" ) );
		}
		
		protected override void SetupWaves()
		{
			float _pathIndex = 0;
			float time = 0f;
			float width = 16f;
			float timeMove = 0f;
			
			// This local timeMove only spaces whole waves. The first wave gets 16 + 0 = 16;
			// SetTimeMove values inside a wave are separate and restart at 0.
			WaveData _data = new WaveData( 0, width + timeMove );
			
			// Waves one to five pass indices 0 and 1 in turn. From the sixth wave on, each wave
			// passes a single index.
			_data.SetPathIndex( 0 );
			_data.SetPathIndex( 1 );
			
			// Each block call is preceded by its own SetTimeMove, and the values rise within a
			// wave, so move or delete a block together with the SetTimeMove above it.
			_data.SetTimeMove( 0f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Angina, 2f );
			
			_data.SetTimeMove( 5f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Cold, 3f );
			
			AddNewWave( _data );
			
			
			// Gap of 15 after the first wave, so the second gets 16 + 15 = 31.
			timeMove += 15f;
			_data = new WaveData( 0, width + timeMove );
			
			_data.SetPathIndex( 0 );
			_data.SetPathIndex( 1 );
			
			_data.SetTimeMove( 0f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			_data.SetTimeMove( 5f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			AddNewWave( _data );
			
			
			timeMove += 20f;
			_data = new WaveData( 0, width + timeMove );
			
			_data.SetPathIndex( 0 );
			_data.SetPathIndex( 1 );
			
			_data.SetTimeMove( 0f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			_data.SetTimeMove( 5f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			_data.SetTimeMove( 10f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			AddNewWave( _data );
			
			
			// Running total 35 + 25 = 60, so this wave gets 76.
			timeMove += 25f;
			_data = new WaveData( 0, width + timeMove );
			
			_data.SetPathIndex( 0 );
			_data.SetPathIndex( 1 );
			
			_data.SetTimeMove( 0f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Nicotine, 5f );
			
			_data.SetTimeMove( 10f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			_data.SetTimeMove( 15f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			AddNewWave( _data );
			
			
			timeMove += 30f;
			// Passing true as a third argument marks this wave and the last one apart from the
			// other ten. The running total of 90 gives 106.
			_data = new WaveData( 0, width + timeMove, true );
			
			_data.SetPathIndex( 0 );
			_data.SetPathIndex( 1 );
			
			_data.SetTimeMove( 0f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Nicotine, 6f );
			
			_data.SetTimeMove( 10f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			_data.SetTimeMove( 15f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			_data.SetTimeMove( 23f );
			_data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f );
			
			AddNewWave( _data );
			
			
			
			// The larger gap of 80 makes 170, giving 186. This wave repeats the previous wave's
			// four blocks on path 1 alone and without true.
			timeMove += 80f;
			_data = new WaveData( 0, width + timeMove );
			
			_data.SetPathIndex( 1 );
			
			_data.SetTimeMove( 0f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Nicotine, 6f );
			
			_data.SetTimeMove( 10f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			_data.SetTimeMove( 15f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			_data.SetTimeMove( 23f );
			_data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f );
			
			AddNewWave( _data );
			
			
			
			timeMove += 80f;
			// From here on every wave uses path 0 only. The running total of 250 gives 266.
			_data = new WaveData( 0, width + timeMove );
			
			_data.SetPathIndex( 0 );
			
			_data.SetTimeMove( 0f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			_data.SetTimeMove( 5f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			AddNewWave( _data );
			
			
			timeMove += 20f;
			_data = new WaveData( 0, width + timeMove );
			
			_data.SetPathIndex( 0 );
			
			_data.SetTimeMove( 0f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Cold, 4f );
			
			_data.SetTimeMove( 6f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			_data.SetTimeMove( 9f );
			// This block call takes only a unit type, no float, unlike every Tail call in this
			// method.
			_data.SetWaveBlockDefensePlus( UnitTypes.Cold );
			
			_data.SetTimeMove( 15f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			AddNewWave( _data );
			
			timeMove += 20f;
			_data = new WaveData( 0, width + timeMove );
			
			_data.SetPathIndex( 0 );
			
			_data.SetTimeMove( 0f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			_data.SetTimeMove( 5f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			_data.SetTimeMove( 10f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			AddNewWave( _data );
			
			
			timeMove += 25f;
			_data = new WaveData( 0, width + timeMove );
			
			_data.SetPathIndex( 0 );
			
			_data.SetTimeMove( 0f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Nicotine, 5f );
			
			_data.SetTimeMove( 10f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			_data.SetTimeMove( 15f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			AddNewWave( _data );
			
			
			timeMove += 30f;
			_data = new WaveData( 0, width + timeMove );
			
			_data.SetPathIndex( 0 );
			
			_data.SetTimeMove( 0f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Nicotine, 5f );
			
			_data.SetTimeMove( 10f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			_data.SetTimeMove( 15f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 1f );
			
			_data.SetTimeMove( 23f );
			_data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 1f );
			
			AddNewWave( _data );
			
			
			// Running total 345 + 36 = 381, so the final wave gets 397 and passes true again. Its
			// Nicotine block uses 8 and its DunaWorm block 2, the largest values in this level.
			timeMove += 36f;
			_data = new WaveData( 0, width + timeMove, true );
			
			_data.SetPathIndex( 0 );
			
			_data.SetTimeMove( 0f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Nicotine, 8f );
			
			_data.SetTimeMove( 10f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			_data.SetTimeMove( 15f );
			_data.SetWaveBlockDefenseTail( UnitTypes.Flu, 2f );
			
			_data.SetTimeMove( 23f );
			_data.SetWaveBlockDefenseTail( UnitTypes.DunaWorm, 2f );
			
			AddNewWave( _data );
			
			
			timeMove += 25f;;
		}
	}
}
