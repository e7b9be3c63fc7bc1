/*
 * Pools enemy units by type name. EnqueueUnit files a unit under its typeName, and GetUnit takes
 * one back or asks UnitsController for a new unit when the pool for that type is empty. A pooled
 * unit is Reset, reparented, given its path and position index, moved to the parent's position,
 * and has its path regenerated. Either way the unit is registered with UnitsController before it
 * is returned. After Destroy the pool is null: enqueuing returns at once and GetUnit always
 * creates new units.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NewUnits
{
    public class EnemyUnitsRecycler
    {

        Dictionary<string, Queue<EnemyUnit>> _unitQueue = new Dictionary<string, Queue<EnemyUnit>>();


        protected UnitsController unitsController
        {
            get
            {
                return MonoSingleton<UnitsController>.GetInstance();
            }
        }

        public EnemyUnit GetUnit(string unitType, Transform parent, int pathIndex, int positionIndex)
        {
            EnemyUnit unit = DequeueUnit(unitType);

            if (unit == null)
            {
                unit = unitsController.GetUnit<EnemyUnit>(unitType, parent, pathIndex, positionIndex);
            }
            else
            {
                // Reset runs before the new parent, path and position are applied, so state from
                // the unit's previous life is cleared first.
                unit.Reset();

                unit.parent = parent;
                unit.SetPath(pathIndex);
                unit.SetPositionIndex(positionIndex);

                unit.SetPosition(parent.position);

                unit.GeneratePath();
            }

            unitsController.RegisterUnit(unit); 

            return unit;
        }

        protected EnemyUnit DequeueUnit(string unitType)
        {
            if (_unitQueue == null)
                return null;

            if (!_unitQueue.ContainsKey(unitType))
                return null;

            var queue = _unitQueue[unitType];

            EnemyUnit unit = null;


            // Null entries are discarded until a unit is found or the queue runs empty.
            while (queue.Count > 0 && unit == null)
                unit = queue.Dequeue();

            return unit;
        }


        public void EnqueueUnit(EnemyUnit unit)
        {
            if (_unitQueue == null || unit == null)
                return;

            var typeName = unit.typeName;

            Queue<EnemyUnit> queue = null;

            // Each type name gets its queue the first time a unit of that type is returned.
            if (!_unitQueue.ContainsKey(typeName))
            {
                var newQueue = new Queue<EnemyUnit>();
                _unitQueue[typeName] = newQueue;
                queue = newQueue;
            }
            else
            queue = _unitQueue[typeName];

            if (queue == null)
                return;

            queue.Enqueue(unit);
        }

        public void Destroy()
        {

            foreach (var pair in _unitQueue)
            {

                if (pair.Value == null)
                    continue;

                pair.Value.Clear();
            }

            _unitQueue.Clear();
            _unitQueue = null;
        }
    }

}
