/*
 * A base for tables that turns an InfoTableContent into display calls. FillWithData first clears
 * through OnDataUpdated. For each item it rounds float values, adds the controller's building
 * bonuses when enabled, appends units and stores the result in finalValue. It then picks a typed
 * OnAdd hook by key. Subclasses must implement the unknown-key and clear hooks, and can override
 * any typed hook they want to show.
 */
using UnityEngine;
using Libs;
using Controls;
using Buildings;
using Bonuses;

namespace InfoTables
{
    public abstract class InfoTableBase : MonoBehaviourAG
    {
        /// <summary>
        /// When false, values are shown without the building's bonuses.
        /// </summary>
        protected bool includeBonuses = true;
        protected Vector3 iconizedColumnScale = Vector3.one * 1.2f; 
        /// <summary>
        /// Reciprocal of the controller's local scale on each axis, used to turn child sizes into
        /// unscaled units. An axis with zero scale gives 0 in place of infinity, and without a
        /// controller the result is one; scale (2, 0.5, 0) gives (0.5, 2, 0).
        /// </summary>
        public Vector3 inverseScale
        {
            get {
                if(controller == null) {
                    return Vector3.one;
                }
                float x = 0, y = 0, z = 0;
                if(controller.localScale.x != 0) {
                    x = 1/controller.localScale.x;
                }
                if(controller.localScale.y != 0) {
                    y = 1/controller.localScale.y;
                }
                if(controller.localScale.z != 0) {
                    z = 1/controller.localScale.z;
                }
                return new Vector3(x, y, z);
            }
        }

        public Vector3 scale
        {
            get {
                return controller != null ? controller.localScale : Vector3.one;
            }
        }

        /// <summary>
        /// Set from outside; building and both scale properties read through it and fall back when
        /// it is null.
        /// </summary>
        public Controls.Controller controller
        {
            get;
            set;
        }

        public Buildings.Building building
        {
            get
            {
                return controller == null ? null : controller.building;
            }
        }

        /// <summary>
        /// The typed hooks do nothing by default, so a subclass shows only the stat kinds it
        /// overrides.
        /// </summary>
        virtual protected void OnAddAttackIcon(InfoTableItem item)
        {

        }
        virtual protected void OnAddDefenseIcon(InfoTableItem item)
        {

        }
        virtual protected void OnAddHealthIcon(InfoTableItem item)
        {
            
        }
        virtual protected void OnAddRangeIcon(InfoTableItem item)
        {
            
        }
        virtual protected void OnAddSpeedIcon(InfoTableItem item)
        {
            
        }
        virtual protected void OnAddOxygenIcon(InfoTableItem item)
        {
            
        }
        virtual protected void OnAddSlowdownIcon(InfoTableItem item){

        }
        virtual protected void OnAddPriceIcon(InfoTableItem item)
        {
            
        }
        virtual protected void OnAddCriticalAttackIcon(InfoTableItem item)
        {
            
        }
        abstract protected void OnAddUnknownIcon(InfoTableItem item);
        abstract protected void OnDataUpdated();

        /// <summary>
        /// Items are processed in dictionary enumeration order, and each one's finalValue is
        /// rewritten on every fill.
        /// </summary>
        virtual protected void FillWithData(InfoTableContent _content)
        {
            if(_content == null) {
                return;
            }

            OnDataUpdated();
            foreach(var entry in _content.infoData) {
                InfoTableItem curItem = entry.Value;
                object curValue = curItem.localizedValue;
                bool hasBuilding = building != null;
                // Values parsed from localization JSON arrive as strings, so only floats set
                // through SetColumn are rounded or given bonuses.
                bool isCurValueFloat = curValue is float;
                float localValue = 0;

                if(isCurValueFloat) {
                    try {
                        localValue = MathExt.Round2Places((float)curValue);
                        curValue = localValue;
                    }       
                    catch {
                        isCurValueFloat = false;
                    }
                }
                if(hasBuilding && isCurValueFloat && includeBonuses)
                {
                    switch(entry.Key)
                    {
                        case "attack":
                        case "damage":
                            // The bonus is a fraction added on top: 10 with a bonus of 0.25 gives
                            // 12.5.
                            curValue = MathExt.Round2Places(localValue +  localValue * building.damageBonusPercentsClamped);
                            break;
                        case "range":
                        case "radius":
                            curValue = MathExt.Round2Places(localValue + localValue * building.radiusBonusPercents);
                            break;
                        case "speed":
                        case "shootrate":
                            // Speed bonuses are subtracted, so 2 with 0.1 gives 1.8.
                            curValue = MathExt.Round2Places(localValue - localValue * building.speedBonusPercentsClamped);
                            break;
                    }
                }

                if(curItem.units != null) {
                    // Object-plus-string concatenation makes finalValue a string from here on,
                    // e.g. 12.5 followed by the units text.
                    curValue = curValue + curItem.units;
                }

                curItem.finalValue = curValue;

                switch(entry.Key) {
                    case "attack":
                    case "damage":
                        OnAddAttackIcon(curItem);
                        break;
                    case "defense":
                    case "defence":
                        OnAddDefenseIcon(curItem);
                        break;
                    case "health":
                    case "lives":
                    case "live":
                        OnAddHealthIcon(curItem);
                        break;
                    case "range":
                    case "radius":
                        OnAddRangeIcon(curItem);
                        break;
                    case "speed":
                    case "shootrate":
                        OnAddSpeedIcon(curItem);
                        break;
                    case "oxygen":
                        OnAddOxygenIcon(curItem);
                        break;
                    case "price":
                        OnAddPriceIcon(curItem);
                        break;
                    case "slowdown":
                        OnAddSlowdownIcon(curItem);
                        break;
                    case "critical_attack":
                        OnAddCriticalAttackIcon(curItem);
                        break;
                    default:
                        // Unknown keys ignore the rounding and units above; they use the original
                        // localizedValue behind the localized label.
                        curItem.finalValue = curItem.localizedKey + ": " + curItem.localizedValue;
                        OnAddUnknownIcon(curItem);
                        break;
                }
            }
        }
    }
}
