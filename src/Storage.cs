using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// The encrypted save store of upgrades, shop items and heroes, kept in PlayerPrefs.
/// Init derives a 256-bit AES key from the password and salt (PBKDF2, SHA-256, 10000 rounds) and
/// takes the 16-character IV as its UTF-8 bytes. A key is saved as "ST_" followed by the
/// hexadecimal HMAC-SHA-256 of its name under that AES key; a value as the Base64 of its text
/// (ints in invariant digits) encrypted with AES-CBC, PKCS7 padding and that IV.
/// Before Init, the first use loads the game's config (ConfigBase.GetInstance), whose Config
/// class calls Init with the game's key material.
/// </summary>
public static class Storage
{
	private const string keyPrefix = "ST_";
	private const int keyIterations = 10000;

	private static byte[] aesKey;
	private static byte[] aesIV;

	public static void Init(string _password, string _salt, string _iv)
	{
		byte[] iv = Encoding.UTF8.GetBytes(_iv);
		if (iv.Length != 16)
			throw new ArgumentException("Storage IV must be 16 bytes", "_iv");

		aesKey = Rfc2898DeriveBytes.Pbkdf2(_password, Encoding.UTF8.GetBytes(_salt), keyIterations, HashAlgorithmName.SHA256, 32);
		aesIV = iv;
	}

	public static bool HasKey(string _key)
	{
		return PlayerPrefs.HasKey(StoredKey(_key));
	}

	public static void DeleteKey(string _key)
	{
		PlayerPrefs.DeleteKey(StoredKey(_key));
	}

	public static int GetInt(string _key, int _defaultValue = 0)
	{
		int value;
		string text = GetString(_key, null);
		if (text == null || !int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			return _defaultValue;
		return value;
	}

	public static void SetInt(string _key, int _value)
	{
		SetString(_key, _value.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// A missing key, or a value that does not decrypt under the current key material, gives
	/// the default.
	/// </summary>
	public static string GetString(string _key, string _defaultValue = "")
	{
		string storedKey = StoredKey(_key);
		if (!PlayerPrefs.HasKey(storedKey))
			return _defaultValue;

		try
		{
			using (Aes aes = CreateAes())
				return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(PlayerPrefs.GetString(storedKey)), aesIV));
		}
		catch (FormatException)
		{
		}
		catch (CryptographicException)
		{
		}
		Debug.LogWarning("Storage: unreadable value for " + _key);
		return _defaultValue;
	}

	public static void SetString(string _key, string _value)
	{
		string storedKey = StoredKey(_key);
		using (Aes aes = CreateAes())
			PlayerPrefs.SetString(storedKey, Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(_value ?? string.Empty), aesIV)));
	}

	private static string StoredKey(string _name)
	{
		EnsureInit();
		using (HMACSHA256 hmac = new HMACSHA256(aesKey))
			return keyPrefix + Convert.ToHexString(hmac.ComputeHash(Encoding.UTF8.GetBytes(_name)));
	}

	private static Aes CreateAes()
	{
		Aes aes = Aes.Create();
		aes.Key = aesKey;
		return aes;
	}

	private static void EnsureInit()
	{
		if (aesKey == null)
			Global.ConfigBase.GetInstance();
		if (aesKey == null)
			throw new InvalidOperationException("Storage.Init has not been called");
	}
}
