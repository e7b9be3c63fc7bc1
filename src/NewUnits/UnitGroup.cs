/*
 * Arranges BloodPlate units around the group's transform, with units[i] bound to the slot at
 * defaultPositions[i]. A unit counts as a member when its transform parent is unitsContainer.
 * AttachToGroup reparents a unit into the first free slot and sends it on a straight path there. A
 * queued callback then sets isInGroup and calls OnGroupPosition. Move attaches eligible units,
 * sends every member to its slot offset around a target point, detaches it and moves the group.
 * OnUpgraded rescales the slots from the offsets captured in Start.
 */
using System;
using UI;
using UnityEngine;
using System.Collections.Generic;

namespace NewUnits
{
    public class UnitGroup : MonoBehaviourAG
    {
        public enum MovementType
        {
            Automatic,
            Manual,
            None
        }

        /// <summary>
        /// Slot anchors; units[i] uses defaultPositions[i], so units may not be longer than this
        /// array.
        /// </summary>
        public Transform[] defaultPositions;
        /// <summary>
        /// Null entries are free slots.
        /// </summary>
        public BloodPlate[] units;
        public Transform unitsContainer;

        public MovementType movementType;

        /// <summary>
        /// Added to each slot's distance when computing overallRadius.
        /// </summary>
        private float _nodeRadius = 0.051f; // unit.nodeRadius

        /// <summary>
        /// Largest distance from the group position to any slot, plus _nodeRadius; only
        /// RetransformPositions sets it.
        /// </summary>
        public float overallRadius { get; private set; }

        /// <summary>
        /// Unscaled slot offsets captured in Start; rescaling always starts from these, so repeated
        /// upgrades do not compound.
        /// </summary>
        private Vector3[] _defaultLocalPositions;

        protected void Awake()
        {
        }

        protected void Start()
        {
            // If there are more units than slots, setup stops here and nothing below runs.
            if (units.Length > defaultPositions.Length)
            {
                Debug.Log("Error, num units in group must be less or equal to defaultPositions count!");
                return;
            }

            Assert.IsAssigned(unitsContainer);
            
            _defaultLocalPositions = new Vector3[defaultPositions.Length];
            for (var i = 0; i < defaultPositions.Length; i++)
            {
                _defaultLocalPositions[i] = defaultPositions[i].localPosition;
            }

            OnUnit((_id, _unit) =>
            {
                // Automatic places the unit on its slot right away, and None also sets it Idle.
                // Manual leaves the unit at the container origin.
                _unit.transform.localPosition = Vector3.zero;
                _unit.group = this;

                switch (movementType)
                {
                    case MovementType.Automatic: SetOnInitPos(_id, _unit); break;
                    case MovementType.None:
                        {
                            _unit.SetState(UnitState.Idle);

                            var defaultPosition = defaultPositions[_id];
                            if (defaultPosition != null)
                            {
                                Vector3 worldPos = transform.TransformPoint(defaultPosition.localPosition);
                                // Only the None branch flattens z to 0.
                                worldPos.z = 0.0f;
                                _unit.SetPosition(worldPos);
                            }
                            break;
                        }
                }
            });
        }

        public void Move(List<BloodPlate> _buildingUnits, Vector2 _to)
        {
            if (_buildingUnits == null)
            {
                return;
            }

            _buildingUnits.ForEach(_buildingUnit =>
            {
                // Only live units that are out of the building get attached, and they fill free
                // slots first.
                if (_buildingUnit == null || _buildingUnit.state == UnitState.Dead || !_buildingUnit.outOfBuilding)
                {
                    return;
                }

                AttachToGroup(_buildingUnit);
            });

            // Every member, including ones just attached, gets a path to _to plus its slot's local
            // offset and is detached right away. Example: _to (1,2) with slot offset (0.1,0)
            // targets (1.1,2).
            OnUnit((_id, _unit) =>
            {
                _unit.OnGroupMoved();

                MoveUnitOnPath(UnitState.MoveToFeet,
                                _unit,
                                _to + defaultPositions[_id].localPosition.ToVector2());

                DetachFromGroup(_unit);
            });
            position = _to;
        }

        public void OnUnit(Action<int, BloodPlate> _action)
        {
            if (_action == null)
            {
                return;
            }

            int id = 0;
            // id also counts null entries, so it always matches the slot index.
            foreach (var unit in units)
            {
                if (unit != null)
                {
                    _action(id, unit);
                }
                id++;
            }
        }

        private void SetOnInitPos(int _id, Unit _unit)
        {
            var pos = defaultPositions[_id];
            if (pos != null)
            {
                _unit.SetPosition(transform.TransformPoint(pos.localPosition));
            }
        }

        public bool IsUnitInGroup(BloodPlate _unit)
        {
            if (_unit == null)
            {
                return false;
            }

            // Compares the unit's parent with unitsContainer by instance ID, so the unit must have
            // a parent transform.
            int instIDUnit = _unit.transform.parent.GetInstanceID();
            int instIDContainer = unitsContainer.GetInstanceID();
            
            return instIDUnit == instIDContainer;
        }

        /// <summary>
        /// Attach unit to group and move it to its default position
        /// </summary>
        public bool AttachToGroup(BloodPlate _unit)
        {
            return AttachToGroup(_unit, false);
        }

        public bool AttachToGroup(BloodPlate _unit, bool _straightPath)
        {
            // Null units, units that are already members and dead units are rejected.
            if (_unit == null || IsUnitInGroup(_unit))
            {
                return false;
            }

            if (_unit.state == UnitState.Dead)
            {
                return false;
            }

            // Reparenting happens before a free slot is searched for. If all slots are full, the
            // unit is returned to its previous parent and the method returns false.
            var previousParent = _unit.transform.parent;
            _unit.transform.parent = unitsContainer;
            // Scale is reset to one after reparenting under the container.
            _unit.localScale = Vector3.one;

            if (_unit == null)
            {
                return false;
            }

            // Takes the first free slot. Example: units [A, null, B] places the unit at index 1
            // and routes it to defaultPositions[1].
            for (int i = 0; i < units.Length; i++)
            {
                if (units[i] == null)
                {
                    units[i] = _unit;

                    var defaultPosition = defaultPositions[i];
                    if (defaultPosition != null)
                    {
                        var localDefaultPosition = defaultPosition.localPosition;
                        var worldPosition = transform.TransformPoint(localDefaultPosition);
                        MoveUnitOnPath(UnitState.MoveToGroup, _unit, worldPosition, _straightPath);
                    }

                    return true;
                }
            }

            _unit.transform.parent = previousParent;
            return false;
        }

        private void MoveUnitOnPath(UnitState _state, BloodPlate _unit, Vector3 _toPosition)
        {
            MoveUnitOnPath(_state, _unit, _toPosition, false);
        }

        private void MoveUnitOnPath(UnitState _state, BloodPlate _unit, Vector3 _toPosition, bool _straightPath)
        {
            UnitAction action = _unit.action;

            // Pending callbacks are revoked before the new one is queued, so an arrival callback
            // from an earlier move cannot run for this one.
            action.SetState(_state);
            action.RevokeActions();

            // move
            action.GenerateStraightPath(_toPosition);

            // isInGroup after
            action.SetAction(delegate
            {
                _unit.isInGroup = true;
                _unit.OnGroupPosition();
            });
        }

        /// <summary>
        /// Detach unit from group and make the group's parent transform its parent
        /// </summary>
        public bool DetachFromGroup(BloodPlate _unit)
        {
            if (_unit == null || !IsUnitInGroup(_unit))
            {
                return false;
            }

            if (_unit.state == UnitState.Dead)
            {
                return false;
            }

            // The unit goes to the group's own parent, not back to where it came from.
            _unit.transform.parent = transform.parent;
            _unit.localScale = Vector3.one;

            if (_unit == null)
            {
                return false;
            }

            for (int i = 0; i < units.Length; i++)
            {
                if (units[i] == null)
                {
                    continue;
                }

                // Matches by instance ID, clears isInGroup and frees the slot. A unit under the
                // container but absent from units returns false.
                if (units[i].GetInstanceID() == _unit.GetInstanceID())
                {
                    _unit.isInGroup = false;
                    units[i] = null;

                    return true;
                }
            }

            return false;
        }

        public void OnUpgraded(int _level)
        {
            RetransformPositions(_level);
        }

        private void RetransformPositions(int _level)
        {
            float scale = 1.0f;

            // Levels 0 and 1 shrink slots to 0.7, levels 2 and 3 use full size, and any other
            // level keeps 1.0.
            switch (_level)
            {
                case 0: scale = 0.7f; break;
                case 1: scale = 0.7f; break;
                case 2: scale = 1.0f; break;
                case 3: scale = 1.0f; break;
            }

            float maxDist = float.NegativeInfinity;

            for (var i = 0; i < defaultPositions.Length; i++)
            {
                defaultPositions[i].localPosition = _defaultLocalPositions[i] * scale;

                // Example: with an unscaled group, a slot offset of (0.2,0) at level 0 becomes
                // 0.14, giving a radius of 0.14 + 0.051 = 0.191.
                float dist = Vector2.Distance(defaultPositions[i].position, position) + _nodeRadius;
                if (dist > maxDist)
                {
                    maxDist = dist;
                }
            }

            overallRadius = maxDist;

            OnUnit((_id, _unit) =>
            {
                // Dead units and units already heading to the group are left alone; all others are
                // sent to their rescaled slot.
                if (_unit.state == UnitState.Dead)
                {
                    return;
                }

                if (_unit.state == UnitState.MoveToGroup)
                {
                    return;
                }

                var localPos = defaultPositions[_id].localPosition;
                var worldPos = transform.TransformPoint(localPos);
                MoveUnitOnPath(UnitState.MoveToGroup, _unit, worldPos);
            });
        }

        public void SetPath(int _pathIndex) 
        {  
        }

        public void SetOnClosestPointOnPath(Vector3 _pointOnPath)
        {
			// Moves the group to the given point and resets its scale to one.
			position = _pointOnPath;
            localScale = Vector3.one;
        }
    }
}
