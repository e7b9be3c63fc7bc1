/*
 * Base for bosses that can replace the normal path with one that passes through prioritized nodes.
 * If shouldGenerateCyclicPath is false, the base path is used. Otherwise, the Path singleton's
 * nodes with priority above -1 are sorted by priority and the end node is appended. A path is then
 * found from the start node to each of these nodes in turn, and the segments are joined into one
 * PathContainer.
 */
using System.Linq;
using Levels;
using UnityEngine;
using WayPointPathNavigation;

namespace NewUnits
{
    public abstract class BossUnit : EnemyUnit
    {
        protected abstract bool shouldGenerateCyclicPath { get; }
        protected abstract int cyclicPathIndex { get; }

        public override void GeneratePath()
        {
            if (!shouldGenerateCyclicPath)
            {
                base.GeneratePath();
                return;
            }

            pathIndex = cyclicPathIndex;
            path = Singleton<Path>.GetInstance();

            if (path == null)
            {
                UnityEngine.Debug.Log("Error, unable to get path " + pathIndex + " for unit " + name);
                return;
            }

            if (path.nodes == null || path.nodes.Count < 1)
            {
                return;
            }

            var _prioredNodes = path.nodes.FindAll(_node => _node.priority > -1);
            if (_prioredNodes == null ||
                _prioredNodes.Count < 1)
            {
                return;
            }

            // For example, priorities 2, 0 and 1 are visited in the order 0, 1, 2, then the end
            // node.
            _prioredNodes = _prioredNodes.OrderBy(_node => _node.priority).ToList();

            var _startNode = path.GetNodeByType(PathNode.NodeType.Start, pathIndex);
            var _endNode = path.GetNodeByType(PathNode.NodeType.End, pathIndex);

            _prioredNodes.Add(_endNode);

            var _fullNodesList = new System.Collections.Generic.List<Vector2>();

            var _currNode = _startNode;
            foreach (var _prioredNode in _prioredNodes)
            {
                // Each segment's first node is dropped because it repeats where the previous one
                // ended, and the start node is dropped too. If a segment is not found, _currNode
                // stays put and the next search starts from the same node.
                var _pathContainer = path.FindPath(_currNode, _prioredNode, pathIndex, true);
                if (_pathContainer != null)
                {
                    _pathContainer.nodes.Remove(_pathContainer.nodes[0]);
                    _fullNodesList.AddRange(_pathContainer.nodes);
                    _currNode = _prioredNode;
                }
            }

            pathContainer = new PathContainer(_fullNodesList);
        }
    }
}
