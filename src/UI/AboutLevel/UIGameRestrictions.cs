/*
 * Builds the visual list of a level's restrictions inside a container. SetRestrictions first
 * removes all existing rows, then, for each restriction in the given container's dictionary,
 * clones the prefab from rowsPrefabs whose GameObject name equals the restriction's type name.
 * Each clone gets its localized title and is stacked below the previous one by that row's
 * extents.y. UIAboutLevel calls this on every setup, so the list always reflects the most recently
 * loaded wave config.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI.AboutLevel
{
    /// <summary>
    /// Contains info about level restrictions
    /// </summary>
    public class UIGameRestrictions : MonoBehaviourAG
    {
        #region FIELDS

        /// <summary>
        /// Rows container
        /// </summary>
        public Transform container;

        /// <summary>
        /// Row prefabs
        /// </summary>
        public List<UIGameRestrictionRow> rowsPrefabs = new List<UIGameRestrictionRow>();

        protected BELRIVEXLocalization localization
        {
            get { return BELRIVEXLocalization.GetInstance(); }
        }

        #endregion // FIELDS
        #region METHODS
        void Awake()
        {
        }

        /// <summary>
        /// Sets restrictions
        /// </summary>
        /// <param name="_container">GameRestrictionsContainer</param>
        public void SetRestrictions(GameRestrictionsContainer _container)
        {
            // Remove rows
            foreach (Transform child in container)
                if (child != null)
                    Destroy(child.gameObject);

            // The old rows are cleared before this check, so passing null empties the list.
            if (_container == null) 
                return;

            // Running vertical offset; with rows whose extents.y is 1, they land at y 0, -1 and
            // -2.
            var _y = 0f;
            Dictionary<GameRestriction.Type, GameRestriction> _rows = _container.rows;
            if (_rows == null)
                return;

            var rowsCount = 0;
            foreach (var KVP in _rows)
            {
                var _row = KVP.Value;
                if (_row == null)
                    continue;

                // Get row prefab with type equals _row;
                var _prefab = rowsPrefabs.Find((UIGameRestrictionRow _p) =>
                {
                    // Matching is by name, so a prefab must be named exactly as the
                    // GameRestriction.Type member, and a type with no matching prefab is skipped.
                    return _p.name == _row.type.ToString();
                });
                if (_prefab == null)
                    continue;

                // Create new row
                _prefab = Instantiate(_prefab) as UIGameRestrictionRow;
                if (_prefab == null)
                    continue;

                // Parent and local position are set on the clone, placing it relative to the
                // container at the current offset.
                _prefab.parent = container;
                _prefab.localPosition = new Vector3(0, _y, 0);
                _prefab.SetTitle(_row.localizationID);
                _prefab.SetActive(true);

                // We need to offset all restrictions rows by their height.
                _y -= _prefab.extents.y;

                rowsCount++;
                // The delimiter line is hidden on the row placed when the count reaches the
                // dictionary's entry count, so with three rows only the third has no line.
                _prefab.SetLineActive(rowsCount < _rows.Count);
            }
        }
        #endregion // METHODS
    }
}
