/*
 * One table row: a raw key, its localized label from the localization singleton, a value, optional
 * units and padding. Setters return the item so calls can be chained.
 */
using UnityEngine;
using Libs;
using System.Collections.Generic;
using Controls;
using Bonuses;

namespace InfoTables
{
    public class InfoTableItem
    {
        public string key { get; private set; }
        public string localizedKey { get; private set; }
        public object localizedValue { get; set; }
        /// <summary>
        /// Display form computed by InfoTableBase.FillWithData: rounded, given bonuses and with
        /// units appended.
        /// </summary>
        public object finalValue { get; set;}
        public Vector2 localPadding { get; private set; }
        public List<Vector2> lineOffsets { get; private set;}
        public string units {get; private set;}

        public static readonly Vector2 defaultPadding = new Vector2(0, 0.01f);

        /// <summary>
        /// Used when the argument is typed as string at compile time; both constructors go through
        /// Fill.
        /// </summary>
        public InfoTableItem(string _key, string _value)
        {
            Fill(_key, _value);
        }

        public InfoTableItem(string _key, object _localizedValue)
        {
            Fill(_key, _localizedValue);
        }

        public InfoTableItem SetPadding(Vector2 _localPadding)
        {
            localPadding = _localPadding;
            return this;
        }

        public InfoTableItem SetUnits(string _units)
        {
            units = _units;
            return this;
        }

        /// <summary>
        /// The label is looked up with the raw key on each construction, and padding is reset to
        /// the default; units stay null until SetUnits.
        /// </summary>
        void Fill(string _key, object _localizedValue)
        {
            BELRIVEXLocalization localization = (BELRIVEXLocalization) MonoSingletonPersistent<Localization>.GetInstance();
            key = _key;
            localizedKey = localization.GetValue(_key);
            localizedValue = _localizedValue;
            SetPadding(defaultPadding);
        }
    }
}
