/*
 * Loads the level-1 idle sound in Awake; the base Update restarts it whenever it stops.
 */
using Buildings.VitamineBuildings;
using UnityEngine;

namespace Buildings.VitamineBuildings
{
    public class VitamineBuildingLevel1 : VitamineBuildingLevel
    {
        protected override void Awake()
        {
            base.Awake();
            idleSound = sound.Load("SND_Vitamine_Building_Level1");
        }
    }
}
