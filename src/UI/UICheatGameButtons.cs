/*
 * Debug panel, shown only when the debug config enables cheat buttons: one button marks every
 * level unlocked and reopens level select, the other wipes saved prefs and game data and returns
 * to the main menu.
 */
using UnityEngine;

namespace UI {
	public class UICheatGameButtons : MonoBehaviourAG {
		public tk2dUIItem unlockButton = null;
		public tk2dUIItem resetButton = null;

		void Awake() {
			SetActive(AutoSerializedAsset<ConfigDebug>.Instance.showCheatButtons);
			
			Assert.IsAssigned(resetButton);
			Assert.IsAssigned(unlockButton);
			
			resetButton.OnClick += OnClickResetButton;
			unlockButton.OnClick += OnClickUnlockButton;
		}

		void OnClickUnlockButton() {
			AutoSerializedAsset<ConfigDebug>.Instance.allLevelsUnlocked = true;

			LevelSelect.LevelSelectController.LoadMenu(null);
		}
		
		void OnClickResetButton() {
			// save data
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
			
			Singleton<GameData>.GetInstance().Reset();
			// Cleared after the wipe so an earlier unlock cheat does not carry into the fresh
			// save.
			AutoSerializedAsset<ConfigDebug>.Instance.allLevelsUnlocked = false;
			
			MainMenuController.LoadMenu(null);
		}
	}
}
