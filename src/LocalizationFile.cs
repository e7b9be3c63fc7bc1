/// <summary>
/// One language's table of texts, read from a file under Resources.
/// </summary>
public abstract class LocalizationFile
{
	protected abstract void ParseLocalization(string _langFilePath);

	/// <summary>
	/// The text under the key, formatted with the parameter when one is given; null when the table
	/// has no text under it.
	/// </summary>
	public abstract string GetValue(string _key, object _param = null);
}
