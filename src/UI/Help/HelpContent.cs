/*
 * Help page base that adds a title mesh. SetTitle writes the localized value for an ID and ignores
 * a missing mesh or a null ID.
 */
using UnityEngine;

namespace UI.Help
{
	public class HelpContent : Tips.TipContentBase
	{
		public tk2dTextMesh title;

		#region Init
		protected override void Awake()
		{		
			base.Awake();
		}
		#endregion

		protected void SetTitle(string _localizationID)
		{		
			if(title == null || _localizationID == null)
				return;

			title.text = localization.GetValue(_localizationID);
		}
	}
}
