using UnityEngine;

/// <summary>
/// Fills a text mesh with the text under localizationID when it starts.
/// </summary>
public class LocalizedTextMesh : MonoBehaviour
{
	public tk2dTextMesh textMesh;
	public string localizationID;

	protected virtual Localization localization
	{
		get { return Localization.GetInstance(); }
	}

	protected virtual void Start()
	{
		if (textMesh == null)
			textMesh = GetComponent<tk2dTextMesh>();

		// With no id there is nothing to look up, and the text set in the scene stays.
		if (string.IsNullOrEmpty(localizationID))
			return;

		SetTextValue();
	}

	protected virtual void SetTextValue()
	{
		if (textMesh != null)
			textMesh.text = localization.GetValue(localizationID);
	}
}
