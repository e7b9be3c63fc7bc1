/*
 * Singleton that creates units and tracks the live defensive and enemy units. GetUnit loads a
 * prefab by name through ResourceManager, makes the name unique with a running counter, and sets
 * the unit's parent, path, position index and position. It then registers the unit in the list
 * that matches its type. Enemy spawns go through an EnemyUnitsRecycler, and UnregisterUnit hands
 * removed enemies back to it. Update prunes destroyed entries every frame, Reset destroys all
 * tracked objects, and OnDestroy tears down the recycler and both lists.
 */
using MelleNex.ZeroOverhead;
using System;
using System.Collections.Generic;
using UI;
using UnityEngine;
using System.Linq;

namespace NewUnits
{
    public class UnitsController : ZeroOverheadUpdateSingleton<UnitsController>
    {
        public GameObject unitsParent;
        public List<DefensiveUnit> defensiveUnits = new List<DefensiveUnit>();
        public List<EnemyUnit> enemyUnits = new List<EnemyUnit>();
        /// <summary>
        /// Pool of enemy units, filled by UnregisterUnit and drawn from by GetEnemyUnitCached.
        /// </summary>
        private EnemyUnitsRecycler _enemyUnitsRecycler = new EnemyUnitsRecycler();
        
        /// <summary>
        /// Counter appended to every created unit's name; Reset leaves it unchanged, so names stay
        /// distinct.
        /// </summary>
        private int _unitID;

        protected override void Awake()
        {
            base.Awake();
            Assert.IsAssigned(unitsParent);
        }

        private void Update()
        {
            // Unity's == treats destroyed objects as null, so this drops units destroyed
            // elsewhere.
            defensiveUnits.RemoveAll(u => u == null);
            enemyUnits.RemoveAll(u => u == null);
        }

        public void SpawnEnemyUnit(UnitData unitData)
        {
            if (unitsParent == null)
            {
                Debug.LogError("Unable spawn units unitsParent == null!");
                return;
            }

            // The UnitTypes value's name is used as the prefab name.
            NewUnits.EnemyUnit enemyUnit = GetEnemyUnitCached(unitData.unitType.ToString(), unitsParent.transform, unitData.pathIndex, unitData.positionIndex);

            if (enemyUnit != null)
            {
                // A tip is shown only if the scene has an EnemyTips instance, but OnSpawn runs
                // either way.
                var enemyTips = MonoSingletonFromScene<UI.EnemyTips>.GetInstance();
                if (enemyTips != null)
                {
                    enemyTips.ShowTip(enemyUnit.typeName);
                }

                enemyUnit.OnSpawn();
            }
        }

        public EnemyUnit GetEnemyUnitCached(string unitType, Transform parent, int pathIndex, int positionIndex)
        {
            return _enemyUnitsRecycler.GetUnit(unitType, parent, pathIndex, positionIndex);
        }

        public T GetEnemyUnitCached<T>(string unitType, Transform parent, int pathIndex, int positionIndex) where T : NewUnits.Unit
        {
            // The as cast returns null when the pooled unit is not a T.
            return _enemyUnitsRecycler.GetUnit(unitType, parent, pathIndex, positionIndex) as T;
        }

        /// <summary>
        /// This and the overloads below default to path and position index 0 and all funnel into
        /// the generic GetUnit.
        /// </summary>
        public T GetUnit<T>(string _type, Transform _parent) where T : Unit
        {
            return GetUnit<T>(_type, _parent, 0, 0);
        }

        public Unit GetUnit(UnitTypes _type, Transform _parent)
        {
            return GetUnit(_type.ToString(), _parent, 0, 0);
        }

        public Unit GetUnit(string _type, Transform _parent)
        {
            return GetUnit(_type, _parent, 0, 0);
        }

        public Unit GetUnit(UnitTypes _type, Transform _parent, int _pathIndex, int _positionIndex)
        {
            return GetUnit(_type.ToString(), _parent, _pathIndex, _positionIndex);
        }

        public Unit GetUnit(string _prefabName, Transform _parent, int _pathIndex, int _positionIndex)
        {
            return GetUnit<Unit>(_prefabName, _parent, _pathIndex, _positionIndex);
        }

        public T GetUnit<T>(string _prefabName, Transform _parent, int _pathIndex, int _positionIndex) where T : Unit
        {
            T unit = MonoSingleton<ResourceManager>.GetInstance().GetObject<T>(ResourceType.Units, _prefabName);

            if (unit == null)
            {
                Debug.LogWarning("Unable to GetUnit " + _prefabName);
                return null;
            }

            // Example: with the counter at 5, " - 5" is appended to the object's name, and the
            // next unit gets 6.
            unit.name += " - " + _unitID;
            _unitID++;

            // Path and position index are set before SetPosition places the unit at the parent's
            // world position.
            unit.transform.parent = _parent;
            unit.transform.localPosition = Vector3.zero;
            unit.SetPath(_pathIndex);
            unit.SetPositionIndex(_positionIndex);
            unit.SetPosition(_parent.position);

            RegisterUnit(unit);

            return unit;
        }

        public void RegisterUnit(Unit _unit)
        {
            if (_unit == null)
            {
                return;
            }

            // Enemy is checked first; a unit that is neither type is ignored, and duplicates are
            // not added twice.
            EnemyUnit enemyUnit = _unit as EnemyUnit;

            if (enemyUnit != null)
            {
                if (!enemyUnits.Contains(enemyUnit))
                {
                    enemyUnits.Add(enemyUnit);
                }
            }
            else
            {
                DefensiveUnit defensiveUnit = _unit as DefensiveUnit;
                if (defensiveUnit != null)
                {
                    if (!defensiveUnits.Contains(defensiveUnit))
                    {
                        defensiveUnits.Add(defensiveUnit);
                    }
                }
            }
        }

        public void UnregisterUnit(Unit _unit)
        {
            if (_unit == null)
            {
                return;
            }

            EnemyUnit enemyUnit = _unit as EnemyUnit;

            if (enemyUnit != null)
            {
                // The enemy is queued in the recycler whether or not it was in the list.
                enemyUnits.Remove(enemyUnit);
                _enemyUnitsRecycler.EnqueueUnit(enemyUnit);
            }
            else
            {
                DefensiveUnit defensiveUnit = _unit as DefensiveUnit;
                if (defensiveUnit != null)
                {
                    defensiveUnits.Remove(defensiveUnit);
                }
            }
        }

        public void Reset()
        {
            // Unity's Destroy takes effect later in the frame; the lists are not cleared here, and
            // Update drops the entries once they read as null.
            defensiveUnits.ForEach(_unit =>
            {
                if (_unit != null)
                {
                    Destroy(_unit.gameObject);
                }
            });

            enemyUnits.ForEach(_unit =>
            {
                if (_unit != null)
                {
                    Destroy(_unit.gameObject);
                }
            });
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (_enemyUnitsRecycler != null)
            {
                _enemyUnitsRecycler.Destroy();
            }

            // Walks backwards so the index stays valid if a unit's Destroy removes it from this
            // list.
            for (var i = defensiveUnits.Count - 1; i >= 0; --i)
            {
                DefensiveUnit unit = defensiveUnits[i];
                if (unit != null)
                {
                    unit.Destroy();
                }
            }
            defensiveUnits = null;

            for (var i = enemyUnits.Count - 1; i >= 0; --i)
            {
                EnemyUnit unit = enemyUnits[i];
                if (unit != null)
                {
                    unit.Destroy();
                }
            }
            enemyUnits = null;
        }
    }
}
