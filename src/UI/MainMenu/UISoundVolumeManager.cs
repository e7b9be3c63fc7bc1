/*
 * Picks which sound options panel is shown: both panels are deactivated first, then only the panel
 * with the music volume buttons is enabled.
 */
using UnityEngine;

namespace UI.MainMenu
{
	public class UISoundVolumeManager : MonoBehaviour {

		public UIWPSoundButtonsPanel wpPlatformPanel;
		public UIAllSoundButtonsPanel allPlatformsPanel;


		void Awake () {

			Assert.IsAssigned(wpPlatformPanel);
			Assert.IsAssigned(allPlatformsPanel);
			
			wpPlatformPanel.SetActive(false);
			allPlatformsPanel.SetActive(false);
			
			// only one options panel for all platforms
			wpPlatformPanel.SetActive(true);
		}
	}
}
