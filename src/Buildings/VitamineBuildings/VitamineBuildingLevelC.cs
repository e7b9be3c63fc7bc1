/*
 * Loads the level-C idle sound in Awake without looping; the base Update restarts it once it
 * stops.
 */
using Buildings.VitamineBuildings;
using UnityEngine;

namespace Buildings.VitamineBuildings
{
    public class VitamineBuildingLevelC : VitamineBuildingLevel
    {
        protected override void Awake()
        {
            base.Awake();
            idleSound = sound.Load("SND_Vitamine_Building_LevelC");
        }
    }
}
