/*
 * Base component for a vitamine building's visual level. It finds the VitamineBuildingRing on the
 * same GameObject, forwards ring settings to it, and owns an optional idle sound that subclasses
 * load in Awake. Each frame, Update restarts that sound once it has stopped, unless the owning
 * building is being sold. The building reference is set by VitamineBuilding.currVitamineLevel.
 */
using Buildings.VitamineBuildings;
using SoundEffects;
using UnityEngine;

namespace Buildings.VitamineBuildings
{
    public class VitamineBuildingLevel : MonoBehaviourAG
    {
        /// <summary>
        /// Found lazily; if the GameObject has no ring, the lookup repeats on each access.
        /// </summary>
        public VitamineBuildingRing ring
        {
            get
            {
                if (_ring == null)
                    _ring = GetComponent<VitamineBuildingRing>();

                return _ring;
            }
        }

        private VitamineBuildingRing _ring;
        public Buildings.Building building { get; set; }

        protected Sound idleSound = null;

        protected SoundManager sound
        {
            get
            {
                return SoundManager.GetInstance();
            }
        }

        protected virtual void OnDisable()
        {

        }

        protected virtual void Awake()
        {
        }

        protected virtual void Update()
        {
            // Nothing to do without a sound or while it is still playing.
            if (idleSound == null || idleSound.isPlaying == true)
                return;

            // A building being sold stays silent, so a StopSound during selling is not undone on
            // the next frame.
            if (building != null && building.beingSold == true)
                return;

            idleSound.Play();
        }

        public void SetupRing(float ringRotationSpeed, float ringScaleSpeed, float ringMinScale, float ringMaxScale)
        {
            if (ring == null)
                return;

            ring.SetupRing(ringRotationSpeed, ringScaleSpeed, ringMinScale, ringMaxScale);
        }

        public void PlaySound()
        {
            if (idleSound != null)
                idleSound.Play();
        }
        public void StopSound()
        {
            if (idleSound != null)
                idleSound.Stop();
        }
    }
}
