/*
 * Sorts a list of enemy units in place by distance to a given unit, nearest first; a null list is
 * ignored.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace NewUnits
{
    public static class UnitsAIExtensions
    {
        public static void SortByDistance(this List<EnemyUnit> _list, Unit _toUnit)
        {
            if (_list == null)
            {
                return;
            }

            _list.Sort((unit1, unit2) =>
            {
                // Squared magnitudes give the same order as distances without a square root.
                return (unit1.position - _toUnit.position).sqrMagnitude.CompareTo((unit2.position - _toUnit.position).sqrMagnitude);
            });
        }
    }
}
