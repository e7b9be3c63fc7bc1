/*
 * Build slot for one level that exposes a lazily found scene instance and reports whether its
 * building is a VitamineBuilding.
 */
using UnityEngine;
using Buildings;
using Controls;

namespace Buildings {
public class PlaceController_Level5 : PlaceController
{
    private static PlaceController_Level5 _instance;

    public static PlaceController_Level5 GetInstance()
    {
        // Returns null when none exists in the scene, and searches again on each call until one is
        // found.
        if (_instance == null)
        {
            _instance = FindObjectOfType<PlaceController_Level5>();
        }
        return _instance;
    }

    public bool hasBoughtVitamineBuilding
    {
        get
        {
            if (building == null)
                return false;

            return building.type == typeof(VitamineBuilding);
        }
    }

}
}
