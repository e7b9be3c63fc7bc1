/*
 * Sets up the Mouth level. It uses low building caps, a small player setup, three restrictions and
 * eight hand-written waves on path 0. Each wave is registered with AddWave as a WaveData built
 * from the path index, a start time of 16 plus a fixed offset, and a delegate. The delegate fills
 * the WaveData it receives with UnitData entries. Each entry gives a unit type, a float value and
 * an integer value from 0 to 2. SetupHelp is overridden with an empty body.
 */
using UnityEngine;
using System;
using Global;
using NewUnits;

namespace Waves
{
    public class LevelConfig_1_Mouth_Medium : WaveConfig
    {
        public LevelConfig_1_Mouth_Medium()
        {

        }

        protected override void SetupLevel ()
        {
            #region Level settings

            this.SetLevelNameLocalized("Level_1_Mouth");

            this.SetHeroPanelOritentation(UI.Heroes.HeroPanel.Orientation.Top);

            // The caps here are 1, 0 and -1, against 10 for every building in the Brain level.
            Buildings.OxygenBuilding.maxLevel = 1;
            Buildings.BloodElevator.maxLevel = 0;
            Buildings.ShootingBuilding.maxLevel = 0;
            Buildings.VitamineBuilding.maxLevel = -1;
            Buildings.ArtilleryBuilding.maxLevel = -1;
            
            this.player.Set(5, 100);
            this.priceForNextWave = 25;
            
            // Compared with the Brain level's SetDiamonds(500, 500), this level passes two
            // different values.
            SetDiamonds(40, 80);
            
            SetScore(new int[]{ 5, 3, 1 });
            
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Medium"));
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_5"));
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.SpeedOfGame, "AL_Restriction_Speed_2x", UI.AboutLevel.GameRestriction.SpeedOfGame.Speed_2x));
            
            // Level settings
            #endregion

        }

        protected override void SetupWaves()
        {
			// Every wave in this level uses the same path index.
			int pathIndex = 0;

			// All wave start times are offsets from this base, so the first wave starts at 16 + 10
			// = 26 and the last at 16 + 140 = 156.
			float time = 16f;

            AddWave(new WaveData(pathIndex, time + 10f, delegate(WaveData _unitData)
            {
                // The first wave adds three Angina entries with float values 0, 1 and 0 and
                // integer values 2, 0 and 1. Later waves reuse this three-entry pattern at higher
                // float values.
                _unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 2));
                _unitData.AddUnit(new UnitData(UnitTypes.Angina, 1f, 0));
                _unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 1));
            }));

			// This wave starts at 41. It repeats the opening pattern with Cold at floats 0 and 1,
			// then with Angina at floats 3 and 4.
			AddWave(new WaveData(pathIndex, time + 25f, delegate(WaveData _unitData)
			{
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 1f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 1));
				
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 4f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 3f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 4f, 1));
			}));

			AddWave(new WaveData(pathIndex, time + 42f, delegate(WaveData _unitData)
            {
				//5-angina,3-cold

                _unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 2));
                _unitData.AddUnit(new UnitData(UnitTypes.Angina, 1f, 0));
                _unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 1));
                
                _unitData.AddUnit(new UnitData(UnitTypes.Angina, 4f, 2));
                _unitData.AddUnit(new UnitData(UnitTypes.Angina, 3f, 0));
                _unitData.AddUnit(new UnitData(UnitTypes.Cold, 4f, 1));

				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 5f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold,  5f, 1));
            }));

			// This wave starts at 81, and a Cold entry takes the middle slot of the second group.
			AddWave(new WaveData(pathIndex, time + 65f, delegate(WaveData _unitData)
			{
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 1f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 1));
				
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 4f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold,  3f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 4f, 1));
				
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 6f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold,  6f, 1));
			}));

            // This wave, at 97, is the shortest after the first: three entries, two Cold and one
            // Angina.
            AddWave(new WaveData(pathIndex, time + 81f, delegate(WaveData _unitData)
            {
                _unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 2));
                _unitData.AddUnit(new UnitData(UnitTypes.Angina, 1f, 0));
                _unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 1));
            }));

			AddWave(new WaveData(pathIndex, time + 99f, delegate(WaveData _unitData)
			{
				//5-cold,3-angina

				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 1f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 1));
				
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 3f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina,  3f, 1));

				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 6f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina,  5f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 6f, 1));

				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 9f, 2));
			}));

			AddWave(new WaveData(pathIndex, time + 115f, delegate(WaveData _unitData)
			{
				//5-cold

				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 1f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 1));
				
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 3f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold,  3f, 1));
			}));

			// This last wave, at 156, holds 15 entries whose float values climb from 0 to 21. It
			// is the only wave here that passes a trailing true to WaveData.
			AddWave(new WaveData(pathIndex, time + 140f, delegate(WaveData _unitData)
			{
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 1f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 1));

				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 3f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold,  3f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 5f, 0));

				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 6f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 7f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 8f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 9f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 10f, 0));

				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 13f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 14f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 14f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 15f, 0));

				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 19f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 20f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 21f, 0));
			
			}, true));
        }

        /// <summary>
        /// Nothing is configured here.
        /// </summary>
        protected override void SetupHelp()
        {

        }

    }
}
