/*
 * Sound panel with separate on/off toggles for sound effects and music. Each toggle is set from
 * the SoundManager and writes its value back to it.
 */
using UnityEngine;

namespace UI.MainMenu
{
	public class UIAllSoundButtonsPanel : UISoundButtonsPanel {

		public tk2dUIToggleButton soundButton;
		public tk2dUIToggleButton musicButton;

		protected override void Awake()
		{
			base.Awake();
			
			soundButton.OnToggle += OnToggle;
			soundButton.IsOn = sound.soundEnabled;
			
			musicButton.OnToggle += OnToggle;
			musicButton.IsOn = sound.musicEnabled;
		}

		protected override void OnClick(tk2dUIItem button)
		{
			base.OnClick (button);
		}

		protected override void OnToggle(tk2dUIToggleButton button)
		{			
			base.OnToggle(button);

			// Toggles are matched by GameObject name, and other names change nothing.
			switch (button.name) {
			case "SoundButton" : 
				sound.soundEnabled = button.IsOn;
				break;
			case "MusicButton" : 
				sound.musicEnabled = button.IsOn;
				break;
			}
		}
	}
}
