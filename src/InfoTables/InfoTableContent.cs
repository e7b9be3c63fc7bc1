/*
 * Holds the rows for one info table, keyed by raw key. Rows come either from a localization JSON
 * object, where every value is a string, or from SetColumn helpers that add prefixes, units or
 * percent formatting through the localization singleton. InfoTableBase.FillWithData reads infoData
 * to build the display.
 */
using UnityEngine;
using Libs;
using System.Collections.Generic;
using Controls;
using Bonuses;

namespace InfoTables
{
    public class InfoTableContent
    {
        /// <summary>
        /// Keyed by raw key; setting a key again replaces its item.
        /// </summary>
        public Dictionary<string, InfoTableItem> infoData = new Dictionary<string, InfoTableItem>();
        public string localizationID { get; private set; }
        public Vector2 padding{
            get { return _padding; }
        }
        Vector2 _padding = new Vector2(0, 0.007f);

        protected BELRIVEXLocalization localization
        {
            get {
                return (BELRIVEXLocalization) MonoSingletonPersistent<Localization>.GetInstance();
            }
        }

        public InfoTableContent() {
        }

        /// <summary>
        /// If no JSON is found, the error is logged and the object is left with no rows and a null
        /// localizationID.
        /// </summary>
        public InfoTableContent(string _localizationID) {
            JSONObject obj = localization.GetJSONObject(_localizationID);
            if(obj == null) {
                Debug.Log("Error, unable to find localization for infotable " + _localizationID);
                return;
            }
            ProcessData(obj);
            localizationID = _localizationID;
        }

        public void SetPadding(Vector2 _padding)
        {
            this._padding = _padding;
        }

        /// <summary>
        /// Clears the existing rows before reading; a null dictionary leaves the content empty.
        /// </summary>
        public void ProcessData(JSONObject _localizedData)
        {
            Dictionary<string, string> localizedData = _localizedData.ToDictionary();
            infoData.Clear();
            if(localizedData == null) {
                return;
            }
            foreach(var pair in localizedData) {
                string key = pair.Key;
                string value = pair.Value;
                infoData.Add(key, new InfoTableItem(key, value));
            }
            return;
        }

        /// <summary>
        /// Replaces any existing item for the key with a new one, dropping its padding and units.
        /// </summary>
        public InfoTableItem SetColumn(string _key, object _value)
        {
            InfoTableItem it = new InfoTableItem(_key, _value);
            infoData[_key] = it;
            return it;
        }

        public InfoTableItem SetColumnWithPercents(string _key, float _value)
        {
            string str = BelrivexConfigHelper.ToPercents(_value).ToString();
            // Mathf.Sign returns 1 for zero, so a zero value also gets the plus sign.
            if (Mathf.Sign(_value) > 0) {
                str = "+" + str;
            }
            return SetColumnWithUnits("percents_unit", _key, str);
        }

        /// <summary>
        /// The localized prefix is joined before the value, so the stored value is a string.
        /// </summary>
        public InfoTableItem SetColumnWithPrefix(string _prefixKey, string _key, object _value)
        {
            string prefixedValue = localization.GetValue(_prefixKey) + _value;
            return SetColumn(_key, prefixedValue);
        }

        public InfoTableItem SetColumnWithUnits(string _unitsKey, string _key, object _value)
        {
            InfoTableItem it = SetColumn(_key, _value);
            it.SetUnits(localization.GetValue(_unitsKey));
            return it;
        }

        public InfoTableItem SetColumnWithSpeedUnits(string _key, object _value)
        {
            return SetColumnWithUnits("seconds_unit", _key, _value);
        }

        /// <summary>
        /// Fills format placeholders in an existing string value; for example "Lasts {0}" with 5
        /// becomes "Lasts 5". A missing key is ignored and a non-string value is logged.
        /// </summary>
        public void SetColumnParam(string _key, object _param)
        {
            if(infoData.ContainsKey(_key)) {
                InfoTableItem it = infoData[_key];
                if(!(it.localizedValue is string)) {
                    Debug.Log("Error, unable to set non string value with string parameter!");
                    return;
                }
                it.localizedValue = string.Format(it.localizedValue as string, _param);
                infoData[_key] = it;
            }
        }

        public void RemoveColumn(string _key)
        {
            infoData.Remove(_key);
        }

        /// <summary>
        /// One line per row as "label:value", or just the value when the item has no localized key.
        /// </summary>
        public override string ToString()
        {
            string res = string.Empty;
            foreach(var line in infoData) {
                InfoTableItem item = line.Value;
                string key = line.Key;
                string localizedKey = item.localizedKey;
                string localizedValue = item.localizedValue.ToString();
                if(item.localizedKey == null) {
                    res += localizedValue + "\n";
                }
                else {
                    res += localizedKey + ":" + localizedValue + "\n";
                }
            }
            return res;
        }
    }
}
