/*
 * Tracks which units of one layer are inside a building's elliptical range, and raises enter and
 * leave events as that set changes. On each managed update it drops null or dead units. It then
 * tests every unit in the quad-tree grid columns chosen for the building against the ellipse.
 * Setup and then SelectQuadrant must run first, plus AddTriggerLayer for a nonzero layer; until
 * parentBuilding and gridColumn are set, Man_Update does nothing. A unit also leaves when the quad
 * tree reports its removal.
 */
using System.Collections.Generic;
using MelleNex.ZeroOverhead;
using NewUnits;
using Spartial;
using UnityEngine;

namespace Buildings {
  public class EnemiesInBuildingRange : ZOMonoBehaviourAG<EnemiesInBuildingRange, EnemiesInBuildingRangeUpdater>
  {
      protected EllipseCollisionTest ellipseCollision = EllipseCollisionTestSingleton.GetInstance().collision;
      private          Building parentBuilding;

      /// <summary>
      /// Public ordered view of the units in range, kept in step with _cachedUnitsInRadius, which
      /// decides membership.
      /// </summary>
      public List<Unit> unitsInRadius = new List<Unit>(256);

      public System.Action<Unit> OnEnemyInBuildingRadius;
      public System.Action<Unit> OnEnemyLeftBuildingRadius;
      private float                  _updateTimer;

      /// <summary>
      /// Used to detect transitions: Add returning true marks a newly entered unit, and Remove
      /// returning true marks a unit that was inside.
      /// </summary>
      private HashSet<Unit> _cachedUnitsInRadius = new HashSet<Unit>();

      public int layer { get; private set; }

      protected UnitsController unitsController { get { return MonoSingleton<UnitsController>.GetInstance(); } }
      protected QuadTree quadTree { get { return MonoSingleton<QuadTree>.GetInstance(); } }
      public List<GridColumn> gridColumn { get; set; }

      public override void Man_Update() {
          if(parentBuilding == null || gridColumn == null) return;

          base.Man_Update();

          // Dead or destroyed units are pruned from both collections without firing
          // OnEnemyLeftBuildingRadius.
          unitsInRadius.RemoveAll(_unitToRemove => _unitToRemove == null || _unitToRemove.state == UnitState.Dead);
          _cachedUnitsInRadius.RemoveWhere(_unitToRemove => _unitToRemove == null || _unitToRemove.state == UnitState.Dead);
          var radius = parentBuilding.radius;
          var position = (Vector2)parentBuilding.position;
          for(var i = 0; i < gridColumn.Count; ++i) {
              var column = gridColumn[i];
              if(column==null || column.items==null || column.items.Count == 0) continue;

              foreach(var unit in column.items) {
                  CheckUnitIfIsInElipse(unit, position, radius);
              }
          }
      }

      public void OnDrawGizmos() {
          if(gridColumn == null) return;

          foreach(var column in gridColumn) {
              if(column == null) continue;

              Gizmos.DrawWireCube(column.bounds.center, column.bounds.extents);
          }
      }

      private void OnUnitRemovedFromGrid(Unit unit) {
          RemoveUnitFromGrid(unit);
      }

      private void RemoveUnitFromGrid(Unit unit) {
          if(_cachedUnitsInRadius.Remove(unit)) {
              unitsInRadius.Remove(unit);
              if(OnEnemyLeftBuildingRadius != null)OnEnemyLeftBuildingRadius(unit);
          }
      }

      private void CheckUnitIfIsInElipse(Unit unit, Vector2 position, Vector2 radius) {
          if(unit == null || unit.state==UnitState.Dead || layer!=unit.layer) return;

          // Treats the unit as a circle of triggerRadius at its position and tests it against the
          // building's ellipse given by position and radius.
          var col = ellipseCollision.CollideWithSphere(position, radius, unit.position, unit.triggerRadius);
          if(col) {
              // The enter event fires once per entry, and it runs before the unit is appended to
              // unitsInRadius.
              if(_cachedUnitsInRadius.Add(unit)) {
                  if(OnEnemyInBuildingRadius != null)OnEnemyInBuildingRadius(unit);
                  unitsInRadius.Add(unit);
              }
          } else {
              RemoveUnitFromGrid(unit);
          }
      }

      public void Setup(Building parentBuilding) {
          this.parentBuilding = parentBuilding;
      }

      /// <summary>
      /// The columns are chosen once from the building; units outside them are never tested.
      /// Destroy removes the OnItemRemoved subscription.
      /// </summary>
      public void SelectQuadrant() {
          if(parentBuilding == null) return;

          gridColumn = quadTree.SelectColumn(parentBuilding);
          quadTree.OnItemRemoved += OnUnitRemovedFromGrid;
      }

      public void AddTriggerLayer(int _layerID) {
          layer = _layerID;
      }

      /// <summary>
      /// After this, Man_Update returns early because parentBuilding is null.
      /// </summary>
      public void Destroy() {
          if(quadTree!=null) {
              quadTree.OnItemRemoved -= OnUnitRemovedFromGrid;
          }

          parentBuilding = null;

          unitsInRadius.Clear();
          unitsInRadius = null;

          _cachedUnitsInRadius.Clear();
          _cachedUnitsInRadius = null;
      }
  }

  public class EnemiesInBuildingRangeUpdater : ZeroOverheadUpdateSingleton<EnemiesInBuildingRangeUpdater>
  {
  }
}
