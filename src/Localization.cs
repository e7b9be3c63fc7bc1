using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Persistent base of the game's localization (BELRIVEXLocalization). The game has one localization
/// object, a BELRIVEXLocalization, whichever way it is reached: Localization.GetInstance(),
/// BELRIVEXLocalization.GetInstance(), MonoSingletonPersistent&lt;Localization&gt; or
/// MonoSingleton&lt;BELRIVEXLocalization&gt;. It is abstract, so a plain Localization is never
/// created in its place.
/// </summary>
public abstract class Localization : MonoSingletonPersistent<Localization>
{
	private string _langID;

	/// <summary>
	/// Name of the current language, one of BELRIVEXLocalization.Localizations ("en", "de"...). Read
	/// before anything is loaded, it loads the localizations, which choose it.
	/// </summary>
	public string LangID
	{
		get
		{
			if (_langID == null)
				LoadLocalizations();
			return _langID;
		}
		set { _langID = value; }
	}

	/// <summary>
	/// Finds the BELRIVEXLocalization, or creates it on a new object. It hides the base GetInstance,
	/// which cannot create the abstract Localization.
	/// </summary>
	public static new BELRIVEXLocalization GetInstance()
	{
		if (IsNull)
			new GameObject("Localization").AddComponent<BELRIVEXLocalization>();
		return (BELRIVEXLocalization)MonoSingletonPersistent<Localization>.GetInstance();
	}

	public static new BELRIVEXLocalization Instance
	{
		get { return GetInstance(); }
	}

	/// <summary>
	/// Loads the texts of the current language; it chooses LangID first (AssignLocalizations).
	/// </summary>
	protected abstract void LoadLocalizations();

	/// <summary>
	/// The system's language when the game has it among BELRIVEXLocalization.Localizations, else
	/// "en". Portuguese is "br" and Japanese "jp", as the enum names them.
	/// </summary>
	protected virtual void AssignLocalizations()
	{
		string _code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
		if (_code == "pt")
			_code = "br";
		else if (_code == "ja")
			_code = "jp";

		if (!Enum.IsDefined(typeof(BELRIVEXLocalization.Localizations), _code))
			_code = "en";

		_langID = _code;
	}

	/// <summary>
	/// The text under the key, formatted with the parameter when one is given; null when there is
	/// none.
	/// </summary>
	public abstract string GetValue(string _key, object _param = null);
}
