/*
 * Reads a text resource of localization entries into a key-to-object dictionary. Single-line
 * entries are stored as strings, and multi-line blocks are stored as parsed JSONObjects. GetValue
 * and GetJSONObject each return only their own kind, and give null for a missing key or a value of
 * the other kind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Libs;
using UnityEngine;

public class BELRIVEXLocalizationFile : LocalizationFile
{
	public Dictionary<string, object> data = new Dictionary<string, object>();

	public BELRIVEXLocalizationFile()
	{
	}

	public BELRIVEXLocalizationFile(string _langFilePath)
	{
		this.ParseLocalization(_langFilePath);
	}

	protected override void ParseLocalization(string _langFilePath)
	{
		this.data.Clear();
		TextAsset textAsset = (TextAsset)Resources.Load(_langFilePath, typeof(TextAsset));
		if (textAsset == null)
		{
			Debug.LogError("Error, localization file " + _langFilePath + " not found!");
			return;
		}
		// An entry is a whole trimmed line such as "title":"Play". The value must be nonempty and
		// hold no quote characters, and lines that match neither pattern are ignored without a
		// message.
		Regex entryRegex = new Regex("^\"(?<name>[^\"]+)\":\"(?<value>[^\"]+)\"$");
		Regex blockRegex = new Regex("^\"(?<name>[^\"]+)\":$");
		int lineNumber = 0;
		using (StringReader stringReader = new StringReader(textAsset.text))
		{
			string text;
			while ((text = stringReader.ReadLine()) != null)
			{
				lineNumber++;
				text = text.Trim();
				Match match = entryRegex.Match(text);
				if (match.Success)
				{
					string key = match.Groups["name"].Value;
					string entryValue = match.Groups["value"].Value;
					object existingValue = string.Empty;
					// On a duplicate entry key the first value is kept and the later one is only
					// logged.
					if (this.data.TryGetValue(key, out existingValue))
					{
						Debug.LogError("Error, key " + key + " already exists!");
					}
					else
					{
						this.data.Add(key, entryValue);
					}
				}
				else if (!(text == string.Empty) && !(text == " ") && !(text == "\t") && !text.StartsWith("\\") && !text.StartsWith("//"))
				{
					match = blockRegex.Match(text);
					if (match.Success)
					{
						string blockText = string.Empty;
						string blockKey = match.Groups["name"].Value;
						while ((text = stringReader.ReadLine()) != null)
						{
							lineNumber++;
							text = text.Trim();
							// Blank and comment lines inside a block are dropped. The block ends
							// at the first trimmed line that is exactly "}", so an inner object
							// must close with other text on its line, such as "},".
							if (!(text == string.Empty) && !(text == " ") && !(text == "\t") && !text.StartsWith("\\") && !text.StartsWith("//"))
							{
								blockText = blockText + text + "\n";
								if (text == "}")
								{
									break;
								}
							}
						}
						this.data.Add(blockKey, new JSONObject(blockText));
					}
				}
			}
		}
	}

	public override string GetValue(string _key, object _param = null)
	{
		if (this.data.ContainsKey(_key))
		{
			object obj = this.data[_key];
			if (obj is string)
			{
				string text = (string)this.data[_key];
				// With a parameter the text is used as a format string: "Score {0}" with 5 gives
				// "Score 5".
				return (_param != null) ? string.Format(text, _param) : text;
			}
		}
		return null;
	}

	public JSONObject GetJSONObject(string _key)
	{
		if (this.data.ContainsKey(_key))
		{
			object obj = this.data[_key];
			if (obj is JSONObject)
			{
				return (JSONObject)obj;
			}
		}
		return null;
	}
}
