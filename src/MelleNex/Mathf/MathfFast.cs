/*
 * Absolute value of a float, found by one sign comparison.
 */
namespace MelleNex.Mathf
{
	public static class MathfFast
	{
		public static float Abs(float _value)
		{
			// -0f and NaN fail the test and come back unchanged.
			return _value < 0f ? -_value : _value;
		}
	}
}
