/*
 * Builds a Path from the RawPath on each assigned transform when the object wakes, then offers
 * lookups, click tests and iteration over those paths. Callers get a null path or Vector3.zero for
 * indices out of range.
 */
using System;
using System.Collections.Generic;
using Navigation;
using UnityEngine;

public class NavigationController : MonoSingleton<NavigationController>
{
	public int numPaths
	{
		get
		{
			return this.paths.Count;
		}
	}

	private void Awake()
	{
		foreach (Transform transform in this.pathObjects)
		{
			if (!(transform == null))
			{
				Debug.Log("Generating path " + transform.name);
				RawPath rawPath = transform.GetComponent<RawPath>();
				// The counter rises for every non-null transform even when GeneratePath returns
				// null, so a raw path's index can differ from its position in paths.
				rawPath.SetPathIndex(this._pathIndex++);
				Navigation.Path path = rawPath.GeneratePath();
				if (path != null)
				{
					path.rawPath = rawPath;
					this.paths.Add(path);
				}
			}
		}
	}

	public Navigation.Path GetPath(int _index)
	{
		if (0 <= _index && _index < this.paths.Count)
		{
			return this.paths[_index];
		}
		return null;
	}

	public Vector3 GetPointOnPath(int _pathIndex, int _nodeIndex)
	{
		Navigation.Path path = this.GetPath(_pathIndex);
		if (path == null)
		{
			return Vector3.zero;
		}
		// An invalid node index goes through the Path indexer, which logs and gives null, so
		// Vector3.zero comes back.
		PathNode pathNode = path[_nodeIndex];
		if (pathNode == null)
		{
			return Vector3.zero;
		}
		return pathNode.position;
	}

	public bool PathClicked()
	{
		foreach (Navigation.Path path in this.paths)
		{
			// Stops at the first path hit, so later paths are not tested and their clickedNode
			// stays unchanged.
			if (path.Clicked())
			{
				return true;
			}
		}
		return false;
	}

	public bool IsAtPath(Vector3 _position)
	{
		foreach (Navigation.Path path in this.paths)
		{
			if (path.IsAtPath(_position))
			{
				return true;
			}
		}
		return false;
	}

	public void OnPath(Action<Navigation.Path> _onPath)
	{
		foreach (Navigation.Path path in this.paths)
		{
			if (!(path == null))
			{
				if (_onPath != null)
				{
					_onPath(path);
				}
			}
		}
	}

	public Transform[] pathObjects;

	public bool debug;

	[HideInInspector]
	public List<Navigation.Path> paths = new List<Navigation.Path>();

	private int _pathIndex;
}
