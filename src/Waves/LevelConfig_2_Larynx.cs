/*
 * Sets up one level of a wave-based game by overriding three WaveConfig hooks. SetupLevel sets the
 * level name, player values, per-building level caps, the wave price, the diamond values and a
 * restriction. SetupWaves registers eighteen waves. Each wave gets a lambda that fills the
 * WaveData it is handed with UnitData entries, and all of those lambdas share the captured locals
 * of that method. SetupHelp adds tutorial steps to helpController in order, each tied to a
 * HelpEvent, with the last mentor step arming a bonus for the click steps that follow.
 */
namespace Waves
{
	using System;
	using Buildings;
	using NewUnits;
    using Bonuses;
    using UI.Help;
    using UI.AboutLevel;

	/// <summary>
	/// Level-specific WaveConfig that holds no state of its own. All of its data goes into the base
	/// class through AddWave, AddRestriction, SetDiamonds, player and helpController.
	/// </summary>
	public class LevelConfig_2_Larynx : WaveConfig
	{
		protected override void SetupLevel()
		{
			// The argument is a localization key, not display text.
			SetLevelNameLocalized("Level_2_Larynx");
			player.Set(20, 300);
			// These caps are static fields assigned from a level config, so they keep these values
			// after this level ends until other code assigns them again. Every building type that
			// matters here must be set explicitly, or it keeps whatever cap it had before.
			Buildings.OxygenBuilding.maxLevel = 2;
            Buildings.BloodElevator.maxLevel = 1;
            Buildings.ShootingBuilding.maxLevel = 1;
            // Vitamine and artillery both get -1, while the other three get a positive cap.
            Buildings.VitamineBuilding.maxLevel = -1;
            Buildings.ArtilleryBuilding.maxLevel = -1;

            // prices
            priceForNextWave = 25;
            // Set together with priceForNextWave as the level's economy values.
            SetDiamonds(60, 70);
            // The second argument is a localization key for the restriction's text.
            AddRestriction(new GameRestriction(GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Easy"));
		}

		protected override void SetupWaves()
		{
            // Passed unchanged as the first argument of every WaveData below.
            int type = 0;
            // Added to each wave's own number to form the second WaveData argument. The first wave
            // gets 20 + 10 = 30 and the last gets 20 + 575 = 595. Changing this value shifts every
            // wave by the same amount and keeps their spacing.
            float timeAdd = 20;
            // Captured by every lambda below, so all waves share one variable. Every lambda that
            // reads it assigns it first, which keeps a value left over from another wave's lambda
            // from changing its unit times.
            float timeTemp = 0;

			WaveData wd;
            // This variable is reassigned for each wave. Each WaveData gets the delegate that main
            // holds when the constructor is called, so a later reassignment does not change an
            // earlier wave.
            Action<WaveData> main;

            #region Set Main Unit
            main = (unitData) =>
            {
                // Each UnitData takes a unit type, a float time offset within the wave and an
                // integer as its third argument. Here two Angina share offset 0 with third
                // arguments 2 and 1, and a third comes at offset 1 with 0.
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 1f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 1));
            };
            #endregion
            // Wave 1 at 20 + 10 = 30. The fourth argument is false here. Of the eighteen waves,
            // only waves 5, 10, 14 and 18 pass true.
            wd = new WaveData(type, timeAdd + 10f, main, false, WaveData.Status.None);
            AddWave(wd);

            #region Set Main2 Unit
            // Repeats wave 1's opening trio, then adds a second group at offsets 3 to 4 that
            // includes the first Cold unit.
            main = (unitData) =>
            {
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 1f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Angina, 4f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 3f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 4f, 1));
            };
            #endregion
            wd = new WaveData(type, timeAdd + 23f, main, false, WaveData.Status.None);
            AddWave(wd);

            #region Set Main3 Unit
            // Four groups at offsets 0 to 1, 3 to 4, 5 and 6 to 8: one Cold trio followed by
            // eleven Angina.
            main = (unitData) =>
            {
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 1f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Angina, 4f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 3f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 4f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Angina, 5f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 5f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Angina, 8f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 6f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 8f, 1));
            };
            #endregion
            // Wave 3 at 20 + 44 = 64.
            wd = new WaveData(type, timeAdd + 44f, main, false, WaveData.Status.None);
            AddWave(wd);

            #region Set Main4 Unit
            // Nine Cold units in three groups, at offsets 0 to 1, 3 to 4 and 6 to 7.
            main = (unitData) =>
            {
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 1f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Cold, 4f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 3f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 4f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Cold, 7f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 6f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 7f, 1));
            };
            #endregion
            wd = new WaveData(type, timeAdd + 64f, main, false, WaveData.Status.None);
            AddWave(wd);

            #region Set Main5 Unit
            // Twenty-one units. Mixed trios come first up to offset 7, then Angina triples at 9,
            // 10, 13 and 16, and then single Cold units at 21, 22 and 23, all with third argument
            // 0.
            main = (unitData) =>
            {
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 1f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Angina, 3f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 4f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 3f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Angina, 6f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 7f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 6f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Angina, 9f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 9f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 9f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Angina, 10f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 10f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 10f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Angina, 13f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 13f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 13f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Angina, 16f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 16f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 16f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Cold, 21f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 22f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 23f, 0));
            };
            #endregion
            // Wave 5 at 20 + 90 = 110, the first wave to pass true as the fourth argument.
            wd = new WaveData(type, timeAdd + 90f, main, true, WaveData.Status.None);
            AddWave(wd);

            #region Set Main6 Unit
            // A single Flu unit, the first use of that type in this level.
            main = (unitData) =>
            {
                unitData.AddUnit(new UnitData(UnitTypes.Flu, 0f, 0));
            };
            #endregion
            wd = new WaveData(type, timeAdd + 130f, main, false, WaveData.Status.None);
            AddWave(wd);

            #region Set Main7 Unit
            // Five Angina at offsets 0 to 4 and three Cold at 5 to 7, all with third argument 0,
            // then one Flu at 10 with third argument 2.
            main = (unitData) =>
            {
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 1f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 2f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 3f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 4f, 0));

                unitData.AddUnit(new UnitData(UnitTypes.Cold, 5f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 6f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 7f, 0));

                unitData.AddUnit(new UnitData(UnitTypes.Flu, 10f, 2));
            };
            #endregion
            wd = new WaveData(type, timeAdd + 170f, main, false, WaveData.Status.None);
            AddWave(wd);

            #region Set Main8 Unit
            // The Flu at offset 7 is listed after the Cold at 9, so entries within a lambda are
            // not written in time order.
            main = (unitData) =>
            {
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 1f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Angina, 3f, 2));

                unitData.AddUnit(new UnitData(UnitTypes.Angina, 3f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Cold, 9f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Flu, 7f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 9f, 1));
            };
            #endregion
            wd = new WaveData(type, timeAdd + 210f, main, false, WaveData.Status.None);
            AddWave(wd);

            #region Set Main9 Unit
            // Reset to 0 on each run, so a second run of this lambda does not start from the 15
            // left by the loop below.
            main = (unitData) =>
            {
                timeTemp = 0;
                // The loop counter is a float, so i + timeTemp is a float offset with no cast.
                // Four passes add three Angina each at offsets 0, 1, 2 and 3.
                for(float i = 0f; i < 4; i++)
                {
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 1));
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 0));
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 2));
                }

                // Only offsets 9 and later are used, which leaves a gap after the Angina at 3.
                timeTemp = 9;
                for (float i = 0f; i < 4; i++)
                {
                    unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeTemp, 1));
                    unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeTemp, 0));
                    unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeTemp, 2));
                    // Both timeTemp and i grow each pass, so the offset steps by 3. The passes
                    // give 9, then 11 + 1 = 12, then 13 + 2 = 15, then 15 + 3 = 18.
                    timeTemp += 2;
                }
            };
            #endregion
            wd = new WaveData(type, timeAdd + 240f, main, false, WaveData.Status.None);
            AddWave(wd);

            #region Set Main10 Unit
            // Same opening as wave 8, but the Cold and Flu come earlier (5 to 6 instead of 7 to
            // 9), with a second Flu at 11.
            main = (unitData) =>
            {
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 1f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Angina, 3f, 2));

                unitData.AddUnit(new UnitData(UnitTypes.Angina, 3f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Cold, 6f, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Flu, 5f, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, 6f, 1));

                unitData.AddUnit(new UnitData(UnitTypes.Flu, 11f, 0));
            };
            #endregion
            // Wave 10 at 20 + 270 = 290, the second wave that passes true.
            wd = new WaveData(type, timeAdd + 270f, main, true, WaveData.Status.None);
            AddWave(wd);

            #region Set Main11 Unit
            // Six Angina as two trios at offsets 0 and 1, then a line of six Angina with third
            // argument 0 at offsets 4 through 9.
            main = (unitData) =>
            {
                timeTemp = 0;
                for (float i = 0f; i < 2; i++)
                {
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 1));
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 0));
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 2));
                }

                timeTemp = 4;
                for (float i = 0f; i < 6; i++)
                {
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 0));
                }
            };
            #endregion
            wd = new WaveData(type, timeAdd + 300f, main, false, WaveData.Status.None);
            AddWave(wd);

            #region Set Main12 Unit
            // Three Flu at offsets 0, 0 and 1, then two Angina trios at 8 and 9.
            main = (unitData) =>
            {
                timeTemp = 0;
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp, 1));
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp + 1, 0));

                // timeTemp is a float local, so assigning the int literal 8 widens it implicitly.
                timeTemp = 8;
                for (float i = 0f; i < 2; i++)
                {
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 1));
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 0));
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 2));
                }
            };
            #endregion
            wd = new WaveData(type, timeAdd + 340f, main, false, WaveData.Status.None);
            AddWave(wd);

            #region Set Main13 Unit
            // Same structure as wave 11 with one more trio. The trios fall at 0, 1 and 2, and the
            // line of six covers 3 to 8, so offset 3 begins right after the last trio.
            main = (unitData) =>
            {
                timeTemp = 0;
                for (float i = 0f; i < 3; i++)
                {
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 1));
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 0));
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 2));
                }

                timeTemp = 3;
                for (float i = 0f; i < 6; i++)
                {
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 0));
                }
            };
            #endregion
            wd = new WaveData(type, timeAdd + 370f, main, false, WaveData.Status.None);
            AddWave(wd);

            #region Set Main14 Unit
            // Same as wave 12, except the Angina trios start at 12 instead of 8 and there are
            // three of them, at 12, 13 and 14.
            main = (unitData) =>
            {
                timeTemp = 0;
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp, 1));
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp + 1, 0));

                timeTemp = 12;
                for (float i = 0f; i < 3; i++)
                {
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 1));
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 0));
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 2));
                }
            };
            #endregion
            // Wave 14 at 20 + 400 = 420, the third wave that passes true.
            wd = new WaveData(type, timeAdd + 400f, main, true, WaveData.Status.None);
            AddWave(wd);

            #region Set Main15 Unit
            // Identical to wave 13's lambda: trios at 0 to 2 and a line at 3 to 8.
            main = (unitData) =>
            {
                timeTemp = 0;
                for (float i = 0f; i < 3; i++)
                {
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 1));
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 0));
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 2));
                }

                timeTemp = 3;
                for (float i = 0f; i < 6; i++)
                {
                    unitData.AddUnit(new UnitData(UnitTypes.Angina, i + timeTemp, 0));
                }
            };
            #endregion
            wd = new WaveData(type, timeAdd + 435f, main, false, WaveData.Status.None);
            AddWave(wd);

            #region Set Main16 Unit
            main = (unitData) =>
            {
                // timeTemp is bumped inside the loop, so the two Cold trios fall at offsets 0 and
                // 2 rather than 0 and 1.
                timeTemp = 0;
                for (float i = 0f; i < 2; i++)
                {
                    unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeTemp, 1));
                    unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeTemp, 0));
                    unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeTemp, 2));
                    timeTemp++;
                }

                // Two Flu with third argument 0 at offsets 8 and 11.
                timeTemp = 8f;
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp + 3f, 0));

                // Six Cold at 18 to 20 in staggered pairs. The last one uses third argument 3,
                // where every other entry in this file uses 0, 1 or 2.
                timeTemp = 17;
                unitData.AddUnit(new UnitData(UnitTypes.Cold, timeTemp + 1, 1));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, timeTemp + 2, 1));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, timeTemp + 3, 1));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, timeTemp + 1, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, timeTemp + 2, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Cold, timeTemp + 3, 3));
            };
            #endregion
            wd = new WaveData(type, timeAdd + 460f, main, false, WaveData.Status.None);
            AddWave(wd);

            #region Set Main17 Unit
            // Four Flu at offsets 0, 0, 1 and 2, then three Cold trios at 18, 20 and 22 after the
            // in-loop bump.
            main = (unitData) =>
            {
                timeTemp = 0;
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp, 1));
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp + 1, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp + 2, 0));

                timeTemp = 18;
                for (float i = 0f; i < 3; i++)
                {
                    unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeTemp, 1));
                    unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeTemp, 0));
                    unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeTemp, 2));
                    timeTemp++;
                }
            };
            #endregion
            wd = new WaveData(type, timeAdd + 505f, main, false, WaveData.Status.None);
            AddWave(wd);

            #region Set Main18 Unit
            // Flu pairs at 0 and 10, Cold trios at 20, 22 and 24, then five Angina at 29 to 32.
            main = (unitData) =>
            {
                timeTemp = 0;
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp, 1));
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp, 2));

                timeTemp = 10;
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp, 1));
                unitData.AddUnit(new UnitData(UnitTypes.Flu, timeTemp, 2));

                timeTemp = 20;
                for (float i = 0f; i < 3; i++)
                {
                    unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeTemp, 1));
                    unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeTemp, 0));
                    unitData.AddUnit(new UnitData(UnitTypes.Cold, i + timeTemp, 2));
                    // Offsets run 20, then 21 + 1 = 22, then 22 + 2 = 24. On exit timeTemp is 23,
                    // but the next line replaces it.
                    timeTemp++;
                }

                timeTemp = 29;
                unitData.AddUnit(new UnitData(UnitTypes.Angina, timeTemp, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, timeTemp + 1, 0));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, timeTemp, 1));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, timeTemp + 3, 2));
                unitData.AddUnit(new UnitData(UnitTypes.Angina, timeTemp + 3, 1));
            };
            #endregion
            // Wave 18, the last one, at 20 + 575 = 595. It also passes true as the fourth
            // argument.
            wd = new WaveData(type, timeAdd + 575f, main, true, WaveData.Status.None);
            AddWave(wd);
        }

        /// <summary>
        /// Adds the tutorial steps for this level to helpController in a fixed order.
        /// </summary>
        protected override void SetupHelp()
        {
            // Runs the base setup before this level's own steps are added.
            base.SetupHelp();

            // Holds steps that need HideAssistantAfterPass, SetDelay or SetActionAfterStep before
            // AddStep, since the one-line AddStep calls give no handle to configure them.
            HelpStep step = null;
            // Each HelpStep takes a help type, a localization key (or null), the HelpEvent that
            // triggers it and a final string identifier. This first mentor step is tied to
            // OnHelpStart.
            helpController.AddStep(new HelpStep(HelpType.GameAssistant, "HP_Mentor_Level2_UpgradeBuildings", HelpEvent.OnHelpStart, "HP_2_UpgradeBuildings"));
            // Bound to OnGameAssistantStepPassed, so it follows the mentor step above.
            helpController.AddStep(new HelpStep(HelpType.Step, "HP_ClickOnBuilding_Level2", HelpEvent.OnGameAssistantStepPassed, "HP_2_ClickOnBuilding"));
            helpController.AddStep(new HelpStep(HelpType.Step, "HP_UpgradeBuilding_Level2", HelpEvent.OnShownControls, "HP_2_UpgradeBuilding_Level2"));

            // Bound to OnUpgradedBuilding. HideAssistantAfterPass(true) hides the assistant once
            // the step passes.
            step = new HelpStep(HelpType.GameAssistant, "HP_Mentor_Level2_BuildingUpgraded", HelpEvent.OnUpgradedBuilding, "HP_2_OnUpgradedBuilding");
            step.HideAssistantAfterPass(true);
            helpController.AddStep(step);

            // Bound to OnWaveLaunchStarted, with an extra integer argument of 3 that the other
            // steps do not pass. SetDelay(13) sets a delay of 13 on this step.
            step = new HelpStep(HelpType.GameAssistant, "HP_Mentor_Level2_UseElectroshock", HelpEvent.OnWaveLaunchStarted, "HP_2_UseElectroShock", 3);
            step.HideAssistantAfterPass(true);
            step.SetDelay(13);
            // The action runs after this step and makes bonus 1 active and charged, so the next
            // two steps, which wait for an electroshock bonus click, have a bonus ready in place.
            step.SetActionAfterStep(() =>
            {
                BonusController.GetInstance().SetBonusActive(1, true).SetCharged();
            });
            helpController.AddStep(step);

            helpController.AddStep(new HelpStep(HelpType.Step, "HP_ClickElectroshockBonus", HelpEvent.OnGameAssistantStepPassed, "HP_2_ClickElectroshockBonus"));
            // The closing WaitForNextStep has no text key and waits for
            // OnClickedElectricShockBonus.
            helpController.AddStep(new HelpStep(HelpType.WaitForNextStep, null, HelpEvent.OnClickedElectricShockBonus, "HP_2_End"));
        }
	}
}
