/*
 * Help arrow that starts hidden. Unless autoregister is cleared, it registers itself with the
 * HelpController under its identifier during Awake.
 */
using UnityEngine;

namespace UI.Help
{
	public class InteractiveArrow : Arrow
	{
		public bool autoregister = true;

		//=========================================================================
		// Events
		//=========================================================================
		protected override void Awake ()
		{
			base.Awake ();

			Hide();
			if(autoregister)
				Register();
		}

		protected override void Start ()
		{
			base.Start ();
		}

		//=========================================================================
		// Actions
		//=========================================================================
		public void Register()
		{
			Debug.Log("#Register arrow " + identifier);
			if(helpController != null)
				helpController.RegisterArrow(identifier, this);		
		}
	}
}
