/*
 * Configures the medium Lung level through two WaveConfig overrides. SetupLevel sets building
 * caps, the player's starting values, the wave price, diamond and score values and three
 * restriction cards. SetupWaves registers twelve waves on path 0 through AddWave. Each wave pairs
 * a WaveData, whose second argument grows from 30 to 360, with a lambda that adds UnitData
 * entries. Each entry holds a unit type, a float and an int that is always 0, 1 or 2. All lambdas
 * capture one shared timeMove local, and the three that read it zero it first, so their output
 * does not depend on which runs earlier.
 */
using UnityEngine;
using System;
using Waves;
using NewUnits;
using Buildings;
using Global;

namespace Waves
{
	public class LevelConfig_3_Lung_Medium : WaveConfig
	{
		protected override void SetupLevel()
		{
			SetLevelNameLocalized( "Level_3_Lung");
			
			// These caps are static fields reached through the type names, so they stay in effect
			// after this level until another config assigns them. The Stomach config therefore
			// sets all five again.
			OxygenBuilding.maxLevel = 3;
			BloodElevator.maxLevel = 1;
			ShootingBuilding.maxLevel = 1;
			
			// Both buildings get -1, unlike the positive caps above; what that value means is
			// decided by the building classes, not here.
			VitamineBuilding.maxLevel = -1;
			ArtilleryBuilding.maxLevel = -1;
			
			player.Set(5, 200);
			
			priceForNextWave = 30;
			
			SetDiamonds(70, 80);
			// The score thresholds are passed as a fresh three-element array; the Stomach level
			// uses the same 5, 3, 1.
			SetScore( new int[]{ 5, 3, 1} );
			
			AddRestriction( new UI.AboutLevel.GameRestriction( UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Medium" ) );
			// The "_5" at the end of this key repeats the 5 passed to player.Set by hand. Nothing
			// in code ties them, so change both together.
			AddRestriction( new UI.AboutLevel.GameRestriction( UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_5" ) );
			// Of the three restrictions, only this one passes an enum value besides its
			// localization key.
			AddRestriction( new UI.AboutLevel.GameRestriction( UI.AboutLevel.GameRestriction.Type.SpeedOfGame, "AL_Restriction_Speed_2x", UI.AboutLevel.GameRestriction.SpeedOfGame.Speed_2x ) );
		}
		
		protected override void SetupWaves()
		{
			// _width is a base added to each wave's own constant: 20 + 10 = 30 for the first wave,
			// up to 20 + 340 = 360 for the last. Changing it shifts every wave's second argument
			// by the same amount.
			float _width = 20f;
			
			int _pathIndex = 0;
			// The lambdas capture this variable itself, not a copy, so a write inside one lambda
			// is seen by every other lambda and by this method.
			float timeMove = 0f;
			
			AddWave( new WaveData( _pathIndex, _width + 10f, (WaveData _unitData) =>
			{
				// The first wave adds three Angina and then three Cold. Each trio covers ints 2, 0
				// and 1 with floats one unit apart at most.
				_unitData.AddUnit(new NewUnits.UnitData( NewUnits.UnitTypes.Angina, 0f, 2));
				_unitData.AddUnit(new NewUnits.UnitData( NewUnits.UnitTypes.Angina, 1f, 0) );
				_unitData.AddUnit(new NewUnits.UnitData( NewUnits.UnitTypes.Angina, 0f, 1));

				_unitData.AddUnit(new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 3f, 2));
				_unitData.AddUnit(new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 2f, 0) );
				_unitData.AddUnit(new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 3f, 1));
			} ) );
			
			AddWave( new WaveData( _pathIndex, _width + 30f, (WaveData _unitData) =>
			{
				_unitData.AddUnit(new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 0f, 0));
				_unitData.AddUnit(new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 1f, 0) );
				_unitData.AddUnit(new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 2f, 0));


				_unitData.AddUnit(new NewUnits.UnitData( NewUnits.UnitTypes.Angina, 5f, 2));
				_unitData.AddUnit(new NewUnits.UnitData( NewUnits.UnitTypes.Angina, 4f, 0) );
				_unitData.AddUnit(new NewUnits.UnitData( NewUnits.UnitTypes.Angina, 5f, 1));

				_unitData.AddUnit(new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 8f, 2));
				_unitData.AddUnit(new NewUnits.UnitData( NewUnits.UnitTypes.Flu, 7f, 0) );
				_unitData.AddUnit(new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 8f, 1));
			} ) );
			
			AddWave( new WaveData( _pathIndex, _width + 60f, (WaveData _unitData) =>
			{
				// Reset before use, because the lambda for an earlier wave may already have left
				// timeMove at 6.
				timeMove = 0f;
				
				// Each pass adds three Cold on ints 1, 0 and 2 at float timeMove + time. Trace:
				// time 0 gives 0, then timeMove becomes 3; times 1 and 2 give 4 and 5; time 3
				// gives 6, then timeMove becomes 6; times 4 and 5 give 10 and 11. That is 18 units
				// in two groups with a gap after 0 and after 6.
				for(float time = 0f; time < 6f; time += 1f)
				{
				
					_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, timeMove + time, 1) );
					_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, timeMove + time, 0) );
					_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, timeMove + time, 2) );
					
					// Whole-number floats make this test exact. It is true only at time 0 and time
					// 3, so timeMove is bumped twice.
					if( time % 3f == 0f )
					{
						timeMove += 3f;
					}
				}
			} ) );
			
			AddWave( new WaveData( _pathIndex, _width + 90f, (WaveData _unitData) =>
			{
				// The reset means these three Flu land at exactly 0, 1 and 2 on int 0.
				timeMove = 0f;
				
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Flu, timeMove + 0f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Flu, timeMove + 1f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Flu, timeMove + 2f, 0) );
			} ) );
			
			AddWave( new WaveData( _pathIndex, _width + 115f, (WaveData _unitData) =>
			{
				timeMove = 0f;
				
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, timeMove + 0f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, timeMove + 1f, 0) );
			} ) );
			
			// Five Nicotine on int 0 at floats 1 to 5; unlike the wave before it, nothing starts
			// at 0.
			AddWave( new WaveData( _pathIndex, _width + 140f, (WaveData _unitData) =>
			{
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 1f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 2f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 3f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 4f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 5f, 0) );
			} ) );
			
			// Three groups: a Flu with two Cold at 0, the same group at 5, then Nicotine at 6, 11
			// and 12 around a Cold pair at 10.
			AddWave( new WaveData( _pathIndex, _width + 165f, (WaveData _unitData) =>
			{
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Flu, 0f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 0f, 2));
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 0f, 1));

				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Flu, 5f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 5f, 2));
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 5f, 1));

				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 6f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 10f, 2));
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 10f, 1));
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 11f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 12f, 0) );
			} ) );
			
			
			// This wave passes an extra true to WaveData after its lambda; the final wave does the
			// same, and the other ten omit it.
			AddWave( new WaveData( _pathIndex, _width + 200f, (WaveData _unitData) =>
			{
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 0f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 2f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 3f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 4f, 0) );

				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 8f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 12f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 9f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 10f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 11f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 12f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 13f, 0) );

				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Angina, 14f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Angina, 12f, 0));
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Angina, 13f, 0));
			}, true ) );
			
			
			// A Flu with two Cold opens at 0, then eight Cold follow on ints 0, 1 and 2 at floats
			// 1 to 6.
			AddWave( new WaveData( _pathIndex, _width + 240f, (WaveData _unitData) =>
			{
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Flu, 0f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 0f, 2));
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 0f, 1));

				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 1f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 2f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 3f, 1) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 4f, 1) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 3f, 2) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 4f, 2) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 5f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 6f, 0) );
			} ) );
			
			
			
			
			// Nine Cold, one per float from 0 to 8, rotating over ints 1, 0, 2, 0, 1, 0, 2, 0, 1.
			AddWave( new WaveData( _pathIndex, _width + 280f, (WaveData _unitData) =>
			{
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 0f, 1) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 1f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 2f, 2) );
				
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 3f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 4f, 1) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 5f, 0) );
				
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 6f, 2) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 7f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 8f, 1) );
			} ) );
			
			
			// Six Cold on ints 1 and 2 at floats 0 to 2 come first, then a Flu and two Cold on int
			// 0 at 5 to 7.
			AddWave( new WaveData( _pathIndex, _width + 320f, (WaveData _unitData) =>
			{
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 0f, 1) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 1f, 1) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 2f, 1) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 0f, 2) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 1f, 2) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 2f, 2) );

				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Flu, 5f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 6f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 7f, 0) );
			} ) );
			
			
			// The final and largest wave, with 29 units, again passing true. Ten Cold run on int 0
			// at floats 0 to 9, Nicotine pairs on ints 1 and 2 come at 3 and 6, Cold-Nicotine-Cold
			// trios come at 14, 16 and 18, and six Flu end it at 24 to 31.
			AddWave( new WaveData( _pathIndex, _width + 340f, (WaveData _unitData) =>
			{
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 0f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 1f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 2f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 3f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 4f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 5f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 6f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 7f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 8f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 9f, 0) );

				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 3f, 1) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 3f, 2) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 6f, 1) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 6f, 2) );
				
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 14f, 1) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 14f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 14f, 2) );
	
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 16f, 1) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 16f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 16f, 2) );

				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 18f, 1) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Nicotine, 18f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Cold, 18f, 2) );

				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Flu, 24f, 1) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Flu, 24f, 2) );

				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Flu, 25f, 0) );

				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Flu, 26f, 1) );

				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Flu, 30f, 0) );
				_unitData.AddUnit( new NewUnits.UnitData( NewUnits.UnitTypes.Flu, 31f, 0) );

			}, true ) );
		}
	}
}
