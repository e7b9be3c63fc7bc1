/*
 * Finds routes over a graph of waypoint nodes and turns them into smoothed lists of points. Path
 * is a singleton that holds the node list. Its FindPath overloads pick start and goal nodes, check
 * PathCache, and run an A* search that writes g, f and previous onto the shared PathNode objects.
 * A PathContainer then walks the previous links back from the goal to build the raw point list,
 * and assigning that list to its nodes property resamples it into smoothNodes with a cubic Hermite
 * spline. Because search state lives on the nodes themselves, a container must read its raw path
 * before another search runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelleNex.Mathf;
using MoreLinq;
using UnityEngine;

namespace WayPointPathNavigation
{
    /// <summary>
    /// Holds the graph and runs searches. The _open and _closed collections are reused by every
    /// search, and search results are written onto the nodes themselves, so two searches must never
    /// be interleaved.
    /// </summary>
    public class Path : Singleton<Path>
    {
        /// <summary>
        /// Frontier of the current A* search. It is cleared at the start of each FindPathAStar
        /// call.
        /// </summary>
        private PriorityQueue<PathNode> _open = new PriorityQueue<PathNode>();
        /// <summary>
        /// Used as a set of nodes already expanded in the current search. Only the key matters; the
        /// bool value is never read.
        /// </summary>
        private Dictionary<PathNode,bool> _closed = new Dictionary<PathNode, bool>();

        public List<PathNode> nodes = new List<PathNode>();
        /// <summary>
        /// Keyed by PathContainer hash. Entries stay until Flush is called on this cache.
        /// </summary>
        public PathCache cache = new PathCache();

        /// <summary>
        /// Path IDs to avoid. A* skips nodes carrying any of them when asked to, and
        /// GetClosestPoint always skips them.
        /// </summary>
        private List<int> _ignoredPathIDs = new List<int>();
        /// <summary>
        /// Default tolerance for the PathClicked and IsAtPath overloads that take no radius, in the
        /// same units as node positions.
        /// </summary>
        private float _nodeRadius = 0.1f;

        /// <summary>
        /// Builds a new seven-entry array on every read. DrawDebug indexes it by path ID and falls
        /// back to white for IDs outside 0 to 6.
        /// </summary>
        public static Color[] colors
        {
            get
            {
                return new Color[] {
                    new Color(0.945098f,  0.1843137f, 0.1843137f), // red
                    new Color(0.1647059f, 0.3607843f, 0.8549020f), // blue
                    new Color(1.0000000f, 0.8549020f, 0.1686275f), // yellow 
                    new Color(0.3764706f, 0.8000000f, 0.9568627f), // cyan
                    new Color(0.7058824f, 0.7058824f, 0.7058824f), // gray
                    new Color(0.7294118f, 0.1647059f, 0.9372549f), // purple
                    Color.white,  // white
                };
            }
        }

        /// <summary>
        /// Uses the z of the first node as the depth of the whole graph, and 0 when there are no
        /// nodes.
        /// </summary>
        public float depth
        {
            get
            {
                if (nodes == null || nodes.Count < 1)
                    return 0f;
                return nodes[0].position.z;
            }
        }

        public void SetNodeRadius(float _nodeRadius)
        {
            this._nodeRadius = _nodeRadius;
        }

        /// <summary>
        /// Null input is ignored and the current graph is kept. The list itself is copied, but the
        /// PathNode objects are shared, so later searches write their A* state onto the caller's
        /// nodes as well.
        /// </summary>
        public void SetNodes(List<PathNode> _nodes)
        {
            if (_nodes == null)
                return;

            Debug.Log("#Path initialized with nodes " + _nodes.Count);

            nodes.Clear();
            nodes.AddRange(_nodes);
        }

        //Make pathfinder to ignore nodes that contain the given path ids
        public void SetNodesIgnoredByBuildings(List<int> _ignoredNodes)
        {
            // Clear runs first, so a null argument empties the list and then throws from AddRange.
            _ignoredPathIDs.Clear();
            _ignoredPathIDs.AddRange(_ignoredNodes);
        }

        //Enable or disable path caching
        public bool useCache { get; set; }


        #region PATH FINDING
        /// <summary>
        /// Endpoints are the first Start and End nodes, in list order, that carry _pathPartId. If
        /// either one is missing, the node overload logs an error and returns null.
        /// </summary>
        public PathContainer FindPath(int _pathPartId = -1, bool _closestPath = true)
        {
            var start = GetNodeByType(PathNode.NodeType.Start, _pathPartId);
            var goal = GetNodeByType(PathNode.NodeType.End, _pathPartId);
            return FindPath(start, goal, _pathPartId, _closestPath);
        }

        /// <summary>
        /// Snaps both points to their nearest graph nodes and searches between them. The _useCache
        /// flag only has an effect when the useCache property is also true, because LookupCache
        /// checks that property itself.
        /// </summary>
        public PathContainer FindPath(Vector2 _from, Vector2 _to, int _pathPartId = -1, bool _ignorePathsByIDs = false, bool _closestPath = true, float _maxPathLength = -1f, bool _useCache = true)
        {
            var start = GetClosestNode(_from);
            var goal = GetClosestNode(_to);

            if (start == null)
            {
                Debug.LogError("Error, unable generate path with null start!");
                return null;
            }

            if (goal == null)
            {
                Debug.LogError("Error, unable generate path with null goal!");
                return null;
            }

            // _from and _to are part of the hash, so two requests that snap to the same nodes from
            // different points get separate cache entries.
            var container = new PathContainer(start, goal, _pathPartId, _from, _to);

            // On a cache miss, LookupCache stores this still-empty container. The steps below fill
            // that same object, so the cache ends up holding the finished result, straight-path
            // fallbacks included.
            if (_useCache)
            {
                var cachedContainer = LookupCache(container);

                if (cachedContainer != null)
                    return cachedContainer;
            }

            var foundPath = FindPathAStar(ref container, _pathPartId, _ignorePathsByIDs, _closestPath);

            // With no route through the graph, the result is the direct segment from _from to _to.
            // The nodes setter samples it into five points: one segment, step 1/4.
            if (!foundPath)
                container.nodes = GetStraightPath(_from, _to);
            else
            {
                // Must run before any other search, because it reads the previous links left on
                // the shared nodes.
                container.GeneratePath(_from, _to);

                // Measures the smoothed polyline, not the raw one. For example, samples (0,0),
                // (3,4), (3,5) give 5 + 1 = 6, which is over a limit of 5.5, so the straight path
                // replaces the route. A limit of 0 or less turns the check off.
                float distance = 0f;

                //Limit path length to certain length
                if (_maxPathLength > 0f && container.smoothNodes.Count > 1)
                {
                    //Calculate smoothed path length
                    for (int i = 0; i < container.smoothNodes.Count - 1; i++)
                    {
                        var from = container.smoothNodes[i];
                        var to = container.smoothNodes[i + 1];

                        distance += Vector2.Distance(from, to);
                    }

                    //Override path if we are out of bounds
                    if (distance > _maxPathLength)
                        container.nodes = GetStraightPath(_from, _to);
                }
            }
            return container;
        }

        /// <summary>
        /// Unlike the point overload, this one always consults LookupCache and returns null instead
        /// of a straight path when A* fails. Its container has zero from and to positions, so its
        /// cache key differs from that of a point request between the same nodes.
        /// </summary>
        public PathContainer FindPath(PathNode _start, PathNode _goal, int _pathPartId = -1, bool _closestPath = true)
        {
            if (_start == null)
            {
                Debug.LogError("Error, unable generate path with null start!");
                return null;
            }

            if (_goal == null)
            {
                Debug.LogError("Error, unable generate path with null goal!");
                return null;
            }

            var container = new PathContainer(_start, _goal, _pathPartId);

            var cachedContainer = LookupCache(container);
            if (cachedContainer != null)
                return cachedContainer;

            var foundPath = FindPathAStar(ref container, _pathPartId, false, _closestPath);

            if (!foundPath)
                return null;

            // Only reverses the goal-first chain so the points run from _start to _goal; no extra
            // end points are added.
            container.GeneratePath();

            return container;
        }

        /// <summary>
        /// Only reads the container's start and goal; all search results are written onto the
        /// PathNode objects. Returns whether the goal got a recorded predecessor.
        /// </summary>
        private bool FindPathAStar(ref PathContainer _pathContainer, int _pathPartId = -1, bool _ignorePathsByIDs = false, bool _closestPath = true)
        {
            if (_pathContainer == null)
                return false;

            var start = _pathContainer.start;
            var goal = _pathContainer.goal;

            if (start == null || goal == null)
                return false;

            _open.Clear();
            _closed.Clear();

            // Resets every node, not only those touched last time, so links left by an earlier
            // search cannot leak into this one.
            for (int n = 0; n < nodes.Count; n++)
            {
                var node = nodes[n];
                if (node == null)
                    continue;

                node.previous = null;
                node.f = node.g = float.PositiveInfinity;
            }

            _open.Enqueue(start);
            start.g = 0f;
            // The heuristic is the straight-line distance to the goal.
            start.f = start.DistanceTo(goal);

            int currentOperations = 0;

            // Stops after 1000 dequeues. In that case the result depends only on whether the goal
            // had already received a previous link.
            while (_open.Count > 0 && currentOperations++ < 1000)
            {
                PathNode current = _open.Dequeue();

                if (current == null)
                    continue;

                // The goal's previous link was set when it was relaxed, so the path can be read
                // back from here.
                if (current == goal)
                    break;

                for (int i = 0; i < current.neighbors.Count; i++)
                {
                    PathNode next = current.neighbors[i];

                    if (next == null)
                        continue;

                    // A neighbor is skipped when it is already expanded, when it carries an
                    // ignored path ID and ignoring was requested, when it lacks the requested path
                    // part (-1 accepts any part), or when it carries path ID -666. Nodes with -666
                    // are never entered.
                    if (_closed.ContainsKey(next) ||
                        (_ignorePathsByIDs && next.HasPathIDs(_ignoredPathIDs)) ||
                        (_pathPartId != -1 && !next.HasPathID(_pathPartId)) ||
                        next.HasPathID(-666))
                        continue;

                    if (current.f > next.f)
                        continue;

                    // The cost so far plus the edge length. Only a strictly shorter route rewrites
                    // next's g, f and previous.
                    float g = current.g + current.DistanceTo(next);
                    if (g < next.g)
                    {
                        next.g = g;
                        next.f = g + next.DistanceTo(goal);
                        next.previous = current;
                    }

                    // The Contains check keeps a node from being queued twice.
                    if (!_open.Contains(next))
                        _open.Enqueue(next);
                }

                _closed[current] = true;
            }
            // start == goal counts as found even though goal.previous then stays null.
            return start == goal || goal.previous != null;
        }
        #endregion

        /// <summary>
        /// On a hit, returns the stored container. On a miss, stores the given container and
        /// returns null, so callers must fill that same object afterwards. When useCache is false,
        /// nothing is read or stored.
        /// </summary>
        public PathContainer LookupCache(PathContainer _pathContainer)
        {
            if (useCache)
            {
                var lookup = cache.Contains(_pathContainer);

                if (lookup != null)
                    return lookup;

                cache.Add(_pathContainer);
            }
            return null;
        }

        //Generate straight path
        private List<Vector2> GetStraightPath(Vector2 _from, Vector2 _to)
        {
            // Holds exactly two points, which the container then samples as a single straight
            // segment.
            var nodes = new List<Vector2>();

            nodes.Add(_from);
            nodes.Add(_to);

            return nodes;
        }
        #region DEBUG & HELPERS
        /// <summary>
        /// Draws each directed edge once for every path ID the two ends share, shifted up by pathId
        /// * 0.006 so overlapping routes stay visible; for example, ID 3 is drawn 0.018 higher in
        /// y. Edges with no shared ID, or from nodes without IDs, are drawn green with no offset.
        /// Nodes linked both ways have their edge drawn twice.
        /// </summary>
        public static void DrawDebug(List<PathNode> _nodes)
        {
            Gizmos.color = Color.red;

            _nodes.ForEach(_node =>
            {
                var pathIDs = _node.pathIDs;
                var count = (pathIDs == null) ? 0 : pathIDs.Length;

                foreach (var neighbor in _node.neighbors)
                {
                    if (neighbor == null)
                        continue;

                    bool renderDefault = true;

                    if (count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            int pathId = pathIDs[i];

                            if (neighbor.HasPathID(pathId))
                            {
                                var offset = new Vector3(0f, (pathId * 0.006f), 0f);

                                Gizmos.color = (pathId >= 0 && pathId < colors.Length) ? colors[pathId] : Color.white;
                                Gizmos.DrawLine(_node.position + offset, neighbor.position + offset);
                                renderDefault = false;
                            }
                        }
                    }

                    if (renderDefault || count < 1)
                    {
                        Gizmos.color = Color.green;
                        Gizmos.DrawLine(_node.position, neighbor.position);
                    }
                }
            });
        }

        /// <summary>
        /// Draws the smoothed polyline in the current Gizmos color with small spheres at the
        /// samples, then the raw points as larger blue spheres. This leaves Gizmos.color set to
        /// blue for later drawing.
        /// </summary>
        public static void DrawPath(PathContainer _container)
        {
            if (_container == null)
                return;

            var _nodes = _container.smoothNodes;
            for (int i = 0; i < _nodes.Count - 1; i++)
            {
                var node = _nodes[i];
                var next = _nodes[i + 1];
                Gizmos.DrawLine(node, next);
                Gizmos.DrawWireSphere(node, 0.01f);
                Gizmos.DrawWireSphere(next, 0.01f);
            }

            Gizmos.color = Color.blue;
            _container.nodes.ForEach(_node => Gizmos.DrawWireSphere(_node, 0.05f));
        }

        /// <summary>
        /// Linear scan that skips null entries. The strict &lt; keeps the first of equally near
        /// nodes, and an empty list gives null.
        /// </summary>
        public PathNode GetClosestNode(Vector2 _point)
        {
            var distance = float.PositiveInfinity;
            PathNode closestNode = null;

            for (int i = 0; i < nodes.Count; i++)
            {
                var node = nodes[i];
                if (node == null)
                    continue;

                var dist = node.DistanceTo(_point);

                if (dist < distance)
                {
                    distance = dist;
                    closestNode = node;
                }
            }

            return closestNode;
        }

        /// <summary>
        /// Returns the edge from the nearest node to that node's neighbor nearest the point. This
        /// is not necessarily the graph edge nearest the point.
        /// </summary>
        public Tuple<Vector2, Vector2> GetPathEdge(Vector2 _point)
        {
            var closestNode = nodes.MinBy(_node => _node.DistanceTo(_point));

            if (closestNode == null)
                return null;

            var neighbor = closestNode.neighbors.MinBy(_node => _node.DistanceTo(_point));

            if (neighbor == null)
                return null;

            return new Tuple<Vector2, Vector2>(closestNode.position, neighbor.position);
        }

        /// <summary>
        /// Projects _point onto the edge between the nearest non-ignored node and its nearest
        /// non-ignored neighbor. It returns Vector2.zero when no node or neighbor qualifies, and
        /// callers cannot tell that apart from a real result at the origin.
        /// </summary>
        public Vector2 GetClosestPoint(Vector2 _point, bool _ignoreNodesById = false)
        {
            Predicate<PathNode> polygonValidFunction = (_node => _node != null && !_node.HasPathIDs(_ignoredPathIDs));

            var pathNodes = nodes.FindAll(polygonValidFunction);

            if (pathNodes == null || pathNodes.Count < 1)
                return Vector2.zero;

            var closestNode = pathNodes.MinBy(_node => _node.DistanceTo(_point));

            if (closestNode == null)
                return Vector2.zero;

            var neighbors = closestNode.neighbors.FindAll(polygonValidFunction);

            if (neighbors == null || neighbors.Count < 1)
                return Vector2.zero;

            var neighbor = neighbors.MinBy(_neighbor => _neighbor.DistanceTo(_point));

            if (closestNode != null && neighbor == null)
                return closestNode.position;

            if (closestNode == null && neighbor != null)
                return neighbor.position;


            //Step 1: Find projected position
            float t = 0f;
            var projectedPosition = Vector2.zero;
            // t is filled in but not used; only the projected point is returned.
            ClosestPtPointSegment(_point, closestNode.position, neighbor.position, ref t, ref projectedPosition);

            return projectedPosition;
        }


        /// <summary>
        /// Gets the closest to the path position, where path id is _pathPartId, falling back to the closest path edge.
        /// </summary>
        /// <returns>The closest to start position with fallback.</returns>
        /// <param name="_point">Point.</param>
        /// <param name="_pathPartId">Path part identifier.</param>
        public Tuple<Vector2, Vector2> GetPointClosestToPathStartWithFallback(Vector2 _point, int _pathPartId)
        {
            // The path-aware search is tried first; the nearest-edge fallback is used only when it
            // yields null.
            var result = GetPointClosestToPathStart(_point, _pathPartId);

            if (result != null)
                return result;

            //Fallback if not found
            var closestNode = Singleton<Path>.GetInstance().GetClosestNode(_point);

            if (closestNode == null)
                return null;

            var neighbor = closestNode.neighbors.MinBy(_neighbor => _neighbor.DistanceTo(_point));

            if (neighbor == null)
                return null;

            return new Tuple<Vector2, Vector2>(closestNode.position, neighbor.position);
        }

        //Gets the closest to the path position, where path id is _pathPartId
        public Tuple<Vector2, Vector2> GetPointClosestToPathStart(Vector2 _point, int _pathPartId)
        {
            //Step 1: Get PathStartNodeType node in our given point
            var pathStart = GetNodeByType(PathNode.NodeType.Start, _pathPartId);

            // Without a Start node for this path part, no candidate path can be built.
            if (pathStart == null)
            {
                Debug.Log("Error, unable find path start!");
                return null;
            }

            //Step 2: Attempt to find all nodes near by this node with same path id
            var nearbyNodes = this.nodes.FindAll(_node => _node.HasPathID(_pathPartId) && _node.DistanceTo(_point) < 0.3f);

            if (nearbyNodes == null || nearbyNodes.Count < 1)
                return null;

            //Step 3: Order all of those nodes by distance
            var orderedNodes = nearbyNodes.OrderBy(_node => _node.DistanceTo(_point));

            //Step 4: Attempt to generate paths and see which path is shortest
            PathContainer bestContainer = null;
            // Counts successful searches only. Since the check count++ > 4 comes after
            // bestContainer is updated, at most six found paths are compared before the loop
            // stops.
            int count = 0;

            foreach (var node in orderedNodes)
            {
                if (node == null)
                    continue;

                // Each call reruns A* or hits the cache, overwriting the shared node state.
                // Earlier containers have already copied their points, so they stay valid.
                var container = FindPath(pathStart, node, _pathPartId);

                if (container == null || container.nodes.Count < 1)
                    continue;

                // Shortest is measured in raw point count, not distance. Ties keep the earlier,
                // nearer candidate, because candidates arrive sorted by distance.
                if (bestContainer == null || container.nodes.Count < bestContainer.nodes.Count)
                    bestContainer = container;

                if (count++ > 4)
                    break;
            }

            //Step 4.1: If path not found return
            if (bestContainer == null)
            {
                Debug.Log("Error, unable to find shortest path!");
                return null;
            }

            //Step 5: Get last 2 nodes from the list
            var nodes = bestContainer.nodes;

            if (nodes.Count < 2)
            {
                Debug.Log("Error, unable to find more than 2 nodes!");
                return null;
            }

            // The points run from the path start to the chosen candidate, so this pair is the
            // candidate's position followed by its predecessor: the last edge entering the
            // candidate.
            return new Tuple<Vector2, Vector2>(nodes[nodes.Count - 1], nodes[nodes.Count - 2]);
        }

        public Vector2 ClosestPtPointSegment(Vector2 c, Vector2 a, Vector2 b)
        {
            var t = 0.0f;
            var d = Vector2.zero;

            ClosestPtPointSegment(c, a, b, ref t, ref d);

            return d;
        }

        /// <summary>
        /// t is the fraction along a to b, clamped to [0,1], and d = a + t * (b - a). With a=(0,0),
        /// b=(2,0): c=(1,1) gives t=0.5 and d=(1,0); c=(3,1) gives t=1.5, clamped to 1, so d=(2,0).
        /// a and b must differ, because equal points make the divisor zero.
        /// </summary>
        public void ClosestPtPointSegment(Vector2 c, Vector2 a, Vector2 b, ref float t, ref Vector2 d)
        {
            var ab = b - a;

            t = Vector2.Dot(c - a, ab) / Vector2.Dot(ab, ab);

            if (t < 0.0f) t = 0.0f;
            if (t > 1.0f) t = 1.0f;

            d = a + t * ab;
        }

        /// <summary>
        /// Returns the first match in list order, with no tie-break by distance.
        /// </summary>
        public PathNode GetNodeByType(PathNode.NodeType _nodeType, int _pathPartId)
        {
            foreach (PathNode node in nodes)
            {
                if (node == null)
                    continue;

                if (node.type == _nodeType && node.HasPathID(_pathPartId))
                    return node;
            }
            return null;
        }

        /// <summary>
        /// Ignores path IDs and returns the nearest node of this type in the whole graph, or null
        /// when there is none.
        /// </summary>
        public PathNode GetNodeByTypeCloseToPoint(PathNode.NodeType _nodeType, Vector2 _point)
        {
            if (nodes == null)
                return null;

            var results = nodes.FindAll(_node => _node != null && _node.type == _nodeType);

            if (results.Count < 1)
                return null;

            return results.MinBy(_node => _node.DistanceTo(_point));
        }

        public bool PathClicked(Vector2 _position)
        {
            return PathClicked(_position, _nodeRadius);
        }

        public bool PathClicked(Vector2 _position, float _radius)
        {
            // True only on the frame the left mouse button is released, within _radius of the
            // path.
            if (Input.GetMouseButtonUp(0))
            {
                var pos = new Vector2(_position.x, _position.y);
                return IsAtPath(pos, _radius);
            }
            return false;
        }

        /// <summary>
        /// Converting the Vector3 to Vector2 for the distance check drops z.
        /// </summary>
        public bool IsAtPath(Vector3 _position)
        {
            return IsAtPath(_position, _nodeRadius);
        }

        /// <summary>
        /// Tests every directed edge against the radius, using squared values to avoid a square
        /// root; a radius of 0.1 compares against 0.01. Returns on the first edge within range.
        /// </summary>
        public bool IsAtPath(Vector3 _position, float _radius)
        {
            foreach (PathNode node in nodes)
            {
                foreach (PathNode neighbor in node.neighbors)
                {
                    var near = DistanceFromPointToLineSquared(_position, node.position.ToVector2(), neighbor.position.ToVector2()) <= Mathf.Pow(_radius, 2);
                    if (near)
                        return true;
                }
            }
            return false;
        }

        // Distance between point and segment, squared
        private float DistanceFromPointToLineSquared(Vector2 _point, Vector2 _lineStart, Vector2 _lineEnd)
        {
            // Same clamped projection as ClosestPtPointSegment. For the segment (0,0)-(4,0) and
            // the point (5,3): length 16, fraction 20/16 = 1.25 clamped to 1, nearest point (4,0),
            // result 1 + 9 = 10.
            Vector2 diff = _lineEnd - _lineStart;
            float length = diff.x * diff.x + diff.y * diff.y;
            float fraction = ((_point.x - _lineStart.x) * diff.x + (_point.y - _lineStart.y) * diff.y) / length;

            if (fraction > 1.0f)
                fraction = 1.0f;
            else if (fraction < 0.0f)
                fraction = 0.0f;

            return (new Vector2(_lineStart.x + fraction * diff.x - _point.x, _lineStart.y + fraction * diff.y - _point.y)).sqrMagnitude;
        }

        /// <summary>
        /// Smooths the nodes with a Catmull-Rom spline.
        /// </summary>
        /// <param name="_nodes">Nodes.</param>
        /// <param name="_smoothNodes">Smoothed nodes.</param>
        /// <param name="_numberOfPoints">Number of points.</param>
        public static void Smooth<T>(List<Vector2> _nodes, ref List<T> _smoothNodes, int _numberOfPoints = 5) where T : class
        {
            // Each sample is built through Activator from one boxed Vector3 whose z is 0, so T
            // needs a public constructor taking a single Vector3 or CreateInstance throws.
            // Sampling matches PathContainer.Smooth.
            if (_nodes == null)
            {
                Debug.Log("Error, invalid raw path data!");
                return;
            }

            if (_smoothNodes == null)
                _smoothNodes = new List<T>();

            //Calculate smooth path
            for (int i = 0; i < _nodes.Count - 1; i++)
            {
                Vector2 p0 = _nodes[i];
                Vector2 p1 = _nodes[i + 1];

                //Approximate the slope at the 2 points
                Vector2 m0, m1;
                // Catmull-Rom tangents: interior points use half the difference of their
                // neighbors, and the end points use the chord of their segment.
                if (i > 0)
                {
                    m0 = 0.5f * (_nodes[i + 1] - _nodes[i - 1]);
                }
                else
                {
                    m0 = _nodes[i + 1] - _nodes[i];
                }
                if (i < _nodes.Count - 2)
                {
                    m1 = 0.5f * (_nodes[i + 2] - _nodes[i]);
                }
                else
                {
                    m1 = _nodes[i + 1] - _nodes[i];
                }

                Vector3 position;
                float time;

                //Put some points in between the 2 real way-point (P0 and P1)
                float step = 1f / _numberOfPoints;
                //If we are on the last point, we don't use a step of the same size
                if (i == _nodes.Count - 2)
                {
                    // The last segment spreads its samples so t reaches 1 and the final raw point
                    // is emitted. Earlier segments stop short of 1 because the next segment starts
                    // at that point.
                    step = 1f / (_numberOfPoints - 1f);
                }
                for (int j = 0; j < _numberOfPoints; j++)
                {
                    time = j * step;
                    // Cubic Hermite basis: t=0 yields p0 and t=1 yields p1.
                    position = (2f * time * time * time - 3f * time * time + 1f) * p0
                        + (time * time * time - 2f * time * time + time) * m0
                        + (-2f * time * time * time + 3f * time * time) * p1
                        + (time * time * time - time * time) * m1;

                    object[] constructors =
                    {
                        position
                    };
                    
                    _smoothNodes.Add((T)Activator.CreateInstance(typeof(T), constructors));
                }
            }
        }
        #endregion
    }


    /// <summary>
    /// Stores containers by hash value only, so distinct requests whose hashes collide share one
    /// entry.
    /// </summary>
    public class PathCache
    {
        private Dictionary<int, PathContainer> _cache = new Dictionary<int, PathContainer>();

        public void Add(PathContainer _container)
        {
            if (_container == null)
            {
                Debug.Log("Null container to insert into cache!");
                return;
            }

            // Dictionary.Add throws when the key already exists. LookupCache only calls this after
            // Contains has missed.
            _cache.Add(_container.GetHashCode(), _container);
        }

        public PathContainer Contains(PathContainer _container)
        {
            if (_container == null)
                return null;

            if (_cache.ContainsKey(_container.GetHashCode()))
                return _cache[_container.GetHashCode()];

            return null;
        }

        public void Flush()
        {
            _cache.Clear();
        }
    }



    /// <summary>
    /// One search result: its endpoints and path ID (the cache key), the raw points, and the spline
    /// samples derived from them.
    /// </summary>
    [Serializable]
    public class PathContainer : IEquatable<PathContainer>
    {
        [SerializeField]
        private List<Vector2> _nodes = new List<Vector2>();
        private int nodesHashCode = -1;

        public List<Vector2> smoothNodes = new List<Vector2>();

        /// <summary>
        /// Fewer than two points are logged and leave both lists empty.
        /// </summary>
        public PathContainer(List<Vector2> _nodes)
        {
            if (_nodes == null || _nodes.Count < 2)
            {
                Debug.Log("Error, unable generate straight path!");
                return;
            }
            nodes = _nodes;
        }

        /// <summary>
        /// With a null start or goal, the endpoints stay null and GetHashCode would then throw.
        /// </summary>
        public PathContainer(PathNode _start, PathNode _goal, int _pathPartId)
        {
            if (_start == null || _goal == null)
            {
                Debug.Log("Bad PathContainer arguments!");
                return;
            }
            start = _start;
            goal = _goal;
            pathId = _pathPartId;
        }

        public PathContainer(PathNode _start, PathNode _goal, int _pathPartId, Vector2 _from, Vector2 _to) : this(_start, _goal, _pathPartId)
        {
            fromPosition = _from;
            toPosition = _to;
        }

        public PathNode start { get; set; }
        public PathNode goal { get; set; }
        public Vector2 fromPosition { get; set; }
        public Vector2 toPosition { get; set; }

        public int pathId { get; set; }


        #region INEFFECNT CODE
        /// <summary>
        /// Each assignment replaces the raw points, clears smoothNodes and runs a full smoothing
        /// pass. The getter returns the live list, so changing it in place leaves smoothNodes
        /// stale.
        /// </summary>
        public List<Vector2> nodes
        {
            get
            {
                return _nodes;
            }
            set
            {
                if (smoothNodes != null)
                    smoothNodes.Clear();

                _nodes.Clear();
                _nodes.AddRange(value);
                Smooth(_nodes, ref smoothNodes);
                smoothNodesCount = (smoothNodes == null) ? 0 : smoothNodes.Count;
            }
        }

        /// <summary>
        /// The first sample equals the first raw point, since it is taken at t=0. Returns zero when
        /// there are no samples.
        /// </summary>
        public Vector2 firstNode
        {
            get
            {
                if (smoothNodes.Count < 1)
                    return Vector2.zero;
                return smoothNodes[0];
            }
        }

        public int smoothNodesCount { get; private set; }
        #endregion


        /// <summary>
        /// The fields are chained rather than summed, so the result depends on field order.
        /// Swapping start and goal, or from and to, gives a different value. Start and goal must not
        /// be null here.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 757602046;

            hashCode = unchecked(hashCode * 31 + start.GetHashCode());
            hashCode = unchecked(hashCode * 31 + goal.GetHashCode());
            hashCode = unchecked(hashCode * 31 + fromPosition.GetHashCode());
            hashCode = unchecked(hashCode * 31 + toPosition.GetHashCode());
            hashCode = unchecked(hashCode * 31 + pathId.GetHashCode());
            return hashCode;
        }

        /// <summary>
        /// Equal hashes alone decide equality, so colliding containers compare equal.
        /// </summary>
        public bool Equals(PathContainer _other)
        {
            return GetHashCode() == _other.GetHashCode();
        }


        #region PATH 

        /// <summary>
        /// Used for node-to-node requests; the raw chain is only put into start-to-goal order.
        /// </summary>
        public void GeneratePath()
        {
            var rawNodes = GetRawPath();
            rawNodes.Reverse();
            nodes = rawNodes;
        }

        /// <summary>
        /// Used for point requests. Drops a raw end node that lies beyond its neighbor, then
        /// brackets the route with the exact from and to points.
        /// </summary>
        public void GeneratePath(Vector2 from, Vector2 to)
        {
            var rawNodes = GetRawPath();

            // Needs at least three points so that each end has a neighbor pair to test.
            if (rawNodes.Count > 2)
            {
                var g = rawNodes[0];
                var h1 = rawNodes[1];
                var h2 = rawNodes[2];
                var k = rawNodes[rawNodes.Count - 1];
                var l1 = rawNodes[rawNodes.Count - 2];
                var l2 = rawNodes[rawNodes.Count - 3];

                // The raw list is still goal-first here, so index 0 is the goal end. For h2=(0,0),
                // h1=(1,0), g=(2,0): h1 - h2 = (1,0), g - h1 = (1,0), the dot product is 1 > 0, so
                // g is dropped and to takes its place.
                if (IsPointBetweenPoints(h1, h2, g))
                    rawNodes.RemoveAt(0);
                // Uses the count after any first removal; the last index still points at k,
                // because removing index 0 only shifts the list.
                if (IsPointBetweenPoints(l1, l2, k))
                    rawNodes.RemoveAt(rawNodes.Count - 1);
            }

            rawNodes.Reverse();

            var newNodes = new List<Vector2>();
            newNodes.Add(from);
            newNodes.AddRange(rawNodes);
            newNodes.Add(to);

            nodes = newNodes;
        }

        /// <summary>
        /// True when c lies past a in the direction from b to a, that is, the dot product is
        /// positive, whatever the distance.
        /// </summary>
        private bool IsPointBetweenPoints(Vector2 a, Vector2 b, Vector2 c)
        {
            var v = a - b;
            var d = Vector2.Dot(v, c - a);
            var len_sq = v.sqrMagnitude;

            return d > 0f;
        }

        /// <summary>
        /// Returns the nearest sample point, not a projection onto the curve. _found stays false
        /// when smoothNodes is empty.
        /// </summary>
        public Vector2 GetClosestPoint(Vector2 _point, out bool _found)
        {
            _found = false;
            var closestPoint = Vector2.zero;
            var closestDistance = float.PositiveInfinity;

            for (int i = 0; i < smoothNodes.Count; i++)
            {
                var point = smoothNodes[i];

                //Calculate squared distance to avoid sqrt operation
                var distance = Vector2Fast.DistanceSqr(point, _point);

                if (distance < closestDistance)
                {
                    closestPoint = point;
                    closestDistance = distance;
                    _found = true;
                }
            }

            return closestPoint;
        }

        /// <summary>
        /// Returns an index into smoothNodes, or -1 when there are no samples.
        /// </summary>
        public int GetClosestNodeIndex(Vector2 _point)
        {
            var distance = float.PositiveInfinity;
            int foundIndex = -1;

            for (int i = 0; i < smoothNodes.Count; i++)
            {
                var node = smoothNodes[i];
                var dist = Vector2.Distance(node, _point);

                if (dist < distance)
                {
                    foundIndex = i;
                    distance = dist;
                }
            }

            return foundIndex;
        }

        /// <summary>
        /// Follows the previous links set by the most recent search on the shared nodes. The
        /// 1000-step cap stops cyclic chains. The result is goal-first.
        /// </summary>
        private List<Vector2> GetRawPath()
        {
            if (goal == null)
            {
                Debug.Log("Error, unable to generate path with null goal!");
                return new List<Vector2>();
            }

            List<Vector2> path = new List<Vector2>();
            PathNode curr = goal;

            int totalCount = 0;
            while (curr != null && totalCount++ < 1000)
            {
                path.Add(curr.position);
                curr = curr.previous;
            }
            return path;
        }

        /// <summary>
        /// Smooths the nodes with a Catmull-Rom spline.
        /// </summary>
        /// <param name="_nodes">Nodes.</param>
        /// <param name="_smoothNodes">Smoothed nodes.</param>
        /// <param name="_numberOfPoints">Number of points.</param>
        private void Smooth(List<Vector2> _nodes, ref List<Vector2> _smoothNodes, int _numberOfPoints = 5)
        {
            // Each segment emits _numberOfPoints samples, so n raw points give (n - 1) *
            // _numberOfPoints samples; 3 points give 10. Fewer than two points give none.
            if (_nodes == null)
            {
                Debug.Log("Error, invalid node data!");
                return;
            }

            if (_smoothNodes == null)
                _smoothNodes = new List<Vector2>();

            //Calculate smooth path
            for (int i = 0; i < _nodes.Count - 1; i++)
            {
                Vector2 p0 = _nodes[i];
                Vector2 p1 = _nodes[i + 1];

                //Approximate the slope at the 2 points
                Vector2 m0, m1;
                // Catmull-Rom tangents: interior points use half the difference of their
                // neighbors, and the end points use the chord of their segment.
                if (i > 0)
                {
                    m0 = 0.5f * (_nodes[i + 1] - _nodes[i - 1]);
                }
                else
                {
                    m0 = _nodes[i + 1] - _nodes[i];
                }
                if (i < _nodes.Count - 2)
                {
                    m1 = 0.5f * (_nodes[i + 2] - _nodes[i]);
                }
                else
                {
                    m1 = _nodes[i + 1] - _nodes[i];
                }

                Vector2 position;
                float time;

                //Put some points in between the 2 real way-point (P0 and P1)
                float step = 1f / _numberOfPoints;
                //If we are on the last point, we don't use a step of the same size
                if (i == _nodes.Count - 2)
                {
                    // With 5 points, earlier segments sample t = 0, 0.2, ..., 0.8 and the last one
                    // samples 0, 0.25, ..., 1, so the final raw point is included. _numberOfPoints
                    // must be at least 2, since 1 makes this step 1/0.
                    step = 1f / (_numberOfPoints - 1f);
                }
                for (int j = 0; j < _numberOfPoints; j++)
                {
                    time = j * step;
                    // Cubic Hermite basis: t=0 yields p0 and t=1 yields p1, so samples pass
                    // through every raw point.
                    position = (2f * time * time * time - 3f * time * time + 1f) * p0
                        + (time * time * time - 2f * time * time + time) * m0
                        + (-2f * time * time * time + 3f * time * time) * p1
                        + (time * time * time - time * time) * m1;
                    _smoothNodes.Add(position);
                }
            }
        }
        #endregion
    }
}
