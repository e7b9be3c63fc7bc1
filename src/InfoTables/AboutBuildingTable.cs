/*
 * Shows a building's stats as a vertical list of icon rows. FillWithData from the base class first
 * calls OnDataUpdated to destroy the old rows. It then calls one OnAdd hook per item, and each
 * hook creates or reuses a row keyed by its prefab name. LateUpdate restacks the rows every frame
 * in the order they were added.
 */
using UnityEngine;
using Libs;
using System.Collections.Generic;
using Controls;
using Buildings;
using Bonuses;

namespace InfoTables
{
    public class AboutBuildingTable : InfoTableBase
    {
        public tk2dSprite background;
        public Transform rowsContainer;

        Dictionary<string, InfoTableIcon> _rows = new Dictionary<string, InfoTableIcon>();
        List<InfoTableIcon> _vals = new List<InfoTableIcon>();
        float _contentOffset = 0;

        protected virtual void Awake()
        {
            // Turns off the base class's bonus math, so values are shown as given and not raised
            // by the building's bonuses.
            this.includeBonuses = false;
        }

        /// <summary>
        /// Rebuilds the layout every frame from the live row sizes, so a row whose text grows
        /// pushes later rows down. Rows stack downward from y 0. For a row of size.x 0.4 with
        /// inverseScale.x 2 and no padding, x is (-0.8) * 0.5 - 0.02 = -0.42.
        /// </summary>
        protected virtual void LateUpdate()
        {
            _contentOffset = 0;
            for(int i = 0; i < _vals.Count; ++i)
            {
                InfoTableIcon item = _vals[i];
                if(item == null) {
                    continue;
                }
                Vector2 padding = item.localPadding;
                item.localPosition = new Vector3((-item.size.x * inverseScale.x + padding.x) * 0.5f - 0.02f, _contentOffset, 0);
                // Moves the cursor down by the row height in unscaled units plus the row's
                // vertical padding.
                _contentOffset -= item.size.y* inverseScale.y + padding.y;
            }
        }

        public void Show(InfoTableContent _content)
        {
            if(_content == null) {
                Debug.Log("Error, unable show AboutBuildingTable with null _content!");
                return;
            }
            FillWithData(_content);
        }

        

        /// <summary>
        /// Rows are keyed by prefab name, so a second item with the same prefab only rewrites the
        /// text of the existing row and adds no new row. Padding and scale are set only when the
        /// row is first created. If the resource load fails, the item is logged and skipped.
        /// </summary>
        void SetIconizedColumn(string _iconPrefab, object _value, Vector2 _localPadding)
        {
            InfoTableIcon icon;
            bool wasFound = _rows.TryGetValue(_iconPrefab, out icon);
            if(!wasFound) {
                icon = ResourceManager.GetInstance().GetObject<InfoTableIcon>(ResourceType.Icons, _iconPrefab, rowsContainer);
                if(icon == null) {
                    Debug.Log("Error, unable to AddColumnWithIcon " + _iconPrefab);
                    return;
                }
                icon.localPadding = _localPadding;
                icon.localScale = iconizedColumnScale;
                _rows.Add(_iconPrefab, icon);
                // _vals keeps the order rows were added in, which LateUpdate uses for stacking;
                // the dictionary has no order.
                _vals.Add(icon);
            }
            icon.text.text = _value.ToString();
            icon.text.Commit();
        }

        void SetTextColumn(object _value, Vector2 _localPadding)
        {
            // Every unknown item goes through the same IT_TextColumn key and therefore shares one
            // row.
            SetIconizedColumn("IT_TextColumn", _value, _localPadding);
        }

        protected override void OnAddAttackIcon(InfoTableItem _item)
        {
            SetIconizedColumn("IT_AttackIcon", _item.finalValue, _item.localPadding);
        }

        protected override void OnAddDefenseIcon(InfoTableItem _item)
        {
            SetIconizedColumn("IT_DefenseIcon", _item.finalValue, _item.localPadding);
        }

        protected override void OnAddHealthIcon(InfoTableItem _item)
        {
            SetIconizedColumn("IT_HealthIcon", _item.finalValue, _item.localPadding);
        }

        protected override void OnAddRangeIcon(InfoTableItem _item)
        {
            SetIconizedColumn("IT_RangeIcon", _item.finalValue, _item.localPadding);
        }

        protected override void OnAddSpeedIcon(InfoTableItem _item)
        {
            SetIconizedColumn("IT_SpeedIcon", _item.finalValue, _item.localPadding);
        }

        protected override void OnAddOxygenIcon(InfoTableItem _item)
        {
            SetIconizedColumn("IT_OxygenIcon", _item.finalValue, _item.localPadding);
        }

        protected override void OnAddSlowdownIcon(InfoTableItem _item)
        {
            SetIconizedColumn("IT_SlowdownIcon", _item.finalValue, _item.localPadding);
        }

        protected override void OnAddPriceIcon(InfoTableItem _item)
        {
            SetIconizedColumn("IT_PriceIcon", _item.finalValue, _item.localPadding);
        }

        protected override void OnAddCriticalAttackIcon(InfoTableItem _item)
        {
            SetIconizedColumn("IT_CriticalAttackIcon", _item.finalValue, _item.localPadding);
        }

        protected override void OnAddUnknownIcon(InfoTableItem _item)
        {
            // The value is shown as "key: value" text, because unknown keys have no icon.
            SetTextColumn(_item.localizedKey + ": " + _item.localizedValue.ToString(), _item.localPadding);
        }

        /// <summary>
        /// Destroys all rows and clears both collections so the next fill starts empty;
        /// FillWithData calls this before adding items.
        /// </summary>
        protected override void OnDataUpdated()
        {
            if(_rows == null) {
                return;
            }
            foreach(var row in _rows) {
                if(row.Value != null) {
                    Destroy(row.Value.gameObject);
                }
            }
            _rows.Clear();
            _vals.Clear();
        }
    }
}
