using UnityEngine;

/// <summary>
/// Oriented box in the xy plane: a centre, a rotation and half sizes along the box's own axes.
/// </summary>
public class OBB
{
	public Vector2 Origin;
	public Vector2 HalfWidths;

	private Vector2 _axisX;
	private Vector2 _axisY;

	public OBB(Vector2 _origin, float _angleRad, Vector2 _halfWidths)
	{
		Origin = _origin;
		HalfWidths = _halfWidths;
		_axisX = new Vector2(Mathf.Cos(_angleRad), Mathf.Sin(_angleRad));
		_axisY = new Vector2(-_axisX.y, _axisX.x);
	}

	/// <summary>
	/// Separating axis test over the two axes of each box; touching boxes intersect.
	/// </summary>
	public bool Intersects(OBB _other)
	{
		return !Separated(_axisX, _other) && !Separated(_axisY, _other)
			&& !Separated(_other._axisX, _other) && !Separated(_other._axisY, _other);
	}

	private bool Separated(Vector2 _axis, OBB _other)
	{
		float distance = Mathf.Abs(Vector2.Dot(_other.Origin - Origin, _axis));
		return distance > Radius(_axis) + _other.Radius(_axis);
	}

	/// <summary>
	/// Half the length of the box's projection on _axis.
	/// </summary>
	private float Radius(Vector2 _axis)
	{
		return HalfWidths.x * Mathf.Abs(Vector2.Dot(_axisX, _axis))
			+ HalfWidths.y * Mathf.Abs(Vector2.Dot(_axisY, _axis));
	}
}
