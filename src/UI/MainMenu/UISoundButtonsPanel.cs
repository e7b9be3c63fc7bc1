/*
 * Base for the sound option panels that gives subclasses the SoundManager and empty virtual hooks
 * for Awake, Start, toggles and clicks.
 */
using UnityEngine;
using SoundEffects;

namespace UI.MainMenu
{
	public class UISoundButtonsPanel : MonoBehaviourAG {

		protected SoundManager sound {
			get { return SoundManager.GetInstance(); }
		}

		protected virtual void Awake(){}
		
		protected virtual void Start() {}
		
		protected virtual void OnToggle(tk2dUIToggleButton button){}

		protected virtual void OnClick(tk2dUIItem button){}
	}
}
