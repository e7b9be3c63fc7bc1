using UnityEngine;

namespace MelleNex.Mathf
{
	/// <summary>
	/// Vector2 helpers that avoid a square root where one is not needed.
	/// </summary>
	public static class Vector2Fast
	{
		public static float DistanceSqr(Vector2 _a, Vector2 _b)
		{
			float dx = _a.x - _b.x;
			float dy = _a.y - _b.y;
			return dx * dx + dy * dy;
		}

		/// <summary>
		/// True when _a and _b are at most _distance apart.
		/// </summary>
		public static bool IsInDistance(Vector2 _a, Vector2 _b, float _distance)
		{
			return DistanceSqr(_a, _b) <= _distance * _distance;
		}

		/// <summary>
		/// Unit vector along _v; a zero vector stays zero.
		/// </summary>
		public static Vector2 Normalize(Vector2 _v)
		{
			float sqr = _v.x * _v.x + _v.y * _v.y;
			if (sqr == 0f)
				return Vector2.zero;

			float inv = 1f / (float)System.Math.Sqrt(sqr);
			return new Vector2(_v.x * inv, _v.y * inv);
		}
	}
}
