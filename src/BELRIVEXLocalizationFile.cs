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
		// A plain entry is one trimmed line "key":"value". Neither part may be empty or contain a
		// double quote.
		Regex regex = new Regex("^\"(?<name>[^\"]+)\":\"(?<value>[^\"]+)\"$");
		// A line of only "key": opens a block. Later non-blank, non-comment lines are joined with
		// newlines up to and including the first line that is exactly "}", then parsed as JSON.
		Regex regex2 = new Regex("^\"(?<name>[^\"]+)\":$");
		int num = 0;
		using (StringReader stringReader = new StringReader(textAsset.text))
		{
			string text;
			while ((text = stringReader.ReadLine()) != null)
			{
				num++;
				text = text.Trim();
				Match match = regex.Match(text);
				if (match.Success)
				{
					string value = match.Groups["name"].Value;
					string value2 = match.Groups["value"].Value;
					object value3 = string.Empty;
					// A repeated plain key keeps its first value and logs an error.
					if (this.data.TryGetValue(value, out value3))
					{
						Debug.LogError("Error, key " + value + " already exists!");
					}
					else
					{
						this.data.Add(value, value2);
					}
				}
				else if (!(text == string.Empty) && !(text == " ") && !(text == "\t") && !text.StartsWith("\\") && !text.StartsWith("//"))
				{
					match = regex2.Match(text);
					if (match.Success)
					{
						string text2 = string.Empty;
						string value4 = match.Groups["name"].Value;
						while ((text = stringReader.ReadLine()) != null)
						{
							num++;
							text = text.Trim();
							if (!(text == string.Empty) && !(text == " ") && !(text == "\t") && !text.StartsWith("\\") && !text.StartsWith("//"))
							{
								text2 = text2 + text + "\n";
								if (text == "}")
								{
									break;
								}
							}
						}
						// Block keys go straight to Add, so a key already present throws
						// ArgumentException instead of being logged.
						this.data.Add(value4, new JSONObject(text2));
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
				// With a parameter the text is a format string, so "{0}" is replaced and stray
				// braces make string.Format throw.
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
