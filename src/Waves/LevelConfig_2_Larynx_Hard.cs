/*
 * Defines the hard variant of a level by overriding two setup hooks of WaveConfig. SetupLevel sets
 * the level's name key, building level caps, player values, score and diamond settings and three
 * rule restrictions. SetupWaves registers ten enemy waves, all on spawn point 0, starting 30 apart
 * from 20 up to 290. Each wave gets a lambda that receives its WaveData and fills it through
 * AddUnit, so its unit list is built whenever WaveData invokes that callback. The lambdas share
 * one captured local, timeMove, which is why each one resets it before use.
 */
using System;
using UI.AboutLevel;
using NewUnits;

namespace Waves
{
    /// <summary>
    /// Holds no fields of its own; every value it sets goes into members it does not declare, such
    /// as Buildings, player and priceForNextWave.
    /// </summary>
    public class LevelConfig_2_Larynx_Hard : WaveConfig
    {
        /// <summary>
        /// Fixes the per-level settings. Oxygen is capped at 2, blood elevator and shooting at 1,
        /// while vitamine and artillery get -1, which sits outside the positive caps the other
        /// three receive.
        /// </summary>
        protected override void SetupLevel()
        {
            SetLevelNameLocalized("Level_2_Larynx");
            Buildings.OxygenBuilding.maxLevel = 2;
            Buildings.BloodElevator.maxLevel = 1;
            Buildings.ShootingBuilding.maxLevel = 1;
            Buildings.VitamineBuilding.maxLevel = -1;
            Buildings.ArtilleryBuilding.maxLevel = -1;
            player.Set(1, 250);
            priceForNextWave = 25;
            SetScore(1, 1, 1);
            SetDiamonds(60, 70);
            // Each restriction pairs a GameRestriction.Type with a localization key; the speed
            // restriction also passes the Speed_2x enum value.
            AddRestriction(new GameRestriction(GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Hard"));
            AddRestriction(new GameRestriction(GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_1"));
            AddRestriction(new GameRestriction(GameRestriction.Type.SpeedOfGame, "AL_Restriction_Speed_2x", GameRestriction.SpeedOfGame.Speed_2x));

        }

        /// <summary>
        /// Builds the wave list. Each AddWave call pairs a start value with a callback, and every
        /// UnitData takes a unit type, a float second argument and an integer third argument.
        /// </summary>
        protected override void SetupWaves()
        {
            // pointId is never reassigned, so all ten waves share point 0.
            int pointId = 0;
            // The waves start at timeStart plus multiples of 30. For example, the fifth wave
            // starts at 20 + 120 = 140 and the tenth at 20 + 270 = 290.
            float timeStart = 20;



            // Declared outside the lambdas, so every lambda captures this same variable rather
            // than a copy of its value. Each lambda reassigns it before reading it, which keeps
            // its second arguments independent of any lambda that ran earlier.
            float timeMove = 0;

            // The first wave holds 3 Cold and 10 Angina. Entries are not listed in ascending order
            // of the second argument (4, 3, 4, 5 ...), so nothing here relies on insertion order
            // matching that value.
            AddWave(new WaveData(pointId, timeStart
                , (WaveData _unitData) =>
                {
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, 0, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, 1, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, 0, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 4, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 3, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 4, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 5, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 5, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 8, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 6, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 8, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 10, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 10, 1));
                }
            ));

            // This wave passes true as an extra constructor argument. The waves at +180 and +270
            // do the same, and the others omit it.
            AddWave(new WaveData(pointId, timeStart + 30
                , (WaveData _unitData) =>
                {
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 0, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, 1, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 0, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 3, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, 4, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 3, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 6, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, 7, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 6, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 9, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 9, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 9, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 10, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 10, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 10, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 13, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 13, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 13, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 16, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 16, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 16, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 19, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 19, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 19, 1));
                    // Closes the wave with five Cold on third argument 0, at 21 through 25, one
                    // per step.
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, 21, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, 22, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, 23, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, 24, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, 25, 0));
                }
                    , true
            ));

            // All ten units use third argument 0: Angina at 0 to 4, Cold at 5 to 7, and Flu at 8
            // and 10.
            AddWave(new WaveData(pointId, timeStart + 60, (WaveData _unitData) =>
                {
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 0, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 1, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 2, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 3, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, 4, 0));

                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, 5, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, 6, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, 7, 0));

                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, 8, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, 10, 0));
                }
            ));

            AddWave(new WaveData(pointId, timeStart + 90, (WaveData _unitData) =>
                {
                    timeMove = 0;
                    // timeMove stays 0 in this loop, so i alone spaces the units. Each step adds
                    // Angina on third arguments 1, 0 and 2, giving 12 units at 0, 1, 2 and 3.
                    for (float i = 0; i < 4; i++)
                    {
                        _unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeMove, 1));
                        _unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeMove, 0));
                        _unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeMove, 2));
                    }

                    // Starting from 9 and adding 2 after each step gives 9, 12, 15 and 18. For
                    // example, i = 1 meets timeMove 11 and yields 12.
                    timeMove = 9;
                    for (float i = 0; i < 4; i++)
                    {
                        _unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeMove, 1));
                        _unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeMove, 0));
                        _unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeMove, 2));

                        // Without this increment the Cold groups would be 1 apart (9, 10, 11, 12)
                        // instead of 3 apart.
                        timeMove += 2;
                    }
                }
            ));

            AddWave(new WaveData(pointId, timeStart + 120, (WaveData _unitData) =>
                {
                    timeMove = 0;
                    for (float i = 0; i < 4; i++)
                    {
                        _unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeMove, 1));
                        _unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeMove, 0));
                        _unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeMove, 2));
                    }

                    timeMove = 4;
                    // The loop body is the single AddUnit line. It adds nine Angina on third
                    // argument 0 at 4 through 12, right after the first loop's last step at 3.
                    for (float i = 0; i < 9; i++)
                        _unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeMove, 0));
                }
            ));

            AddWave(new WaveData(pointId, timeStart + 150, (WaveData _unitData) =>
                {
                    // Two Flu at 0 on third arguments 1 and 2, then one at 1 on third argument 0.
                    timeMove = 0;
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove + 1, 0));

                    timeMove = 8;
                    // Two steps at 8 and 9, each adding three Angina, for six in total.
                    for (float i = 0; i < 2; i++)
                    {
                        _unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeMove, 1));
                        _unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeMove, 0));
                        _unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeMove, 2));
                    }


                }
            ));

            AddWave(new WaveData(pointId, timeStart + 180, (WaveData _unitData) =>
                {
                    timeMove = 0;
                    // Five Flu: at 0 on 1 and 2, at 1 on 0, and at 2 on 1 and 2.
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove + 1, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove + 2, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove + 2, 2));

                    timeMove = 12;
                    // Steps at 12, 13 and 14, each adding three Angina, for nine in total.
                    for (float i = 0; i < 3; i++)
                    {
                        _unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeMove, 1));
                        _unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeMove, 0));
                        _unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeMove, 2));
                    }

                }
                    , true
            ));

            AddWave(new WaveData(pointId, timeStart + 210, (WaveData _unitData) =>
                {
                    timeMove = 0;
                    // timeMove grows inside the loop. i = 0 gives 0, then timeMove becomes 1, and
                    // i = 1 gives 2, so the two Cold triples land at 0 and 2.
                    for (float i = 0; i < 2; i++)
                    {
                        _unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeMove, 1));
                        _unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeMove, 0));
                        _unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeMove, 2));
                        timeMove++;
                    }

                    timeMove = 8;
                    // Flu on third argument 0 at 8, 11, 13 and 15.
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove + 3, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove + 5, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove + 7, 0));


                    timeMove = 18;
                    // With the base at 18, these Cold units fall at 19, 20 and 21.
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, timeMove + 1, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, timeMove + 2, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, timeMove + 3, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, timeMove + 1, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, timeMove + 2, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Cold, timeMove + 3, 3));

                }
            ));

            AddWave(new WaveData(pointId, timeStart + 240, (WaveData _unitData) =>
                {
                    timeMove = 0;
                    // Flu pairs on third arguments 1 and 2 at 0, then at 10 and 12 after the reset
                    // below.
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 2));

                    timeMove = 10;
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove + 2, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove + 2, 2));

                    timeMove = 20;
                    // As in the earlier growing loop, the values come out as 20, 22 and 24.
                    // timeMove ends at 23, and the reset to 29 below discards it.
                    for (float i = 0; i < 3; i++)
                    {
                        _unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeMove, 1));
                        _unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeMove, 0));
                        _unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeMove, 2));
                        timeMove++;
                    }

                    timeMove = 29;
                    // Yields Angina at 29 (third arg 2), 30 (0), 29 (1), 32 (2) and 32 (1). The
                    // block from 35 repeats this shape as 35, 36, 35, 38 and 38.
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove + 1, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove + 3, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove + 3, 1));


                    timeMove = 35;
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove + 1, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove + 3, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove + 3, 1));


                }
            ));

            AddWave(new WaveData(pointId, timeStart + 270, (WaveData _unitData) =>
                {
                    timeMove = 0;
                    // Flu at 0 on 1 and 2, then on third argument 0 at 2 and 4. The block from 6
                    // adds Flu at 6, 6 and 8.
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove + 2, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove + 4, 0));

                    timeMove = 6;
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 1));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove + 2, 1));

                    timeMove = 10;
                    // Gives Cold triples at 10, 12 and 14. timeMove ends at 13 and is overwritten
                    // by 15 below.
                    for (float i = 0; i < 3; i++)
                    {
                        _unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeMove, 1));
                        _unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeMove, 0));
                        _unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeMove, 2));
                        timeMove++;
                    }

                    timeMove = 15;
                    // Flu at 15 (2), 16 (0) and 15 (1). The block from 20 repeats this as 20, 21
                    // and 20.
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove + 1, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 1));


                    timeMove = 20;
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 2));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove + 1, 0));
                    _unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 1));
                }
                 , true
            ));
        }
    }
}
