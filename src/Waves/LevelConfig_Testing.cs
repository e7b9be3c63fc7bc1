/*
 * Configures a testing level. SetupLevel raises four building caps to 10, keeps oxygen at 2, sets
 * player values and turns on the debug asset's allUnlimited flag. SetupWaves builds one wave of
 * repeated Pneumococcus blocks, and SetupHelp adds tutorial steps after the base help.
 */
using UnityEngine;
using NewUnits;
using Waves;

namespace Waves {
public class LevelConfig_Testing : WaveConfig
{
	public LevelConfig_Testing() {
	}
		
	protected override void SetupLevel() {
		Buildings.OxygenBuilding.maxLevel = 2;

		Buildings.BloodElevator.maxLevel = 10;
		Buildings.ShootingBuilding.maxLevel = 10;
		Buildings.VitamineBuilding.maxLevel = 10;
		Buildings.ArtilleryBuilding.maxLevel = 10;

		player.Set(20, 999);

		// Asset is reached statically through the generic AutoSerializedAsset type, not through
		// this config.
		AutoSerializedAsset<ConfigDebug>.Asset.allUnlimited = true;
	}

	protected override void SetupWaves() {
		float nextTime = 16;
		float currTime = 0;

		WaveData newData = new WaveData(0, nextTime+currTime);
		newData.SetTimeMove(0);
		newData.SetPathIndex(0);
		// Each pass adds a block, then sets the next value. i = 1 adds the first block after 0 and
		// sets 20, and i = 19 adds a block and sets 380, which no block follows, giving 19 blocks
		// at 0 to 360.
		for(int i = 1; i < 20; i++) {
			newData.SetWaveBlockDefenseCikCak(UnitTypes.Pneumococcus, 8);
			newData.SetTimeMove(i * 20);
		}
		AddNewWave(newData);
	}

	protected override void SetupHelp() {
		base.SetupHelp();

		UI.Help.HelpStep step = null;
		helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.GameAssistant, "HP_Mentor_Level1_Welcome", UI.Help.HelpEvent.OnHelpStart, "HP_1_Welcome", 5f));
		// This step is kept in a variable so HideAssistantAfterPass(true) can be applied before it
		// is added.
		step = new UI.Help.HelpStep(UI.Help.HelpType.GameAssistant, "HP_Mentor_Level1_BuildBuildings", UI.Help.HelpEvent.OnGameAssistantStepPassed, "HP_1_BuildBuildings");
		step.HideAssistantAfterPass(true);
		helpController.AddStep(step);
		helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.Step, "HP_ClickPlaceArrow", UI.Help.HelpEvent.OnGameAssistantStepPassed, "HP_1_ClickPlace"));
		helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.Step, "HP_BuyBuildingArrow", UI.Help.HelpEvent.OnShownControls, "HP_1_BuyBuilding"));
		helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.Step, "HP_WaveIndicatorArrow", UI.Help.HelpEvent.OnBoughtBuilding, "HP_1_WaveIndicator"));
		helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.Step, "HP_ClickSpeedMultiplier", UI.Help.HelpEvent.OnWaveLaunchStarted, "HP_1_ClickSpeedMultiplier", 2));
		helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.Step, "HP_Mentor_Level1_UseBonusBomb", UI.Help.HelpEvent.OnWaveLaunchStarted, "HP_1_UseBombBonus", 3));
	}
}
}
