/*
 * Configures one level by overriding three WaveConfig hooks. SetupLevel writes level-wide
 * settings: building caps, the player's starting values, the wave price, diamonds and one
 * restriction. SetupWaves registers eighteen WaveData objects, each holding a direction, an
 * absolute start time and a lambda that appends UnitData entries to the list it receives.
 * SetupHelp appends an ordered tutorial to helpController, and the order of its AddStep calls is
 * the order of the tutorial. All waves share one direction and one startDelay, and several lambdas
 * share the captured local timeMove.
 */
using System;
using UI.AboutLevel;
using NewUnits;
using Help = UI.Help;

namespace Waves
{
	/// <summary>
	/// Level ([Lung] 3/5) configuration
	/// </summary>
	public class LevelConfig_3_Lung : WaveConfig {
		/// <summary>
		/// The constructor does no work; all configuration comes from the overridden hooks below.
		/// </summary>
		public LevelConfig_3_Lung() { 
		}

		/// <summary>
		/// Writes only fixed values here: a localized name key, per-building maxLevel caps, the
		/// player's health and start points, the wave price, a diamond pair and one restriction.
		/// </summary>
		protected override void SetupLevel () {
			SetLevelNameLocalized("Level_3_Lung");

			// The oxygen building may reach level 3, while the blood elevator and shooting
			// building stop at 1.
			Buildings.OxygenBuilding.maxLevel = 3;
			Buildings.BloodElevator.maxLevel = 1;
			Buildings.ShootingBuilding.maxLevel = 1;
			// The vitamine and artillery buildings get -1 rather than a non-negative cap like the
			// three above; the value is stored as-is for whatever reads maxLevel.
			Buildings.VitamineBuilding.maxLevel = -1;
			Buildings.ArtilleryBuilding.maxLevel = -1;

			player.Set(	20f,		// health of main unit
			           340);	// start points

			priceForNextWave = 30;
			SetDiamonds (70, 80);

			// The restriction carries only its kind, WaveTypes, and a localization key.
			AddRestriction(new GameRestriction(GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Easy"));
		}

		/// <summary>
		/// Waves are registered in AddWave call order. With startDelay at 20, the eighteen start
		/// times are 30, 55, 80, 100, 135, 165, 200, 230, 260, 285, 315, 350, 385, 390, 420, 450,
		/// 485 and 535. Each UnitData gets a unit type, a float and an int that is always 0, 1 or 2
		/// in this method.
		/// </summary>
		protected override void SetupWaves () {
			// Every start time is startDelay plus a constant, so changing this value shifts all
			// eighteen waves equally and keeps the gaps between them.
			float startDelay = 20f;
			// A single direction value, never reassigned, so every wave uses 0.
			int direction = 0;
			// This one variable is captured by several lambdas, so they all read and write the
			// same storage. Each lambda that uses it assigns it before reading, so a value left
			// behind by another wave never carries over, whatever order the lambdas run in.
			float timeMove = 0f;

			AddWave(new WaveData(	direction,
			                     startDelay + 10,	// startTime
			                     (_unitData) => {
				// Wave 1 starts at 30: three Angina on ints 2, 0, 1, then three Cold with floats
				// 3, 2, 3 on the same ints.
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 1f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 0f, 1));
				
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 3f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 2f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 3f, 1));
			}));


			// 2
			AddWave(new WaveData(	direction,
			                     startDelay + 35,	// startTime
			                     (_unitData) => {
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 1f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 1));
				
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 3f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 2f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 3f, 1));

				// This seventh Cold sits alone on int 0 at float 6, after the two triplets.
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 6f, 0));
			}));


			// 3
			AddWave(new WaveData(	direction,
			                     startDelay + 60,	// startTime
			                     (_unitData) => {
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 1f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 2f, 0));

				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 5f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 4f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 5f, 1));

				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 8f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 7f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 8f, 1));
			}));
			
			
			// 4
			AddWave(new WaveData(	direction,
			                     startDelay + 80,	// startTime
			                     (_unitData) => {
				timeMove = 0;
				// Each of the fourteen iterations adds two Angina, one on int 1 and one on int 2,
				// for 28 units. timeMove grows by 0.5 after every iteration, so the float is i
				// plus 0.5i, that is 1.5i: 0, 1.5, 3 and so on up to 19.5 at i=13.
				for(int i=0; i<14; ++i) {
					_unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove+i, 1));
					_unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove+i, 2));
					timeMove += 0.5f;
				}
			}));

			
			// 5
			AddWave(new WaveData(	direction,
			                     startDelay + 115,
			                     (_unitData) => {
				timeMove = 0;
				// Each of the six iterations adds a Cold on ints 1, 0 and 2, for 18 units.
				// timeMove grows by 3 after i=0 and after i=3, so the floats are 0, 4, 5, 6, 10
				// and 11.
				for(int i=0; i<6; ++i) {
					// cold x3
					_unitData.AddUnit(new UnitData(UnitTypes.Cold, timeMove+i, 1));
					_unitData.AddUnit(new UnitData(UnitTypes.Cold, timeMove+i, 0));
					_unitData.AddUnit(new UnitData(UnitTypes.Cold, timeMove+i, 2));
					// The increment comes after the adds, so it only affects later iterations. At
					// i=3 the float is still 3+3=6, and only i=4 sees timeMove at 6, giving 10.
					if (i%3 == 0)
						timeMove += 3;
				}
			}));

			AddWave(new WaveData(	direction,
			                     startDelay + 145,
			                     (_unitData) => {
				timeMove = 0;
				// timeMove is 0 here, so the two Flu on int 0 get floats 0 and 1.
				_unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove+1, 0));
			}));

			AddWave(new WaveData(	direction,
			                     startDelay + 180,
			                     (_unitData) => {
				timeMove = 0;
				// Cold at 0 and 1, then Nicotine at 5 and 6, all on int 0. The gap of 4 separates
				// the two pairs.
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, timeMove, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, timeMove+1, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, timeMove+5, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, timeMove+6, 0));
			}));
			
			
			AddWave(new WaveData(	direction,
			                     startDelay + 210,
			                     (_unitData) => {
				timeMove = 0;
				// angina x3 + cold in each
				for(int i=0; i<2; ++i) {
					// Two rounds of three Angina at floats 0 and 1. Then timeMove is set to 4 for
					// two rounds of three Cold at 4 and 5, and to 14 for a single Flu, giving 13
					// units.
					_unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove+i, 1));
					_unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove+i, 0));
					_unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove+i, 2));
				}
				
				timeMove = 4;
				for(int i=0; i<2; ++i) {
					_unitData.AddUnit(new UnitData(UnitTypes.Cold, timeMove+i, 1));
					_unitData.AddUnit(new UnitData(UnitTypes.Cold, timeMove+i, 0));
					_unitData.AddUnit(new UnitData(UnitTypes.Cold, timeMove+i, 2));
				}
				
				// boss
				timeMove = 14;
				_unitData.AddUnit(new UnitData(UnitTypes.Flu, timeMove, 0));
			}));
			
			
			
			// 9
			AddWave(new WaveData(	direction,
			                     startDelay + 240,
			                     (_unitData) => {
				timeMove = 0;
				// Same pattern as the fourth wave: 28 Angina at floats 1.5i on ints 1 and 2.
				for(int i=0; i<14; ++i) {
					_unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove+i, 1));
					_unitData.AddUnit(new UnitData(UnitTypes.Angina, timeMove+i, 2));
					timeMove += 0.5f;
				}
			}));
			
			
			
			// 10
			AddWave(new WaveData(	direction,
			                     startDelay + 265,
			                     (_unitData) => {
				// Four Nicotine, all on int 0, one float apart from 1 to 4.
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 1f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 2f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 3f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 4f, 0));
			}));


			// 11
			AddWave(new WaveData(	direction,
			                     startDelay + 295,
			                     (_unitData) => {
				_unitData.AddUnit(new UnitData(UnitTypes.Flu, 0f, 0));			// flu
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 2));			// cold x2
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 1f, 0));		// nicotine x5
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 2f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 3f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 4f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 5f, 0));
			}));

			// 12
			AddWave(new WaveData(	direction,
			                     startDelay + 330,
			                     (_unitData) => {
				_unitData.AddUnit(new UnitData(UnitTypes.Flu, 0f, 0));			// flu
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 2));			// cold x2
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Flu, 5f, 0));			// flu
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 5f, 2));			// cold x2
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 5f, 1));
				// Only one Nicotine follows each flu-and-cold group, at floats 6 and 11.
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 6f, 0));		// nicotine + cold
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 10f, 2));			// cold x2
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 10f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 11f, 0));		// nicotine + cold
			}));
			
			// 13
			AddWave(new WaveData( 	direction,
			                     startDelay + 365,
			                     (_unitData) => {
				// This wave and the last one are the only two built with a fourth argument, true.
				// Entries here are not added in increasing float order: Cold at 12 comes right
				// after Cold at 8, and the Angina are added as 14, 12, 13.
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 2f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 3f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 4f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 8f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 12f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 9f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 10f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 11f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 12f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 13f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 14f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 12f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 13f, 0));
			},
			                     true));
			
			
			// 14
			AddWave(new WaveData( 	direction,
			                     startDelay + 370,
			                     (_unitData) => {
				// Starts at 390, only 5 after the previous wave at 385. That is the smallest gap
				// between start times in this method, while the previous wave's floats run up to
				// 14.
				_unitData.AddUnit(new UnitData(UnitTypes.Flu, 0f, 0));			// flu
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 2));			// cold x2
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 1f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 2f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 3f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 4f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 3f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 4f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 5f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 6f, 0));
			}));
			
			// 15
			AddWave(new WaveData( 	direction,
			                     startDelay + 400,
			                     (_unitData) => {
				// The ints repeat 1, 0, 2, 0, so int 0 gets four of the nine Cold and ints 1 and 2
				// get the rest.
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 1));		// x9
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 1f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 2f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 3f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 4f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 5f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 6f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 7f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 8f, 1));
			}));
			
			// 16
			AddWave(new WaveData( 	direction,
			                     startDelay + 430,
			                     (_unitData) => {
				// The Cold floats stop at 5 and the Nicotine floats begin at 10, which leaves a
				// gap of 5.
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 1));		// x6
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 1f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 2f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 3f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 4f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 5f, 0));
				
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 10f, 0));	// x7
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 11f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 12f, 0));
				// The last four Nicotine are paired on ints 1 and 2 at floats 13 and 14, while the
				// first three are alone on int 0.
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 13f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 13f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 14f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 14f, 2));
			}));
			
			// 17
			AddWave(new WaveData( 	direction,
			                     startDelay + 465,
			                     (_unitData) => {
				// Ints 1 and 2 each get Cold at floats 0 to 2. Then a Flu at 5 and two Cold at 6
				// and 7 follow on int 0, for nine units in all.
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 1f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 2f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 1f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 2f, 2));
				
				_unitData.AddUnit(new UnitData(UnitTypes.Flu, 5f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 6f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 7f, 0));
			}));
			
			
			// 18
			AddWave(new WaveData( 	direction,
			                     startDelay + 515,
			                     (_unitData) => {
				
				// 1st wave
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0f, 0));
				// The last wave starts at 535 and, like the thirteenth, passes true. With 29
				// entries it is the largest wave in this method, one more than the looped waves.
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 1f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 2f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 3f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 4f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 5f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 6f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 7f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 8f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 9f, 0));
				
				// The Nicotine pairs on ints 1 and 2 at floats 3 and 6 overlap the ten Cold on int
				// 0 that run from 0 to 9.
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 3f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 3f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 6f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 6f, 2));
				
				// Three triplets at floats 14, 16 and 18, each a Nicotine on int 0 with Cold on
				// ints 1 and 2.
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 14f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 14f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 14f, 2));

				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 16f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 16f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 16f, 2));

				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 18f, 1));
				_unitData.AddUnit(new UnitData(UnitTypes.Nicotine, 18f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 18f, 2));
				
				// 2nd wave
				
				_unitData.AddUnit(new UnitData(UnitTypes.Flu, 21f, 1));
				// The Flu come in two groups: three at floats 21 and 22, then three on int 0 at
				// 27, 28 and 29.
				_unitData.AddUnit(new UnitData(UnitTypes.Flu, 21f, 2));
				_unitData.AddUnit(new UnitData(UnitTypes.Flu, 22f, 0));
				
				// 3rd wave
				
				_unitData.AddUnit(new UnitData(UnitTypes.Flu, 27f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Flu, 28f, 0));
				_unitData.AddUnit(new UnitData(UnitTypes.Flu, 29f, 0));
			},
			                     true));
		}

		/// <summary>
		/// The base hook runs before any step here is added. Each HelpStep gets a type, a key, the
		/// HelpEvent it waits for and an id, and WaitForNextStep steps pass null as the key.
		/// Reordering the AddStep calls reorders the tutorial.
		/// </summary>
		protected override void SetupHelp() {
			base.SetupHelp();
			// A single local is reused for each step that needs a setup call before AddStep; the
			// other steps are built inline.
			Help.HelpStep helpStep = null;

			// Start level
			helpController.AddStep(new Help.HelpStep(Help.HelpType.GameAssistant, "HP_Mentor_Level3_ClosedPlatforms_1", Help.HelpEvent.OnHelpStart, "HP_3_ClosedPlatforms_1"));

			// The second and third mentor steps both wait on OnGameAssistantStepPassed, so each
			// follows the one before it passing.
			helpController.AddStep(new Help.HelpStep(Help.HelpType.GameAssistant, "HP_Mentor_Level3_ClosedPlatforms_2", Help.HelpEvent.OnGameAssistantStepPassed, "HP_3_ClosedPlatforms_2"));


			helpStep = new Help.HelpStep(Help.HelpType.GameAssistant, "HP_Mentor_Level3_ClosedPlatforms_3", Help.HelpEvent.OnGameAssistantStepPassed, "HP_3_ClosedPlatforms_3");
			// The assistant is hidden once the last mentor step of this sequence passes, before
			// the Step-type prompts about the locked place begin.
			helpStep.HideAssistantAfterPass(true);
			helpController.AddStep(helpStep);

			// 1. Текст внизу в помощнике "Нажми чтобы купить"
			helpController.AddStep(new Help.HelpStep(Help.HelpType.Step, "HP_ClickOnLockedPlace_Level3", Help.HelpEvent.OnGameAssistantStepPassed, "HP_3_ClickOnLockedPlace"));

			// 2. Ждет OnShownControls
			helpController.AddStep(new Help.HelpStep(Help.HelpType.Step, "HP_BuyLockedPlace_Level3", Help.HelpEvent.OnShownControls, "HP_3_BuyLockedPlace"));

			// 2.5. После ждет OnBoughtLockedPlatform чтобы вернуть текст
			helpController.AddStep(new Help.HelpStep(Help.HelpType.Step, "HP_ClickOnLockedPlace_Level3", Help.HelpEvent.OnBoughtLockedPlatform, "HP_3_BoughtLockedPlace"));

			// 3. Ждет OnBoughtBuilding
			helpController.AddStep(new Help.HelpStep(Help.HelpType.WaitForNextStep, null, Help.HelpEvent.OnBoughtBuilding, "HP_3_BoughtBuilding"));


			// (6я волна) Указывает на бонус, появляется окно
			helpStep = new Help.HelpStep(Help.HelpType.GameAssistant, "HP_Mentor_Level3_UseBonusAdrenaline_1", Help.HelpEvent.OnWaveLaunchStarted, "HP_3_LaunchedWave6", 6);
			// This step also passes the extra value 6 and waits on OnWaveLaunchStarted. After it,
			// bonus index 2 is activated and SetCharged is called on whatever SetBonusActive
			// returns, ahead of the steps whose keys refer to the Adrenaline bonus.
			helpStep.SetActionAfterStep(delegate() {
				Bonuses.BonusController.GetInstance().SetBonusActive(2, true).SetCharged();
			});
			helpController.AddStep(helpStep);

			// Ждет OnGameAssistantStepPassed
			helpStep = new Help.HelpStep(Help.HelpType.GameAssistant, "HP_Mentor_Level3_UseBonusAdrenaline_2", Help.HelpEvent.OnGameAssistantStepPassed, "HP_3_UseBonusAdrenaline");
			// As with the closed-platform sequence, the assistant is hidden after this second
			// mentor step, before the Step-type prompts about clicking and placing the bonus.
			helpStep.HideAssistantAfterPass(true);
			helpController.AddStep(helpStep);

			// Ждем нажатие на бонус
			helpController.AddStep(new Help.HelpStep(Help.HelpType.Step, "HP_ClickAdrenalineBonus", Help.HelpEvent.OnGameAssistantStepPassed, "HP_3_ClickAdrenalineBonus"));


			// Меняем текст
			helpController.AddStep(new Help.HelpStep(Help.HelpType.Step, "HP_AdrenalinePosition_Level3", Help.HelpEvent.OnClickedAdrenalineBonus, "HP_3_SetAdrenalineBonus"));


			// Последний шаг
			helpController.AddStep(new Help.HelpStep(Help.HelpType.WaitForNextStep, null, Help.HelpEvent.OnSetAdrenalineOnPosition, "HP_3_End"));
		}
	}
}
