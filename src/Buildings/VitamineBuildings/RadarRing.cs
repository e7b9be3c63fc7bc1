/*
 * Gives the radar ring a private OnPlayRadarSound handler that plays the level-A vitamine sound
 * through the shared SoundManager with no tag.
 */
using Buildings.VitamineBuildings;
using UnityEngine;

namespace Buildings.VitamineBuildings
{
    public class RadarRing : MonoBehaviour
    {
        protected SoundEffects.SoundManager sound
        {
            get
            {
                return SoundEffects.SoundManager.GetInstance();
            }
        }

        private void OnPlayRadarSound()
        {
            sound.Play("SND_Vitamine_Building_LevelA", SoundEffects.Sound.Tag.None);
        }
    }
}
