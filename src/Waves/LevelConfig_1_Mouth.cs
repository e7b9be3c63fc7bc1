/*
 * Sets up the first mouth level. SetupLevel writes low static building caps, player values, a
 * score array, the wave price, diamonds and one restriction. SetupWaves lists six waves on path 0,
 * and a delegate fills each one with Angina and Cold units. SetupHelp builds the tutorial as a
 * sequence of help steps, added in order, each triggered by a HelpEvent. The tutorial switches the
 * speed multiplier off when the HUD loads and back on only after the step that explains it.
 */
using System;
using UnityEngine;
using NewUnits;

namespace Waves
{
	public class LevelConfig_1_Mouth : WaveConfig
	{
		public LevelConfig_1_Mouth() : base()
		{}
		protected override void SetupLevel()
		{
			this.SetLevelNameLocalized("Level_1_Mouth");
			
			this.SetHeroPanelOritentation(UI.Heroes.HeroPanel.Orientation.Top);
			
			// These static caps are shared with every level config; they overwrite whatever an
			// earlier level set, for example the 10 each set by the brain level.
			Buildings.OxygenBuilding.maxLevel = 1;
			Buildings.BloodElevator.maxLevel = 0;
			Buildings.ShootingBuilding.maxLevel = 0;
			Buildings.VitamineBuilding.maxLevel = -1;
			Buildings.ArtilleryBuilding.maxLevel = -1;
			
			this.player.Set(20, 100);
			this.SetScore(new int[]{15,1,1});
			this.priceForNextWave = 25;
			this.SetDiamonds(50, 60);
			AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes,"AL_Restriction_WaveType_Easy"));
		}
		protected override void SetupWaves()
		{
			int pathIndex = 0;
			// Wave times are Time plus offsets: 26, 41, 58, 81, 97 and 121. The last two add 65
			// plus an extra offset on top of the base 16.
			float Time = 16f;
			AddWave(new WaveData(pathIndex, Time + 10f , delegate(WaveData _unitData)
			                     {
				// Each delegate fills its wave through AddUnit. These three units are the opening
				// group that the next three waves repeat and then add to.
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 0, 2, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 1, 0, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 0, 1, -1));
			}));
			AddWave(new WaveData(pathIndex, Time + 25f , delegate(WaveData _unitData)
			                     {
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 0, 2, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 1, 0, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 0, 1, -1));
				
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 4, 2, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 3, 0, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 4, 1, -1));				
				
			}));
			// Eight units: the six from the previous wave plus two more.
			AddWave(new WaveData(pathIndex, Time + 42f , delegate(WaveData _unitData)
			                     {         
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 0, 2, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 1, 0, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 0, 1, -1));
				
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 4, 2, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 3, 0, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 4, 1, -1));

				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 5, 2, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 5, 1, -1));
			}));
			AddWave(new WaveData(pathIndex, Time + 65f , delegate(WaveData _unitData)
			                     {  
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 0, 2, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 1, 0, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 0, 1, -1));
				
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 4, 2, -1));
				// Cold units appear here for the first time, taking some slots that held Angina in
				// the previous wave.
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 3, 0, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 4, 1, -1));

				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 6, 2, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 6, 1, -1));
			}));
			AddWave(new WaveData(pathIndex, Time + 16f + 65f , delegate(WaveData _unitData)
			                     {    
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0, 2, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 1, 0, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 0, 1, -1));				
				
			}));
			AddWave(new WaveData(pathIndex, Time + 40f + 65f , delegate(WaveData _unitData)
			                     {				
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 0, 2, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 1, 0, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 0, 1, -1));
				
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 3, 2, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 3, 1, -1));
				
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 6, 2, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Angina, 5, 0, -1));
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 6, 1, -1));
				
				_unitData.AddUnit(new UnitData(UnitTypes.Cold, 9, 0, -1));
			},true)); 
		}
		protected override void SetupHelp()
		{
			// base.SetupHelp runs first, before any handler or step is added to helpController.
			base.SetupHelp();
			
			UI.Help.HelpStep s = null;
			
			// Hides the speed multiplier as soon as the HUD loads. It stays hidden until the
			// after-step action of the speed-multiplier mentor step turns it back on.
			helpController.OnHUDLoaded += delegate {
				HUD.SpeedMultiplier.GetInstance().SetActive(false);
			};
			
			
			// Steps run in the order they are added, and each names the HelpEvent that triggers
			// it. For example, the welcome fires on OnHelpStart with no delay, and the build step
			// follows on OnGameAssistantStepPassed.
			s = new UI.Help.HelpStep(UI.Help.HelpType.GameAssistant,"HP_Mentor_Level1_Welcome",UI.Help.HelpEvent.OnHelpStart,"HP_1_Welcome");
			s.SetDelay(0);
			helpController.AddStep(s);
			
			s = new UI.Help.HelpStep(UI.Help.HelpType.GameAssistant,"HP_Mentor_Level1_BuildBuildings",UI.Help.HelpEvent.OnGameAssistantStepPassed,"HP_1_BuildBuildings");
			s.HideAssistantAfterPass(true);
			helpController.AddStep(s);
			
			helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.Step,"HP_ClickPlaceArrow",UI.Help.HelpEvent.OnGameAssistantStepPassed,"HP_1_ClickPlace"));
			helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.Step,"HP_BuyBuildingArrow",UI.Help.HelpEvent.OnShownControls,"HP_1_BuyBuilding"));
			helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.Step,"HP_WaveIndicatorArrow",UI.Help.HelpEvent.OnBoughtBuilding,"HP_1_WaveIndicator"));
			
			// A WaitForNextStep with no text, which holds the sequence until
			// OnClickedWaveIndicator.
			helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.WaitForNextStep,null,UI.Help.HelpEvent.OnClickedWaveIndicator,string.Empty));
			
			s = new UI.Help.HelpStep(UI.Help.HelpType.GameAssistant,"HP_Mentor_Level1_SpeedMultiplier",UI.Help.HelpEvent.OnWaveLaunchStarted,"HP_1_AboutSpeedMultiplier");
			// Fires with SetDelay(10) after OnWaveLaunchStarted; its after-step action re-enables
			// the speed multiplier that was hidden at HUD load.
			s.SetDelay(10);
			s.SetActionAfterStep(delegate {
				HUD.SpeedMultiplier.GetInstance().SetActive(true);
			});
			helpController.AddStep(s);
			
			helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.Step,"HP_ClickSpeedMultiplier",UI.Help.HelpEvent.OnGameAssistantStepPassed,"HP_1_ClickSpeedMultiplier"));
			helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.WaitForNextStep,null,UI.Help.HelpEvent.OnClickedSpeedMultiplier,"HP_1_ClickSpeedMultiplier",1f));
			
			s = new UI.Help.HelpStep(UI.Help.HelpType.GameAssistant,"HP_Mentor_Level1_UseBonusBomb",UI.Help.HelpEvent.OnWaitForNextStep,"HP_1_UseBombBonus");
			s.HideAssistantAfterPass(true);
			s.SetDelay(5);
			// Activates bonus slot 0 and charges it, so the bomb can be used when the following
			// steps ask the player to click it and place it.
			s.SetActionAfterStep(delegate {
				Bonuses.BonusController.GetInstance().SetBonusActive(0,true).SetCharged();
			});			
			helpController.AddStep(s);			
			
			helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.Step,"HP_ClickBombBonus",UI.Help.HelpEvent.OnGameAssistantStepPassed,"HP_1_ClickBombBonus"));
			helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.Step,"HP_SetBombPosition",UI.Help.HelpEvent.OnClickedBombBonus,"HP_1_ClickBombBonus"));
			helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.WaitForNextStep,null,UI.Help.HelpEvent.OnSetBombOnPosition,"HP_1_SetBomt"));
		}
	}
}
