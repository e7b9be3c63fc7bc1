/*
 * Holds a polyline of linked PathNodes built from raw points, optionally resampled with a cubic
 * Hermite spline, and answers queries against it. GeneratePath snaps two positions to their
 * nearest nodes, copies the nodes between them and smooths the tail toward the target, returning a
 * new Path with no further resampling. Picking casts a ray from the main camera through a screen
 * position and tests it against a sphere of nodeRadius around each node, recording the hit index
 * in clickedNode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Navigation
{
	public class Path
	{
		public Path(Vector3[] _rawPath, float _nodeRadius, int numberOfPoints)
		{
			// A count of 1 or less copies the raw points one-to-one; a larger count samples that
			// many points per raw segment.
			if (numberOfPoints <= 1)
			{
				foreach (Vector3 position in _rawPath)
				{
					this.path.Add(new PathNode(position));
				}
			}
			else
			{
				this.Smooth<PathNode>(_rawPath, ref this.path, numberOfPoints);
			}
			// Linking runs after the list is complete, so that every node except the last gets its
			// successor and the distance to it.
			this.ConnectNodes(ref this.path);
			this.nodeRadius = _nodeRadius;
		}

		public RawPath rawPath { get; set; }

		public PathVisiblity visibility { get; set; }

		public int nodeCount
		{
			get
			{
				return (this.path != null) ? this.path.Count : 0;
			}
		}

		public PathNode this[int i]
		{
			get
			{
				// Out-of-range reads log and return null, and out-of-range writes log and are
				// ignored.
				if (i < 0 || i >= this.nodeCount)
				{
					Debug.Log(string.Concat(new object[]
					{
						"Error, invalid index - get - this[",
						i,
						"]::Path!!"
					}));
					return null;
				}
				return this.path[i];
			}
			set
			{
				if (i < 0 || i >= this.nodeCount)
				{
					Debug.Log(string.Concat(new object[]
					{
						"Error, invalid index - set - this[",
						i,
						"]::Path!!"
					}));
				}
				else
				{
					this.path[i] = value;
				}
			}
		}

		public PathNode GetNode(int id)
		{
			if (id < 0 || id >= this.nodeCount)
			{
				Debug.LogError("Error, invalid index NavPath::GetNode()!");
				return null;
			}
			return this.path[id];
		}

		public PathNode First()
		{
			if (this.nodeCount < 1)
			{
				return null;
			}
			return this.path[0];
		}

		public PathNode Last()
		{
			if (this.nodeCount < 1)
			{
				return null;
			}
			return this.path[this.nodeCount - 1];
		}

		private void ConnectNodes(ref List<PathNode> _path)
		{
			for (int i = 0; i < _path.Count; i++)
			{
				PathNode pathNode = _path[i];
				if (pathNode != null)
				{
					// The last node gets no child and a distance of 0.
					PathNode nextNode = (i < 0 || i >= _path.Count - 1) ? null : _path[i + 1];
					pathNode.child = nextNode;
					pathNode.distanceToChild = ((nextNode == null) ? 0f : Vector3.Distance(pathNode.position, nextNode.position));
				}
			}
		}

		public Path GeneratePath(Vector3 _from, Vector3 _to, bool _shortestPath = false)
		{
			int fromIndex = this.GetClosestPointIndex(_from);
			if (fromIndex == -1)
			{
				Debug.Log("Error, not found closest point to _from");
				return null;
			}
			int toIndex = this.GetClosestPointIndex(_to);
			if (toIndex == -1)
			{
				Debug.Log("Error, not found closest point to _to");
				return null;
			}
			// The trunk holds only the nodes strictly between the two nearest indices, so neither
			// end node is included. From 2 to 6 gives nodes 3, 4, 5; from 6 to 2 gives 5, 4, 3;
			// equal or adjacent indices give none.
			List<Vector3> points = new List<Vector3>();
			if (_shortestPath)
			{
				this.CreateClosestPathTrunk(fromIndex, toIndex, ref points);
			}
			else
			{
				this.CreatePathTrunk(fromIndex, toIndex, ref points);
			}
			// With more than two trunk points, the last two are replaced by six smoothed samples
			// through them and the target. The first segment gives t = 0, 1/3, 2/3 and the second
			// gives t = 0, 0.5, 1, so the path ends exactly on the target. The target keeps the x
			// and y of _to but takes z from the first trunk point.
			if (points.Count > 2)
			{
				Vector3 target = new Vector3(_to.x, _to.y, points[0].z);
				Vector3[] endPoints = new Vector3[]
				{
					points[points.Count - 2],
					points[points.Count - 1],
					target
				};
				List<PathNode> smoothedEnd = new List<PathNode>();
				this.Smooth<PathNode>(endPoints, ref smoothedEnd, 3);
				points.RemoveRange(points.Count - 2, 2);
				foreach (PathNode pathNode in smoothedEnd)
				{
					points.Add(pathNode.position);
				}
			}
			else
			{
				points.Add(_to);
			}
			return new Path(points.ToArray(), this.nodeRadius, 1);
		}

		private void CreateClosestPathTrunk(int _from, int _to, ref List<Vector3> _nodes)
		{
			float forwardDistance = 0f;
			float backwardDistance = 0f;
			for (int i = _from + 1; i <= _to - 1; i++)
			{
				if (i < 0 || i >= this.nodeCount)
				{
					break;
				}
				forwardDistance += this.path[i].distanceToChild;
			}
			for (int j = _from - 1; j > _to; j--)
			{
				if (j < 0 || j >= this.nodeCount)
				{
					break;
				}
				backwardDistance += this.path[j].distanceToChild;
			}
			// Nodes are collected walking from _from toward _to in whichever direction the indices
			// lie, with both ends excluded.
			if (_to < _from)
			{
				for (int k = _from - 1; k > _to; k--)
				{
					if (k < 0 || k >= this.nodeCount)
					{
						break;
					}
					_nodes.Add(this.path[k].position);
				}
			}
			else
			{
				for (int l = _from + 1; l <= _to - 1; l++)
				{
					if (l < 0 || l >= this.nodeCount)
					{
						break;
					}
					_nodes.Add(this.path[l].position);
				}
			}
		}

		private void CreatePathTrunk(int _from, int _to, ref List<Vector3> _nodes)
		{
			if (_to < _from)
			{
				for (int i = _from - 1; i > _to; i--)
				{
					if (i < 0 || i >= this.nodeCount)
					{
						break;
					}
					_nodes.Add(this.path[i].position);
				}
			}
			else
			{
				for (int j = _from + 1; j <= _to - 1; j++)
				{
					if (j < 0 || j >= this.nodeCount)
					{
						break;
					}
					_nodes.Add(this.path[j].position);
				}
			}
		}

		public Path GeneratePath(Vector3 _from)
		{
			if (this.nodeCount < 1)
			{
				Debug.Log("Error, invald generated path!");
				return null;
			}
			PathNode pathNode = this.path[this.nodeCount - 1];
			if (pathNode == null)
			{
				return null;
			}
			return this.GeneratePath(_from, pathNode.position, false);
		}

		public Vector3 GetClosestPoint(Vector3 _point, out bool _found)
		{
			// Starting at 99999 means nodes that far or farther are never chosen. On an empty
			// path, _found is false and Vector3.zero is returned.
			float closestDistance = 99999f;
			int closestIndex = -1;
			_found = false;
			for (int i = 0; i < this.path.Count; i++)
			{
				float distance = Vector3.Distance(this.path[i].position, _point);
				if (distance < closestDistance)
				{
					closestDistance = distance;
					closestIndex = i;
				}
			}
			_found = (closestIndex != -1);
			return _found ? this.path[closestIndex].position : Vector3.zero;
		}

		public int GetClosestPointIndex(Vector3 _point)
		{
			float closestDistance = 99999f;
			int result = -1;
			for (int i = 0; i < this.path.Count; i++)
			{
				float distance = Vector3.Distance(this.path[i].position, _point);
				// The strict comparison keeps the lowest index among equally close nodes. A result
				// of -1 means the path is empty or every node is at least 99999 away.
				if (distance < closestDistance)
				{
					closestDistance = distance;
					result = i;
				}
			}
			return result;
		}

		public Vector3[] GetClosestPoints(Vector3 _point, float _range = 0.01f)
		{
			List<Vector3> points = new List<Vector3>();
			for (int i = 0; i < this.path.Count; i++)
			{
				Vector3 position = this.path[i].position;
				float distance = Vector3.Distance(position, _point);
				if (distance < _range)
				{
					points.Add(position);
				}
			}
			// Only nodes strictly within _range are kept, and they are sorted nearest first.
			points.Sort((Vector3 p1, Vector3 p2) => Vector3.Distance(p1, _point).CompareTo(Vector3.Distance(p2, _point)));
			return points.ToArray();
		}

		public KeyValuePair<int, Vector3>[] GetClosestPointsWithIndexes(Vector3 _point, float _range = 0.01f)
		{
			List<KeyValuePair<int, Vector3>> points = new List<KeyValuePair<int, Vector3>>();
			for (int i = 0; i < this.path.Count; i++)
			{
				Vector3 position = this.path[i].position;
				float distance = Vector3.Distance(position, _point);
				if (distance < _range)
				{
					points.Add(new KeyValuePair<int, Vector3>(i, position));
				}
			}
			return points.ToArray();
		}

		public bool Clicked()
		{
			// True only on the frame the left mouse button is released over a node.
			return Input.GetMouseButtonUp(0) && this.IsAtPath(Input.mousePosition);
		}

		public bool IsAtPath(Vector3 _screenSpacePosition)
		{
			_screenSpacePosition.z = 0f;
			Ray ray = Camera.main.ScreenPointToRay(_screenSpacePosition);
			int index = 0;
			foreach (PathNode pathNode in this.path)
			{
				float hitDistance = this.IntersectRaySphere(ray, pathNode.position, this.nodeRadius);
				// The first node whose sphere the ray meets wins and its index is stored; a miss
				// leaves clickedNode at its previous value.
				if (hitDistance != -1f)
				{
					this.clickedNode = index;
					return true;
				}
				index++;
			}
			return false;
		}

		private float IntersectRaySphere(Ray _r, Vector3 _center, float _radius)
		{
			Vector3 toCenter = _center - _r.origin;
			float distanceToCenter = toCenter.magnitude;
			float projection = Vector3.Dot(toCenter, _r.direction);
			// projection is the distance along the ray to the point nearest the centre, and
			// distanceToCenter² − projection² is the squared gap between ray and centre. Example:
			// with the centre 5 ahead on the ray and radius 1, the gap is 0, the discriminant is
			// 1, and the result is 5 − 1 = 4, the distance to the near surface.
			float discriminant = _radius * _radius - (distanceToCenter * distanceToCenter - projection * projection);
			if (discriminant < 0f)
			{
				return -1f;
			}
			return projection - Mathf.Sqrt(discriminant);
		}

		private void Smooth<T>(Vector3[] _rawPath, ref List<T> _path, int _numberOfPoints = 5) where T : class
		{
			if (_rawPath == null)
			{
				Debug.Log("Error, invalid raw path data!");
				return;
			}
			if (_path == null)
			{
				_path = new List<T>();
			}
			for (int i = 0; i < _rawPath.Length - 1; i++)
			{
				Vector3 p0 = _rawPath[i];
				Vector3 p1 = _rawPath[i + 1];
				Vector3 m0;
				// Tangents are half the difference of the neighbouring points, with a one-sided
				// difference at the first and last raw points.
				if (i > 0)
				{
					m0 = 0.5f * (_rawPath[i + 1] - _rawPath[i - 1]);
				}
				else
				{
					m0 = _rawPath[i + 1] - _rawPath[i];
				}
				Vector3 m1;
				if (i < _rawPath.Length - 2)
				{
					m1 = 0.5f * (_rawPath[i + 2] - _rawPath[i]);
				}
				else
				{
					m1 = _rawPath[i + 1] - _rawPath[i];
				}
				float step = 1f / _numberOfPoints;
				// Inner segments sample t = 0 to (n−1)/n and leave t = 1 to the next segment's
				// start. The last segment spreads n samples from 0 to 1, so the final raw point is
				// included. Example: 3 raw points with n = 5 give 10 nodes.
				if (i == _rawPath.Length - 2)
				{
					step = 1f / (_numberOfPoints - 1f);
				}
				for (int j = 0; j < _numberOfPoints; j++)
				{
					float t = j * step;
					Vector3 pos = (2f * t * t * t - 3f * t * t + 1f) * p0 + (t * t * t - 2f * t * t + t) * m0 + (-2f * t * t * t + 3f * t * t) * p1 + (t * t * t - t * t) * m1;
					// T must have a public constructor taking one Vector3, as PathNode does.
					_path.Add((T)Activator.CreateInstance(typeof(T), new object[]
					{
						pos
					}));
				}
			}
		}

		public List<PathNode> path = new List<PathNode>();

		public float nodeRadius;

		/// <summary>
		/// Index of the node last hit by IsAtPath; it stays -1 until the first hit.
		/// </summary>
		public int clickedNode = -1;
	}
}
