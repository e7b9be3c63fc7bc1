/*
 * Holds a skin level's AI properties and health indicator.
 */
using UnityEngine;

namespace NewUnits
{
    public class UnitSkinLevel : MonoBehaviour
    {
        public UnitAIProperties AIProperties;
        public HealthIndicator healthIndicator;
    }
}
