using UnityEngine;

/// <summary>
/// How much to enlarge UI and touch areas on dense screens: the screen's dots per inch over the
/// 160 dpi baseline, never below 1 (a 320 dpi phone gives 2). A screen that does not report its
/// dpi (0) gives 1.
/// </summary>
public static class DPI
{
	private const float baseDpi = 160f;

	public static float scale
	{
		get { return Mathf.Max(1f, Screen.dpi / baseDpi); }
	}

	/// <summary>
	/// Multiplies x and y of the local scale by scale; z is kept.
	/// </summary>
	public static void ScaleTransform(Transform _transform)
	{
		Vector3 localScale = _transform.localScale;
		localScale.x *= scale;
		localScale.y *= scale;
		_transform.localScale = localScale;
	}
}
