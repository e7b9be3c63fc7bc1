using MelleNex;
using UnityEngine;

public class BELRIVEXLocalizedTextMesh : LocalizedTextMesh
{
	protected override Localization localization
	{
		get
		{
			return MonoSingleton<BELRIVEXLocalization>.Instance;
		}
	}

	protected override void SetTextValue()
	{
		if (this.textMesh != null)
		{
			// The cast holds because the localization getter always returns the BELRIVEXLocalization
			// singleton.
			this.textMesh.text = ((!this.ansiOnly) ? this.localization.GetValue(this.localizationID, null) : ((BELRIVEXLocalization)this.localization).GetValueANSIOnly(this.localizationID, null));
		}
	}

	public bool ansiOnly;
}
