using System;
using System.Collections.Generic;
using UnityEngine;

namespace WayPointPathNavigation
{
    /// <summary>
    /// One way point of a level's path graph. The nodes are objects of the level scene, linked to
    /// their neighbours and tagged with the ids of the paths running through them there, and are
    /// handed to Path.SetNodes. They are components, so that scene objects such as the Level12
    /// Bridge hold the very nodes that Path searches.
    /// </summary>
    public class PathNode : MonoBehaviourAG, IComparable<PathNode>
    {
        public enum NodeType
        {
            Normal,
            Start,
            End,
        }

        public NodeType type = NodeType.Normal;

        public List<PathNode> neighbors = new List<PathNode>();

        public int[] pathIDs = new int[0];

        /// <summary>
        /// Order in which BossUnit visits its way points before the end node; -1 is no way point.
        /// </summary>
        public int priority = -1;

        // A* state, written by Path's search: g is the distance travelled from the start, f adds
        // the straight distance to the goal, previous is the node the route came from.
        [NonSerialized]
        public float f;
        [NonSerialized]
        public float g;
        [NonSerialized]
        public PathNode previous;

        public int neighboursCount
        {
            get { return (neighbors == null) ? 0 : neighbors.Count; }
        }

        /// <summary>
        /// -1 means any path, as in Path's search, so FindPath() without an id finds the start.
        /// </summary>
        public bool HasPathID(int _pathID)
        {
            if (_pathID == -1)
                return true;

            return pathIDs != null && Array.IndexOf(pathIDs, _pathID) >= 0;
        }

        /// <summary>
        /// True when the node carries any of the given ids.
        /// </summary>
        public bool HasPathIDs(List<int> _pathIDs)
        {
            if (_pathIDs == null || pathIDs == null)
                return false;

            for (int i = 0; i < pathIDs.Length; i++)
            {
                if (_pathIDs.Contains(pathIDs[i]))
                    return true;
            }
            return false;
        }

        public float DistanceTo(PathNode _node)
        {
            return Vector2.Distance(position, _node.position);
        }

        public float DistanceTo(Vector2 _point)
        {
            return Vector2.Distance(position, _point);
        }

        /// <summary>
        /// Nodes order by f, so Path's open queue dequeues the most promising node first.
        /// </summary>
        public int CompareTo(PathNode _other)
        {
            return f.CompareTo(_other.f);
        }
    }
}
