using UnityEngine;

public static class VectorExtensions
{
	/// <summary>
	/// Drops z.
	/// </summary>
	public static Vector2 ToVector2(this Vector3 _v)
	{
		return new Vector2(_v.x, _v.y);
	}

	/// <summary>
	/// z is 0.
	/// </summary>
	public static Vector3 ToVector3(this Vector2 _v)
	{
		return new Vector3(_v.x, _v.y, 0f);
	}

	/// <summary>
	/// True when the ray meets the sphere in front of its origin; _distance is then the distance
	/// along the ray to the first hit, 0 when the origin is already inside the sphere.
	/// </summary>
	public static bool RaySphereIntersection(this Ray _ray, Vector3 _center, float _radius, ref float _distance)
	{
		Vector3 m = _ray.origin - _center;
		Vector3 d = _ray.direction.normalized;
		float b = Vector3.Dot(m, d);
		float c = Vector3.Dot(m, m) - _radius * _radius;

		// Origin outside the sphere and pointing away from it.
		if (c > 0f && b > 0f)
			return false;

		float discriminant = b * b - c;
		if (discriminant < 0f)
			return false;

		_distance = Mathf.Max(0f, -b - Mathf.Sqrt(discriminant));
		return true;
	}
}
