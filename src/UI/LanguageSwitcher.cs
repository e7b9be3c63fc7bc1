/*
 * Lets the player choose between the current localization language and English, stores the choice
 * in PlayerPrefs and shows the chosen language code on a toggle button.
 */
using UnityEngine;

namespace UI
{
	public class LanguageSwitcher : MonoBehaviourAG {

		private const string _nativeLangKey = "LS_Use_Native_Lang";

		public tk2dTextMesh buttonText;
		public tk2dUIToggleButton toggle;

		/// <summary>
		/// Defaults to true when the key was never saved, and is stored as 1 or 0.
		/// </summary>
		public static bool useNativeLanguage {
			get { 
				if (! PlayerPrefs.HasKey(_nativeLangKey) ) 
					return true;

				return PlayerPrefs.GetInt(_nativeLangKey) == 1; 
			}
			set { 
				PlayerPrefs.SetInt( _nativeLangKey, value ? 1 : 0 ); 
			}
		}

		private BELRIVEXLocalization localization {
			get { return MonoSingleton<BELRIVEXLocalization>.Instance; }
		}

		void Start () {

			Assert.IsAssigned(toggle);
			
			if (localization.LangID=="en") {
				// hide button
				SetActive(false);
			}

			toggle.IsOn = useNativeLanguage;
			toggle.OnToggle += OnToggle;

			UpdateText();
		}

		private void OnToggle(tk2dUIToggleButton toggle)
		{
			useNativeLanguage = toggle.IsOn;
			UpdateText();
		}
		
		private void UpdateText() {
			if (buttonText == null) return;
			
			// For example, LangID "de" shows "DE" when the native language is chosen.
			buttonText.text = (useNativeLanguage ? localization.LangID : "EN").ToUpper();
		}
	}
}
