/*
 * Sets up one level in two steps. SetupLevel caps building upgrade levels through static fields,
 * sets the player's starting values and the next-wave price, and registers score, diamond and
 * restriction data. SetupWaves registers twelve waves in order, each with type 0, a time value and
 * a delegate. Each delegate adds UnitData entries to the WaveData it receives. The delegates are
 * handed to WaveData rather than run here, so each unit list is filled only when that WaveData
 * calls its delegate.
 */
using UnityEngine;
using System;

using Buildings;
using NewUnits;

namespace Waves
{
	/// <summary>
	/// The class has no fields of its own; all level data goes through base-class helpers or static
	/// fields of other types.
	/// </summary>
	public class LevelConfig_2_Larynx_Medium : WaveConfig
	{
		#region implemented abstract members of WaveConfig
		
		/// <summary>
		/// Writes level-wide values before any wave is defined; nothing here depends on wave data.
		/// </summary>
		protected override void SetupLevel ()
		{
			SetLevelNameLocalized( "Level_2_Larynx" );
			
			// Each cap is a static field written through its type name, so it stays in effect
			// after this level unless another config writes it again.
			OxygenBuilding.maxLevel = 2;
			BloodElevator.maxLevel = 1;
			ShootingBuilding.maxLevel = 1;
			// Vitamine and artillery get -1 instead of 0. The next line's "=- 1" is an ordinary
			// assignment of -1; only the spacing differs.
			VitamineBuilding.maxLevel = -1;
			ArtilleryBuilding.maxLevel =- 1;
			
			// The first argument, 5, matches the "LifeCount_5" restriction key added below, so
			// change both together or the level text will disagree with the setup.
			player.Set( 5, 350 );
			
			priceForNextWave = 25;
			
			// Three values in descending order, passed as one array.
			SetScore( new int[]{ 5, 3, 1 } );
			SetDiamonds( 60, 70 );
			// Restrictions are UI entries made of a type and a localization key; they only
			// describe the level and set no rule in this code.
			AddRestriction( new UI.AboutLevel.GameRestriction( UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Medium" ) );
			AddRestriction( new UI.AboutLevel.GameRestriction( UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_5" ) );
		}
		
		/// <summary>
		/// timeMove is a local captured by every delegate below, so they all share one variable.
		/// Each delegate that reads it assigns it first, so the results do not depend on which
		/// delegate ran earlier.
		/// </summary>
		protected override void SetupWaves ()
		{
			int waveType = 0;
			float wavePrepareTime = 20f;
			float timeMove = 0f;
			// The time value is 20 + 10 = 30. The three units take third-argument values 2, 0 and
			// 1, so each of those three values is used once.
			AddWave( new WaveData( waveType, wavePrepareTime + 10f, delegate( WaveData _unitData )
            {
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 0f, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 1f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 0f, 1 ) );
			}));
			
			// The time value is 44. Three Cold come first at 0 and 1, then ten Angina spread from
			// 3 to 10.
			AddWave( new WaveData( waveType, wavePrepareTime + 24f, delegate( WaveData _unitData )
            {
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, 0f, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, 1f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, 0f, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 4f, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 3f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 4f, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 5f, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 5f, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 8f, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 6f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 8f, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 10f, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 10f, 1 ) );
			}));
			
			// This is the only wave given a trailing true. It adds 29 units: mixed Angina and Cold
			// at 0 to 19, then five Cold with third argument 0 at 21 to 25.
			AddWave( new WaveData( waveType, wavePrepareTime + 45f, delegate( WaveData _unitData )
            {
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 0f, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, 1f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 0f, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 3f, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, 4f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 3f, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 6f, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, 7f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 6f, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 9f, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 9f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 9f, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 10f, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 10f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 10f, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 13f, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 13f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 13f, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 16f, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 16f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 16f, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 19f, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 19f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Angina, 19f, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, 21f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, 22f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, 23f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, 24f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, 25f, 0 ) );
			}, true));
			
			// The time value is 20 + 90 = 110, and the wave adds two Flu at 0 and 3.
			AddWave( new WaveData( waveType, wavePrepareTime +  90f, delegate( WaveData _unitData )
            {
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, 0f, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, 3f, 0 ) );
				
			}));
			
			// The time value is 155. The float loop counter steps by exact whole numbers, so four
			// passes give 0, 1, 2 and 3, with three Angina per pass.
			AddWave( new WaveData( waveType, wavePrepareTime +  45f + 90f, delegate( WaveData _unitData )
            {
				timeMove = 0;
				
				for( float i = 0f; i < 4; i++ )
				{
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, i + timeMove, 1 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, i + timeMove, 0 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, i + timeMove, 2 ) );
				}
				
				// timeMove also grows by 2 inside the loop, so Cold groups start 3 apart: i=0
				// gives 9, i=1 with timeMove 11 gives 12, then 15 and 18.
				timeMove = 9;
				
				for( float i = 0f; i < 4; i++ )
				{
					_unitData.AddUnit( new UnitData( UnitTypes.Cold, i + timeMove, 1 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Cold, i + timeMove, 0 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Cold, i + timeMove, 2 ) );
					
					timeMove += 2;
				}
				
			}));
			
			// The time value is 190. Twelve Angina at 0 to 3 across all three third-argument
			// values come first, then nine more with 0 at 4 to 12.
			AddWave( new WaveData( waveType, wavePrepareTime +  45f + 90f + 35f, delegate( WaveData _unitData )
            {
				timeMove = 0;
				
				for( float i = 0f; i < 4; i++ )
				{
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, i + timeMove, 1 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, i + timeMove, 0 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, i + timeMove, 2 ) );
				}
				
				timeMove = 4;
				
				for( float j = 0f; j < 9; j++ )
				{
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, j + timeMove, 0 ) );
				}
				
			}));
			
			// The time value is 220. Three Flu come at 0, 0 and 1, then six Angina at 8 and 9.
			AddWave( new WaveData( waveType, wavePrepareTime +  45f + 90f + 65f, delegate( WaveData _unitData )
            {
				timeMove = 0;
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove + 1, 0 ) );
				
				timeMove = 8;
				
				for( float i = 0f; i < 2; i++ )
				{
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, i + timeMove, 1 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, i + timeMove, 0 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, i + timeMove, 2 ) );
				}
				
			}));
			
			// The time value is 250. This body is the same as the next wave's: nine Angina at 0 to
			// 2, then six with 0 at 3 to 8.
			AddWave( new WaveData( waveType, wavePrepareTime +  45f + 90f + 95f, delegate( WaveData _unitData )
            {
				timeMove = 0;
				
				for( float i = 0f; i < 3; i++ )
				{
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, i + timeMove, 1 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, i + timeMove, 0 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, i + timeMove, 2 ) );
				}
				
				timeMove = 3;
				
				for( float j = 0f; j < 6; j++ )
				{
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, j + timeMove, 0 ) );
				}
			}));
			
			// The time value is 280, and the list matches the previous wave.
			AddWave( new WaveData( waveType, wavePrepareTime +  45f + 90f + 125f, delegate( WaveData _unitData )
            {
				timeMove = 0;
				
				for( float i = 0f; i < 3; i++ )
				{
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, i + timeMove, 1 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, i + timeMove, 0 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, i + timeMove, 2 ) );
				}
				
				timeMove = 3;
				
				for( float j = 0f; j < 6; j++ )
				{
					_unitData.AddUnit( new UnitData( UnitTypes.Angina, j + timeMove, 0 ) );
				}
			}));
			
			// The time value is 310. timeMove rises by 1 after each pass, so the two Cold groups
			// land at 0 and 2 rather than 0 and 1.
			AddWave( new WaveData( waveType, wavePrepareTime +  45f + 90f + 155f, delegate( WaveData _unitData )
            {
				timeMove = 0;
				
				for( float i = 0f; i < 2; i++ )
				{
					_unitData.AddUnit( new UnitData( UnitTypes.Cold, i + timeMove, 1 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Cold, i + timeMove, 0 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Cold, i + timeMove, 2 ) );
					
					timeMove++;
				}
				
				// Four Flu with third argument 0 at 8, 11, 13 and 15.
				timeMove = 8;
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove + 3, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove + 5, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove + 7, 0 ) );
				
				// Six Cold at 19 to 21. Unlike the other waves here, the last one uses third
				// argument 3.
				timeMove = 18;
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, timeMove + 1, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, timeMove + 2, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, timeMove + 3, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, timeMove + 1, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, timeMove + 2, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Cold, timeMove + 3, 3 ) );
				
			}));
			
			// The time value is 20 + 45 + 90 + 205 = 360, with the int 205 promoted to float. Four
			// Flu come at 0 to 2.
			AddWave( new WaveData( waveType, wavePrepareTime +  45f + 90f + 205, delegate( WaveData _unitData )
            {
				timeMove = 0;
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove + 1, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove + 2, 0 ) );
				
				// timeMove grows inside the loop, so the Cold groups land at 18, 20 and 22.
				timeMove = 18;
				
				for( float i = 0f; i < 3; i++ )
				{
					_unitData.AddUnit( new UnitData( UnitTypes.Cold, i + timeMove, 1 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Cold, i + timeMove, 0 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Cold, i + timeMove, 2 ) );
					
					timeMove++;
				}
			}));
			
			// The time value is 400. Flu pairs come at 0, 5 and 7.
			AddWave( new WaveData( waveType, wavePrepareTime +  45f + 90f + 245, delegate( WaveData _unitData )
            {
				timeMove = 0;
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove, 2 ) );
				
				timeMove = 5;
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove + 2, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove + 2, 2 ) );
				
				// Incrementing timeMove in the loop places the Cold groups at 10, 12 and 14.
				timeMove = 10;
				
				for( float i = 0f; i < 3; i++ )
				{
					_unitData.AddUnit( new UnitData( UnitTypes.Cold, i + timeMove, 1 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Cold, i + timeMove, 0 ) );
				
					_unitData.AddUnit( new UnitData( UnitTypes.Cold, i + timeMove, 2 ) );
					
					timeMove++;
				}
				
				// Flu groups come at 18 and 19, then at 23, 24 and 26.
				timeMove = 18;
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove + 1, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove, 1 ) );
				
				timeMove = 23;
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove + 1, 0 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove, 1 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove + 3, 2 ) );
				
				_unitData.AddUnit( new UnitData( UnitTypes.Flu, timeMove + 3, 1 ) );
			}));
		}
		
		#endregion
	}
}
