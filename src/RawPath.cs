using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One path object of NavigationController: its child objects, in order, are the raw markers of
/// the path, from which it generates the smoothed Navigation.Path.
/// </summary>
public class RawPath : MonoBehaviour
{
	public float nodeRadius = 0.1f;

	/// <summary>
	/// Nodes sampled between two markers; 1 keeps the markers as they are.
	/// </summary>
	public int numberOfPoints = 5;

	public int pathIndex { get; private set; }

	public void SetPathIndex(int _pathIndex)
	{
		pathIndex = _pathIndex;
	}

	/// <summary>
	/// Null when the object has fewer than two markers.
	/// </summary>
	public Navigation.Path GeneratePath()
	{
		List<Vector3> points = new List<Vector3>();
		foreach (Transform point in transform)
		{
			points.Add(point.position);
		}

		if (points.Count < 2)
		{
			Debug.Log("Error, path " + name + " needs at least two points!");
			return null;
		}

		return new Navigation.Path(points.ToArray(), nodeRadius, numberOfPoints);
	}
}
