using UnityEngine;

public static class MathExt
{
	/// <summary>
	/// Rounds to two decimal places: 1.234f gives 1.23, 0.6666f gives 0.67.
	/// </summary>
	public static float Round2Places(float _value)
	{
		return Mathf.Round(_value * 100f) / 100f;
	}

	/// <summary>
	/// Atan2 in radians, in [-PI, PI]: a polynomial for atan on [0, 1] (Abramowitz and Stegun
	/// 4.4.49, error about 1e-5 rad) folded into the octants. (0, 0) gives 0.
	/// </summary>
	public static float FastAtan2(float _y, float _x)
	{
		float ax = Mathf.Abs(_x);
		float ay = Mathf.Abs(_y);
		float max = Mathf.Max(ax, ay);
		if (max == 0f)
			return 0f;

		float a = Mathf.Min(ax, ay) / max;
		float s = a * a;
		float r = a * (0.9998660f + s * (-0.3302995f + s * (0.1801410f + s * (-0.0851330f + s * 0.0208351f))));

		if (ay > ax) r = 1.57079637f - r;
		if (_x < 0f) r = 3.14159274f - r;
		if (_y < 0f) r = -r;
		return r;
	}
}
