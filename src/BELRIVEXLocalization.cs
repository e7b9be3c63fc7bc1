/*
 * Resolves localized strings and JSON blocks for the current language. It keeps two files: an
 * English file used as a fallback, and a file chosen by LangID or by a debug-config override.
 * Loading runs lazily on the first lookup, and the loaded flag keeps it to a single run. When
 * LanguageSwitcher.useNativeLanguage is off, every lookup reads English only; otherwise each key
 * is tried in the selected language first and then in English.
 */
using System;
using Libs;
using UI;
using UnityEngine;

public class BELRIVEXLocalization : Localization
{
	public BELRIVEXLocalization.Localizations langIDEnum
	{
		get
		{
			// Enum.Parse matches LangID against the member names of Localizations, so "de" gives
			// Localizations.de.
			return (BELRIVEXLocalization.Localizations)Enum.Parse(typeof(BELRIVEXLocalization.Localizations), base.LangID);
		}
	}

	protected override void LoadLocalizations()
	{
		if (this.localizationsLoaded)
		{
			return;
		}
		this.AssignLocalizations();
		this.defaultLocalization = new BELRIVEXLocalizationFile("Localizations/en");
		string filePath = "Localizations/" + base.LangID;
		// A nonzero debug-config localization overrides LangID: its string form names the file,
		// and that string with any "Localizations." prefix removed becomes the new LangID.
		if ((int)AutoSerializedAsset<ConfigDebug>.Asset.localization != 0)
		{
			filePath = "Localizations/" + AutoSerializedAsset<ConfigDebug>.Asset.localization.ToString();
			base.LangID = AutoSerializedAsset<ConfigDebug>.Asset.localization.ToString().Replace("Localizations.", string.Empty);
		}
		this.localizationsLoaded = true;
		this.localization = new BELRIVEXLocalizationFile(filePath);
	}

	public JSONObject GetJSONObject(string _key)
	{
		if (this.defaultLocalization == null)
		{
			this.LoadLocalizations();
		}
		if (this.defaultLocalization == null || this.localization == null)
		{
			return null;
		}
		if (!LanguageSwitcher.useNativeLanguage)
		{
			return this.defaultLocalization.GetJSONObject(_key);
		}
		object obj = this.localization.GetJSONObject(_key);
		if (obj == null)
		{
			obj = this.defaultLocalization.GetJSONObject(_key);
			if (obj == null)
			{
				return null;
			}
		}
		if (obj is JSONObject)
		{
			return (JSONObject)obj;
		}
		return null;
	}

	public override string GetValue(string _key, object _param = null)
	{
		if (this.defaultLocalization == null)
		{
			this.LoadLocalizations();
		}
		if (this.defaultLocalization == null || this.localization == null)
		{
			return null;
		}
		if (!LanguageSwitcher.useNativeLanguage)
		{
			return this.defaultLocalization.GetValue(_key, _param);
		}
		string text = this.localization.GetValue(_key, _param);
		if (text == null)
		{
			text = this.defaultLocalization.GetValue(_key, _param);
			if (text == null)
			{
				return null;
			}
		}
		return text;
	}

	public string GetValueANSIOnly(string _key, object _param = null)
	{
		if (this.IsANSILang)
		{
			return this.GetValue(_key, _param);
		}
		if (this.defaultLocalization == null)
		{
			this.LoadLocalizations();
		}
		// For languages outside the ANSI pair, this reads the English file whatever
		// useNativeLanguage is set to.
		return this.defaultLocalization.GetValue(_key, _param);
	}

	public bool IsANSILang
	{
		get
		{
			// Only English and Czech count as ANSI; any other ID, such as "ru" or "zh", takes the
			// English route in GetValueANSIOnly.
			return base.LangID == "en" || base.LangID == "cs";
		}
	}

	protected BELRIVEXLocalizationFile defaultLocalization;

	protected BELRIVEXLocalizationFile localization;

	private bool localizationsLoaded;

	public enum Localizations
	{
		None,
		en,
		cs,
		de,
		ru,
		it,
		es,
		br,
		fr,
		zh,
		jp
	}
}
