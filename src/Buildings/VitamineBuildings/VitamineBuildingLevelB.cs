/*
 * Loads the level-B idle sound in Awake and sets it to loop when the load returned a sound.
 */
using UnityEngine;

namespace Buildings.VitamineBuildings
{
    public class VitamineBuildingLevelB : VitamineBuildingLevel
    {
        protected override void Awake()
        {
            base.Awake();
            idleSound = sound.Load("SND_Vitamine_Building_LevelB");
            if(idleSound!=null)
                idleSound.SetLooping(true);
        }
    }
}
