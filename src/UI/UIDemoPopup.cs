/*
 * Popup loaded as UIDemoPopup rising from the bottom. Once loaded it shows itself after one second
 * through DelayAsyncIndependent, and every assigned button hides it.
 */
using UnityEngine;

namespace UI
{
	public class UIDemoPopup : UIAnimatedWindow<UIDemoPopup>
	{
		public tk2dUIItem[] buttons;

		public static void LoadScene()
		{
			LoadScene("UIDemoPopup", UITransition.FromBottomToTop);
		}
		
		public override void OnLoaded(string _sceneID)
		{
			base.OnLoaded(_sceneID);
			
			Timer.DelayAsyncIndependent(1f, Show);
		}
		
		protected override void Awake()
		{
			base.Awake();
			
			if (buttons != null)
			{
				foreach (var button in buttons)
				{
					if (button != null)
						button.OnClickUIItem += OnClick;
				}
			}
		}
		
		// ------------------------------------
		// buttons handler 
		// ------------------------------------
		private void OnClick(tk2dUIItem obj)
		{
			Hide();
		}
	}
}
