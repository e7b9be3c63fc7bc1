using UnityEngine;

/// <summary>
/// Overlap tests against axis-aligned ellipses given by a centre and the half axes (radius.x
/// across, radius.y up). The nearest point of an ellipse is found iteratively, with the number of
/// iterations given to the constructor.
/// </summary>
public class EllipseCollisionTest
{
	private readonly int _numIterations;

	public EllipseCollisionTest(int _numIterations)
	{
		this._numIterations = _numIterations;
	}

	/// <summary>
	/// True when the circle (_sphereCenter, _sphereRadius) touches or lies in the ellipse.
	/// </summary>
	public bool CollideWithSphere(Vector2 _center, Vector2 _radius, Vector2 _sphereCenter, float _sphereRadius)
	{
		Vector2 p = _sphereCenter - _center;
		float a = Mathf.Max(_radius.x, 1e-6f);
		float b = Mathf.Max(_radius.y, 1e-6f);

		if ((p.x * p.x) / (a * a) + (p.y * p.y) / (b * b) <= 1f)
			return true;

		Vector2 nearest = NearestPointOnEllipse(p, a, b);
		return (p - nearest).sqrMagnitude <= _sphereRadius * _sphereRadius;
	}

	/// <summary>
	/// True when the two ellipses overlap. Scaling space by the first ellipse's half axes makes it
	/// the unit circle, and scaling keeps overlap, so this is a circle test against the second.
	/// </summary>
	public bool CollideWithEllipse(Vector2 _center, Vector2 _radius, Vector2 _otherCenter, Vector2 _otherRadius)
	{
		float a = Mathf.Max(_radius.x, 1e-6f);
		float b = Mathf.Max(_radius.y, 1e-6f);

		Vector2 center = new Vector2(_center.x / a, _center.y / b);
		Vector2 otherCenter = new Vector2(_otherCenter.x / a, _otherCenter.y / b);
		Vector2 otherRadius = new Vector2(_otherRadius.x / a, _otherRadius.y / b);

		return CollideWithSphere(otherCenter, otherRadius, center, 1f);
	}

	/// <summary>
	/// The point of the ellipse x²/a² + y²/b² = 1 nearest to _p (relative to the ellipse's centre).
	/// Works in the first quadrant on the parameter (cos t, sin t), stepping along the evolute,
	/// then mirrors the result back to _p's quadrant.
	/// </summary>
	private Vector2 NearestPointOnEllipse(Vector2 _p, float a, float b)
	{
		float px = Mathf.Abs(_p.x);
		float py = Mathf.Abs(_p.y);

		float tx = 0.70710678f;
		float ty = 0.70710678f;

		for (int i = 0; i < _numIterations; i++)
		{
			float x = a * tx;
			float y = b * ty;

			// Centre of curvature of the ellipse at (x, y).
			float ex = (a * a - b * b) * tx * tx * tx / a;
			float ey = (b * b - a * a) * ty * ty * ty / b;

			float rx = x - ex;
			float ry = y - ey;
			float qx = px - ex;
			float qy = py - ey;

			float r = Mathf.Sqrt(rx * rx + ry * ry);
			float q = Mathf.Sqrt(qx * qx + qy * qy);
			if (q == 0f)
				break;

			tx = Mathf.Clamp01((qx * r / q + ex) / a);
			ty = Mathf.Clamp01((qy * r / q + ey) / b);

			float t = Mathf.Sqrt(tx * tx + ty * ty);
			if (t == 0f)
				break;
			tx /= t;
			ty /= t;
		}

		return new Vector2(_p.x < 0f ? -a * tx : a * tx, _p.y < 0f ? -b * ty : b * ty);
	}
}
