/*
 * Per-unit state and movement helper bound to a parent Unit. It stores the current and previous
 * UnitState, and SetState refuses to leave Dead. It keeps an attacker list that is pruned of
 * destroyed, dead or out-of-sight units. Path methods write into the parent's pathContainer and
 * reset its nodeIndex to 0. A FIFO queue holds callbacks that run one at a time through
 * InvokeAction; UnitGroup uses it to mark a unit as in position.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace NewUnits
{
    [Serializable]
    public class UnitAction
    {
        public Unit parentUnit { get; private set; }
        public UnitState state;
        public UnitState oldState { get; private set; }

        public bool useIgnoredPaths;

        /// <summary>
        /// Returns null without a parent; the path-generating methods below use it directly, so
        /// they need a parent that has a path.
        /// </summary>
        public WayPointPathNavigation.Path path
        {
            get
            {
                if (parentUnit == null)
                {
                    return null;
                }

                return parentUnit.path;
            }
        }

        [SerializeField]
        private List<Unit> _attackers = new List<Unit>();
        public List<Unit> attackers
        {
            get 
            { 
                // Every read drops destroyed entries, because Unity's == treats destroyed objects
                // as null, and returns the same list instance.
                _attackers.RemoveAll(_attacker => _attacker == null);
                return _attackers; 
            }
        }

        /// <summary>
        /// Each InvokeAction call runs one queued callback, oldest first.
        /// </summary>
        private Queue<Action> _actionQueue = new Queue<Action>();

        public UnitAction(Unit _parentUnit)
        {
            parentUnit = _parentUnit;
            SetState(UnitState.Idle);
        }

        /// <summary>
        /// Skips the Dead guard in SetState. oldState records the previous value even when the new
        /// state is the same.
        /// </summary>
        public void ForceSetState(UnitState _state)
        {
            oldState = state;
            state = _state;

            if (parentUnit != null)
            {
                parentUnit.OnStateChanged(_state);
            }
            else
            {
                Debug.LogError("ForceSetState parentUnit == null\nPossible deactivated unit prefab!");
            }
        }

        public void SetState(UnitState _state)
        {
            // Once a unit is Dead, SetState requests are ignored; only ForceSetState can change
            // the state.
            if (state == UnitState.Dead)
            {
                return;
            }

            ForceSetState(_state);
        }

        public void AddAttacker(Unit _attackerUnit)
        {
            CheckDeadAttackers();

            if (_attackerUnit == null || attackers.Contains(_attackerUnit))
            {
                return;
            }

            attackers.Add(_attackerUnit);
        }

        public void CheckDeadAttackers()
        {
            // Keeps only attackers that are alive and inside the parent's visible radius; this
            // needs a non-null parentUnit.
            attackers.RemoveAll(_unit => _unit == null || _unit.state == UnitState.Dead || !parentUnit.IsInVisibleRadius(_unit));
        }

        public void RemoveAttacker(Unit _attackerUnit)
        {
            CheckDeadAttackers();

            if (_attackerUnit == null || !attackers.Contains(_attackerUnit))
            {
                return;
            }

            attackers.Remove(_attackerUnit); 
        }

        public void ForeachAttacker(Action<Unit> _onEachAttacker)
        {
            // Iterates the pruned list itself, so the callback must not add or remove attackers,
            // since List throws InvalidOperationException when changed during foreach. A null
            // callback makes this a no-op.
            foreach (var attacker in attackers)
            {
                if (attacker == null)
                {
                    continue;
                }

                if (_onEachAttacker != null)
                {
                    _onEachAttacker(attacker);
                }
            }
        }

        public void GeneratePathFromEndOfPathTo(Vector2 to, int pathID = 0)
        {
            // The unit is moved onto the End node of the given path index before the path is
            // searched, so the path starts there.
            WayPointPathNavigation.PathNode start = path.GetNodeByType(WayPointPathNavigation.PathNode.NodeType.End, pathID);
            if (start == null || start.neighbors == null)
            {
                return;
            }

            parentUnit.SetPosition(start.position);
            parentUnit.pathContainer = path.FindPath(start.position, to, -1, false, true);
            parentUnit.nodeIndex = 0;
        }

        /// <summary>
        /// Walks from the End node through the first unvisited neighbour of each node, adding up
        /// distances, and stops at maxPathLength or after 50 steps. It then paths to the last node
        /// reached and returns that target, or Vector2.zero if there is no start or no node.
        /// Example: with 0.3 between nodes and maxPathLength 0.5, step one totals 0.3; step two
        /// totals 0.6 and stops, so node is the second node and beforeNode the first.
        /// </summary>
        public Vector2 GeneratePathFromEndOfPath(float maxPathLength, int pathID = 0)
        {
            WayPointPathNavigation.PathNode start = path.GetNodeByType(WayPointPathNavigation.PathNode.NodeType.End, pathID);
            if (start == null || start.neighbors == null)
            {
                return Vector2.zero;
            }

            parentUnit.SetPosition(start.position);

            WayPointPathNavigation.PathNode node = null;
            var beforeNode = start;
            float dist = 0.0f;
            var visitedNodes = new HashSet<WayPointPathNavigation.PathNode>();
            int iter = 0;

            visitedNodes.Contains(node);
            do
            {
                for (var i = 0; i < beforeNode.neighboursCount; i++)
                {
                    node = beforeNode.neighbors[i];
                    if (!visitedNodes.Contains(node))
                    {
                        visitedNodes.Add(node);
                        break;
                    }
                }

                if (node != null && beforeNode != null)
                {
                    dist += node.DistanceTo(beforeNode);
                    // Post-increment compares the old value, so the step cap takes effect on the
                    // 51st step.
                    if ((iter++) >= 50 || dist >= maxPathLength)
                    {
                        break;
                    }

                    beforeNode = node;
                }
            }
            while ((node != null) && (node.neighbors != null && node.neighbors.Count > 0));

            if (node == null)
            {
                return Vector2.zero;
            }

            // рандомный сдвиг для приятного рандомного передвижения
            Vector3 random = ((node.position - beforeNode.position).normalized) * UnityEngine.Random.Range(-0.05f, 0.2f);

            // The random offset lies along the last segment's direction and ranges from 0.05 back
            // to 0.2 forward, so the target usually lands a little past the node.
            Vector2 to = node.position + random;
            parentUnit.pathContainer = path.FindPath(start.position, to, -1, false, true);
            parentUnit.nodeIndex = 0;

            return to;
        }

        public void GeneratePath(Vector2 _to)
        {
            // Default maximum path length is 0.5.
            GeneratePath(_to, 0.5f);
        }

        public void GeneratePath(Vector2 _to, float _maxPathLength)
        {
            // Starts from the unit's current position and passes the negation of useIgnoredPaths
            // as FindPath's fourth argument.
            parentUnit.pathContainer = path.FindPath(parentUnit.position.ToVector2(), _to, -1, !useIgnoredPaths, true, _maxPathLength);
            parentUnit.nodeIndex = 0;
        }

        /// <summary>
        /// A two-point path from the current position to the target, with no pathfinding.
        /// </summary>
        public void GenerateStraightPath(Vector2 _to)
        {
            List<Vector2> points = new List<Vector2>();
            points.Add(parentUnit.position); // before
            points.Add(_to); // end

            parentUnit.pathContainer = new WayPointPathNavigation.PathContainer(points);
            parentUnit.nodeIndex = 0;
        }

        public void GeneratePathToEnemy(Unit _enemyUnit)
        {
            if (_enemyUnit == null)
            {
                return;
            }

            // An enemy without AIProperties is logged and skipped, even though the target below
            // does not use it.
            if (_enemyUnit.AIProperties == null)
            {
                Debug.Log("Error, EnemyUnit " + _enemyUnit.name + " has no AIProperties!");
                return;
            }

            // The target is the enemy's attack point, or its position if it has none, shifted
            // horizontally by the size of this unit's own attack-point x offset. The shift's sign
            // is opposite to the enemy's x scale. Example: local x -0.1 and enemy scale x 1 put
            // the target 0.1 to the left.
            Vector3 localAttackPos = parentUnit.attackPoint.localPosition;
            Vector3 attackPos = (_enemyUnit.attackPoint == null
                                     ? _enemyUnit.position
                                     : _enemyUnit.attackPoint.position) +
                                       new Vector3(
                                           Mathf.Abs(localAttackPos.x)*-_enemyUnit.localScale.x,
                                           0);

            GenerateStraightPath(attackPos);
        }

        public void SetAction(Action _action)
        {
            _actionQueue.Enqueue(_action);
        }

        public void InvokeAction()
        {
            // An empty queue is a no-op, and at most one callback runs per call.
            if (_actionQueue.Count < 1)
            {
                return;
            }

            Action action = _actionQueue.Dequeue();
            if (action != null)
            {
                action();
                action = null;
            }
        }

        public void RevokeActions()
        {
            // Pending callbacks are dropped without being run.
            while (_actionQueue.Count > 0)
            {
                _actionQueue.Dequeue();
            }
        }
    }
}
