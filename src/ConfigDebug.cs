/// <summary>
/// Holds debug switches and starting values as public fields; only the first four flags start true,
/// while the rest default to false or zero.
/// </summary>
public class ConfigDebug : AutoSerializedAsset<ConfigDebug>
{
	public enum LevelDifficulties
	{
		Easy,
		Medium,
		Hard
	}
	
	public bool debugMode = true;
	public bool allLevelsUnlocked = true;
	public bool showRateUs = true;
	public bool allUnlimited = true;
	public bool onlyEasyDiffEnabled;
	public bool pillsUnlimited;
	public bool infoPopupsDisabled;
	public bool helpDisabled;
	public BELRIVEXLocalization.Localizations localization;
	public bool showCheatButtons;
	public bool customLevelValues;
	public int numUnlockedLevels;
	public int startingDiamonds;
	/// <summary>
	/// With no initializer, this starts at Easy, the enum's first value.
	/// </summary>
	public LevelDifficulties unlockedDifficulty;
}
