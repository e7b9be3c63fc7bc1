using UnityEngine;

public static class Modulo
{
	/// <summary>
	/// Floored modulo: the result has the sign of _m, so an angle wraps into [0, _m): Modf(360, 360)
	/// is 0 and Modf(-90, 360) is 270.
	/// </summary>
	public static float Modf(float _a, float _m)
	{
		return _a - _m * Mathf.Floor(_a / _m);
	}
}
