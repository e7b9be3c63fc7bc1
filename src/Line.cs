using UnityEngine;

/// <summary>
/// A straight line drawn in world space by the object's LineRenderer (added when the prefab has
/// none). Beam and Projectile derive from it; ProjectileRecycler pools projectiles through
/// recycler.
/// </summary>
public class Line : IRecyclablePrefab<Line>
{
	public Color color = Color.white;
	public float lineThickness = 0.01f;

	private LineRenderer _lineRenderer;

	protected LineRenderer lineRenderer
	{
		get
		{
			if (_lineRenderer == null)
			{
				_lineRenderer = GetComponent<LineRenderer>();
				if (_lineRenderer == null)
					_lineRenderer = gameObject.AddComponent<LineRenderer>();
			}
			return _lineRenderer;
		}
	}

	protected virtual void Awake()
	{
		// An instantiated copy looks up its own renderer, not the prefab's.
		_lineRenderer = null;
		SetLineThickness(lineThickness);
		SetColor(color);
	}

	public void Draw(Vector3 _start, Vector3 _end)
	{
		lineRenderer.SetPosition(0, _start);
		lineRenderer.SetPosition(1, _end);
	}

	public void SetLineThickness(float _thickness)
	{
		lineThickness = _thickness;
		lineRenderer.SetWidth(_thickness, _thickness);
	}

	public void SetColor(Color _color)
	{
		color = _color;
		lineRenderer.SetColors(_color, _color);
	}

	public void SetAlpha(float _alpha)
	{
		Color c = color;
		c.a = _alpha;
		SetColor(c);
	}

	public override void Reset()
	{
	}
}
