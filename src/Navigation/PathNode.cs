/*
 * One point of a Path, linked forward to its successor along with the distance to it.
 */
using UnityEngine;

namespace Navigation
{
	public class PathNode
	{
		public PathNode(Vector3 position)
		{
			this.position = position;
		}

		public Vector3 position { get; set; }

		public PathNode child { get; set; }

		public float distanceToChild { get; set; }
	}
}
