/*
 * Adds nothing to the base, so idleSound stays null and only the ring is driven.
 */
using Buildings.VitamineBuildings;
using UnityEngine;

namespace Buildings.VitamineBuildings
{
    public class VitamineBuildingLevelA : VitamineBuildingLevel
    {
        
    }
}
