// Stand-in for JSONObject (the asset-store JSON class): a JSON value tree that parses and writes real JSON
// (System.Text.Json reads and writes the text), with the members that GameData and the localization files use.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	public Type type = Type.NULL;
	public List<JSONObject> list;  // values of an OBJECT (beside keys) or ARRAY
	public List<string> keys;      // field names of an OBJECT
	public string str;
	public double n;
	public bool b;

	public JSONObject() { }

	public JSONObject(Type t)
	{
		type = t;
		if (t == Type.OBJECT || t == Type.ARRAY) list = new List<JSONObject>();
		if (t == Type.OBJECT) keys = new List<string>();
	}

	/// <summary>Parses JSON text; text that is not JSON gives a NULL object and logs an error.</summary>
	public JSONObject(string text)
	{
		if (string.IsNullOrEmpty(text)) return;
		try
		{
			var options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
			using (var doc = JsonDocument.Parse(text, options)) Read(doc.RootElement);
		}
		catch (JsonException e)
		{
			UnityEngine.Debug.LogError("JSONObject: cannot parse JSON: " + e.Message);
		}
	}

	void Read(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				type = Type.OBJECT; list = new List<JSONObject>(); keys = new List<string>();
				foreach (var p in e.EnumerateObject()) { var v = new JSONObject(); v.Read(p.Value); keys.Add(p.Name); list.Add(v); }
				break;
			case JsonValueKind.Array:
				type = Type.ARRAY; list = new List<JSONObject>();
				foreach (var item in e.EnumerateArray()) { var v = new JSONObject(); v.Read(item); list.Add(v); }
				break;
			case JsonValueKind.String: type = Type.STRING; str = e.GetString(); break;
			case JsonValueKind.Number: type = Type.NUMBER; n = e.GetDouble(); break;
			case JsonValueKind.True: case JsonValueKind.False: type = Type.BOOL; b = e.GetBoolean(); break;
			default: type = Type.NULL; break;
		}
	}

	/// <summary>The field's value, or null when this is not an object or has no such field.</summary>
	public JSONObject GetField(string name)
	{
		if (type != Type.OBJECT) return null;
		int i = keys.IndexOf(name);
		return i < 0 ? null : list[i];
	}

	/// <summary>The field as an int: 0 when absent or not a number.</summary>
	public int GetFieldi(string name)
	{
		JSONObject f = GetField(name);
		return f != null && f.type == Type.NUMBER ? (int)f.n : 0;
	}

	public void SetField(string name, string value) { SetField(name, value == null ? new JSONObject() : new JSONObject(Type.STRING) { str = value }); }
	public void SetField(string name, int value) { SetField(name, new JSONObject(Type.NUMBER) { n = value }); }
	// A float is stored as the double its shortest text names, so 0.1f is written as 0.1.
	public void SetField(string name, float value) { SetField(name, new JSONObject(Type.NUMBER) { n = double.Parse(value.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture) }); }
	public void SetField(string name, bool value) { SetField(name, new JSONObject(Type.BOOL) { b = value }); }

	/// <summary>Replaces the field or adds it; a NULL object becomes an empty OBJECT first.</summary>
	public void SetField(string name, JSONObject value)
	{
		if (type == Type.NULL) { type = Type.OBJECT; list = new List<JSONObject>(); keys = new List<string>(); }
		if (type != Type.OBJECT) return;
		value = value ?? new JSONObject();
		int i = keys.IndexOf(name);
		if (i < 0) { keys.Add(name); list.Add(value); } else list[i] = value;
	}

	/// <summary>An object's fields as text (strings as they are, other values as JSON); null when not an object.</summary>
	public Dictionary<string, string> ToDictionary()
	{
		if (type != Type.OBJECT) return null;
		var d = new Dictionary<string, string>();
		for (int i = 0; i < keys.Count; i++)
			d[keys[i]] = list[i].type == Type.STRING ? list[i].str : list[i].ToString();
		return d;
	}

	public override string ToString()
	{
		using (var stream = new MemoryStream())
		{
			using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
				Write(w);
			return System.Text.Encoding.UTF8.GetString(stream.ToArray());
		}
	}

	void Write(Utf8JsonWriter w)
	{
		switch (type)
		{
			case Type.OBJECT:
				w.WriteStartObject();
				for (int i = 0; i < keys.Count; i++) { w.WritePropertyName(keys[i]); list[i].Write(w); }
				w.WriteEndObject();
				break;
			case Type.ARRAY:
				w.WriteStartArray();
				foreach (var v in list) v.Write(w);
				w.WriteEndArray();
				break;
			case Type.STRING: if (str == null) w.WriteNullValue(); else w.WriteStringValue(str); break;
			case Type.NUMBER: if (double.IsNaN(n) || double.IsInfinity(n)) w.WriteNullValue(); else w.WriteNumberValue(n); break;
			case Type.BOOL: w.WriteBooleanValue(b); break;
			default: w.WriteNullValue(); break;
		}
	}
}
