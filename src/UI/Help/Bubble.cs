/*
 * Help speech bubble whose SetText looks up a localization ID in the persistent Localization
 * singleton. It writes the result to its text mesh when one is assigned.
 */
using UnityEngine;

namespace UI.Help
{
	public class Bubble : MonoBehaviourAG
	{
		public tk2dTextMesh text;

		#region Init
		protected virtual void Awake()
		{		
		}
		#endregion

		protected BELRIVEXLocalization localization
		{
			get { return (BELRIVEXLocalization)MonoSingletonPersistent<Localization>.GetInstance(); }
		}

		#region Actions
		public virtual void SetText(string _localizationID)
		{		
			if(text == null)
				return;

			text.text = localization.GetValue(_localizationID);
		}
		#endregion
	}
}
