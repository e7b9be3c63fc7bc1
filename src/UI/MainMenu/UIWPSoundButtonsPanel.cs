/*
 * Sound panel with a sound effects toggle and buttons that raise and lower the music volume. It
 * keeps its own copy of the volume and writes it to the SoundManager after every click.
 */
using UnityEngine;

namespace UI.MainMenu
{
	public class UIWPSoundButtonsPanel : UISoundButtonsPanel {

		public tk2dUIToggleButton soundButton;
		public tk2dUIItem musicUpButton;
		public tk2dUIItem musicDownButton;

		/// <summary>
		/// Upper limit for the music volume; the lower limit is 0.
		/// </summary>
		private float _initMusicVolume = 1;
		private float _currMusicVolume;
			
		protected override void Start () {

			base.Start();

			Assert.IsAssigned(soundButton);
			Assert.IsAssigned(musicUpButton);
			Assert.IsAssigned(musicDownButton);

			soundButton.OnToggle += OnToggle;
			soundButton.IsOn = sound.soundEnabled;
			
			musicUpButton.OnClickUIItem += OnClick;
			musicDownButton.OnClickUIItem += OnClick;
			
			_currMusicVolume = sound.musicVolume;
			
			UpdateMusicVolume();
		}

		protected override void OnToggle(tk2dUIToggleButton button)
		{			
			base.OnToggle(button);

			switch (button.name) {
			case "SoundButton" : 
				sound.soundEnabled = button.IsOn; 
				break;
			}
		}
		
		protected override void OnClick(tk2dUIItem button)
		{
			base.OnClick (button);

			switch (button.name) {
			case "MusicUp":
				// Steps up by 0.1 and clamps to the limit: from 0.95 one press gives 1.05, which
				// is clamped to 1.
				if (_currMusicVolume<_initMusicVolume) {
					_currMusicVolume += 0.1f;
				}
				
				if (_currMusicVolume>=_initMusicVolume) {
					_currMusicVolume = _initMusicVolume;
				}
				break;
			case "MusicDown":
				if (_currMusicVolume>0) {
					_currMusicVolume -= 0.1f;
				}
				
				// Negative results are clamped, so 0.05 minus 0.1 gives 0.
				if (_currMusicVolume<0) {
					_currMusicVolume = 0;
				}
				break;
			}

			UpdateMusicVolume();
		}

		private void UpdateMusicVolume()
		{
			sound.musicVolume = _currMusicVolume;
		}
		
	}
}
