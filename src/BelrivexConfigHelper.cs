using System.Globalization;
using UnityEngine;

/// <summary>
/// Number conversions for config values and their display. ToInt and RoundToInt are extension
/// methods, so both x.ToInt() and BelrivexConfigHelper.ToInt(x) are used.
/// </summary>
public static class BelrivexConfigHelper
{
	/// <summary>
	/// A fraction as whole percents: 0.15 gives 15.
	/// </summary>
	public static int ToPercents(float _value)
	{
		return Mathf.RoundToInt(_value * 100f);
	}

	/// <summary>
	/// A value raised by a fraction of itself, to two places, as bonuses are applied to buildings:
	/// 0.35 with 0.2 gives 0.42.
	/// </summary>
	public static float AddPercents(float _value, float _percents)
	{
		return Mathf.Round((_value + _value * _percents) * 100f) / 100f;
	}

	/// <summary>
	/// Drops the fraction: 2.9 gives 2, -2.9 gives -2.
	/// </summary>
	public static int ToInt(this float _value)
	{
		return (int)_value;
	}

	public static int RoundToInt(this float _value)
	{
		return Mathf.RoundToInt(_value);
	}

	/// <summary>
	/// A unit speed as shown in tips and the unit panel: hundredths of a map unit, 0.11 gives "11".
	/// No speed gives an empty string.
	/// </summary>
	public static string ToSpeedStringValue(float _speed)
	{
		if (_speed <= 0)
			return string.Empty;
		return Mathf.RoundToInt(_speed * 100f).ToString(CultureInfo.InvariantCulture);
	}
}
