/*
 * Configures a hard variant of a level: SetupLevel writes building caps, player values, rewards,
 * score and four displayed restrictions, and SetupWaves registers twelve waves through AddWave.
 * Each wave is a WaveData built from queue index 0, a start value of offset plus a multiple of 30,
 * and a lambda that fills the unit list with NewUnits.UnitData entries. Each entry holds a unit
 * type, a float and an integer from 0 to 2. Several lambdas share the captured local timeMove, so
 * each one that reads it assigns it first. Two waves also pass true as a final WaveData argument.
 */
using System;

namespace Waves
{
    /// <summary>
    /// Overrides the two setup hooks of WaveConfig; all level data lives in these overrides, and
    /// the class declares no fields of its own.
    /// </summary>
    public class LevelConfig_3_Lung_Hard : WaveConfig
    {
        /// <summary>
        /// Writes the level-wide settings. Only the Oxygen building gets a cap above 1 here, while
        /// the Vitamine and Artillery buildings are set to -1.
        /// </summary>
        protected override void SetupLevel()
        {
            SetLevelNameLocalized("Level_3_Lung");
            // The caps are written on the Buildings types rather than on this config instance; the
            // Stomach config sets the same five caps with its own values.
            Buildings.OxygenBuilding.maxLevel = 3;
            Buildings.BloodElevator.maxLevel = 1;
            Buildings.ShootingBuilding.maxLevel = 1;
            Buildings.VitamineBuilding.maxLevel = -1;
            Buildings.ArtilleryBuilding.maxLevel = -1;
            // player.Set takes two integers, here 1 and 180; the Stomach config passes 1 and 640.
            player.Set(1, 180);
			priceForNextWave = 30;
            // The two diamond values here are 70 and 80; the Stomach config uses 80 and 100.
            SetDiamonds(70,80);
            SetScore(new int[] { 1, 1, 1});

            // Four restrictions are added in order, each pairing a GameRestriction.Type with a
            // localization key. The speed and bonus entries also carry an enum value (Speed_2x,
            // Adrenaline) that the key alone does not supply.
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Hard"));
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_1"));
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.SpeedOfGame, "AL_Restriction_Speed_2x", UI.AboutLevel.GameRestriction.SpeedOfGame.Speed_2x));
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.BonusLimits, "AL_Restriction_Bonuses_NoAdrenaline", UI.AboutLevel.GameRestriction.BonusLimits.Adrenaline));
        }

        /// <summary>
        /// Waves are registered in the order written, with start values of offset plus 0, 30, 60
        /// and so on up to 330, giving 20, 50, 80 and so on up to 350. Changing offset shifts all
        /// twelve waves together.
        /// </summary>
        protected override void SetupWaves()
        {
            // This is the base for every wave's second WaveData argument; the first wave uses it
            // alone, which gives 20.
            float offset = 20f;
            // queueIndex is never reassigned, so every wave in this method goes to queue 0.
            int queueIndex = 0;
            // C# lambdas capture this variable itself rather than a copy, so all of them share one
            // timeMove. Every lambda that reads it assigns it first. The floats it produces
            // therefore do not depend on how often, or in which order, the lambdas are run.
            float timeMove = 0f;

            // Six Cold units, two for each integer 0, 1 and 2, with floats between 0 and 3. The
            // entries are not added in float order.
            AddWave(new WaveData(queueIndex, offset, _unitData =>
            { 
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 2)); 
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 1f, 0)); 
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 1)); 
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 2)); 
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 2f, 0)); 
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 1)); 
            }));
			// Nine units in three groups of three. Cold units use integer 0 at floats 0 to 2,
			// Angina units span all three integers at 4 and 5, and a Cold-Flu-Cold group sits at 7
			// and 8.
			AddWave(new WaveData(queueIndex, offset + 30f, _unitData =>
            {
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 0)); 
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 1f, 0)); 
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 2f, 0));

                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Angina, 5f, 2));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Angina, 4f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Angina, 5f, 1));

                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 8f, 2));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 7f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 8f, 1));
            }));
			AddWave(new WaveData(queueIndex, offset + 60, _unitData =>
            {
                // This reset makes the loop start from 0 even if another lambda, such as the one
                // that sets 14, ran before it.
                timeMove = 0f;
                // Fourteen passes add two Angina units each, on integers 1 and 2, for 28 in all.
                // timeMove grows by 0.5 after each pass, so the float equals 1.5 times i. Pass 0
                // gives 0, pass 1 gives 1.5, and pass 13 gives 19.5.
                for (float i = 0; i < 14; i ++)
                {
                    _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Angina, timeMove + i, 1));
                    _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Angina, timeMove + i, 2));
                    
                    timeMove += 0.5f;
                }
            }));
			AddWave(new WaveData(queueIndex, offset + 90f, _unitData => 
            {
                // After the reset, the two Nicotine units on integer 0 get floats 0 and 1.
                timeMove = 0f;
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, timeMove, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, timeMove + 1f, 0));
            }));
			AddWave(new WaveData(queueIndex, offset + 120, _unitData =>
            {
                timeMove = 0f;
                // timeMove stays 0 throughout this loop, so its two passes give floats 0 and 1.
                // Each pass adds three Angina units on integers 1, 0 and 2, six in all.
                for (float i = 0; i < 2; i ++)
                {
                    _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Angina, timeMove + i, 1));
                    _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Angina, timeMove + i, 0));
                    _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Angina, timeMove + i, 2));
                    
                    timeMove = timeMove;
                }
                
                // Restarting from 4 puts the six Cold units at floats 4 and 5, leaving a gap after
                // the Angina group.
                timeMove = 4f;
                for (float i = 0; i < 2; i ++)
                {
                    _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, timeMove + i, 1));
                    _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, timeMove + i, 0));
                    _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, timeMove + i, 2));
                    
                    timeMove = timeMove;
                }

                // Flu comes at 14 on integer 0, then at 15 on integers 1 and 2, for nine Angina,
                // Cold and Flu groups totalling fifteen units in this wave.
                timeMove = 14f;
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, timeMove, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, timeMove + 1f, 1));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, timeMove + 1f, 2));
            }));
            // This repeats the pattern of the wave at offset + 60: 28 Angina units on integers 1
            // and 2 at floats 0, 1.5 and so on up to 19.5. Without the reset, the floats would
            // start from whatever value an earlier lambda left, such as 14.
            AddWave(new WaveData(queueIndex, offset + 150, _unitData =>
            {
                timeMove = 0f;
                for (float i = 0; i < 14; i ++)
                {
                    _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Angina, timeMove + i, 1));
                    _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Angina, timeMove + i, 2));
                    
                    timeMove += 0.5f;
                }
            }));
			// Five Nicotine units on integer 0 at floats 1 through 5. This lambda uses literals
			// only and does not touch timeMove.
			AddWave(new WaveData(queueIndex, offset + 180f, _unitData => 
            {
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 1f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 2f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 3f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 4f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 5f, 0));
            }));
			// Twelve units. Flu on integer 0 comes with Cold on 2 and 1 at floats 0, 5 and 10, and
			// Nicotine on integer 0 is added at 6, 11 and 12.
			AddWave(new WaveData(queueIndex, offset + 210f, _unitData => 
            {
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 0f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 2));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 1));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 5f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 5f, 2));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 5f, 1));

				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 6f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 10f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 10f, 2));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 10f, 1));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 11f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 12f, 0));
            }));
			// All fourteen units here use integer 0, and they are added out of float order: Cold
			// at 12 comes before Nicotine at 9, and Angina at 14 before 12 and 13. This is one of
			// the two waves that pass true as the last WaveData argument.
			AddWave(new WaveData(queueIndex, offset + 240, _unitData =>
            {
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 0));
				
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 2f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 3f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 4f, 0));
				
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 8f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 12f, 0));
                
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 9f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 10f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 11f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 12f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 13f, 0));

				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Angina, 14f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Angina, 12f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Angina, 13f, 0));
            }, true));
			// Eleven units: Flu on integer 0 with Cold on 2 and 1 at float 0, then ten Cold units
			// in pairs spread over integers 0, 1 and 2 from floats 1 to 6.
			AddWave(new WaveData(queueIndex, offset + 270, _unitData =>
            {
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 0f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 2));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 1));

				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 1f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 2f, 0));

				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 1));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 4f, 1));

				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 2));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 4f, 2));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 5f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 6f, 0));
            }));
			// Six Cold units at floats 0 to 5 cycle over the integers. Then come ten Nicotine
			// units from 10 to 16, where only the first three use integer 0 and the rest use 1 and
			// 2.
			AddWave(new WaveData(queueIndex, offset + 300f, _unitData => 
            {
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 1));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 1f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 2f, 2));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 4f, 1));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 5f, 0));

                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 10f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 11f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 12f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 13f, 1));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 13f, 2));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 14f, 1));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 14f, 2));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 15f, 2));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 16f, 1));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 16f, 2));
            }));
			// The longest wave, 38 units, and the second one passing true. Nicotine comes in
			// triples where integer 0 leads 1 and 2 by one step (0 then 1, 2 then 3, 5 then 6, 8
			// then 9, 11 then 12). Cold-Nicotine-Cold triples follow every 2 from 14 to 20, then
			// Flu groups at 24 to 26 and 30 to 33.
			AddWave(new WaveData(queueIndex, offset + 330f, _unitData => 
            {
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 1f, 1));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 1f, 2));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 0f, 0));
				
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 3f, 1));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 3f, 2));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 2f, 0));

                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 6f, 1));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 6f, 2));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 5f, 0));
				
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 9f, 1));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 9f, 2));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 8f, 0));

				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 12f, 1));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 12f, 2));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 11f, 0));
                
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 14f, 1));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 14f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 14f, 2));
				
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 16f, 1));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 16f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 16f, 2));

				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 18f, 1));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 18f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 18f, 2));

				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 20f, 1));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Nicotine, 20f, 0));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 20f, 2));

				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 24f, 1));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 24f, 2));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 25f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 26f, 1));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 26f, 2));

                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 30f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 31f, 0));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 32f, 2));
                _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 32f, 1));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 33f, 2));
				_unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Flu, 33f, 1));
            }, true));
        }
    }
}
