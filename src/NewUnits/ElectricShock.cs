/*
 * Shows a lightning-like firebolt visual for a set time and then hides it. The update loop driven
 * by UnitsController counts elapsed time while the effect is shown. Awake prepares the sprites and
 * starts the effect hidden. Show, ForceHide and Prewarm change visibility, and the update hides it
 * once the duration passes.
 */
using MelleNex.ZeroOverhead;
using UnityEngine;

namespace NewUnits
{
    public class ElectricShock : ZOMonoBehaviourAG<ElectricShock, UnitsController>
    {
        public GameObject firebolt;
        private bool _shown;
        private float _duration;
        private float _animatingTimer;
        private tk2dSprite[] _cachedFireboltSprites;
        protected float initAlpha = 1f;

        /// <summary>
        /// Toggling this also activates or deactivates the object, so visibility and the active
        /// state stay in step.
        /// </summary>
        protected bool shown
        {
            get { return _shown; }
            set
            {
                _shown = value;
                SetActive(_shown);
            }
        }

        /// <summary>
        /// Caches child sprites, including inactive ones, so SetAlpha can reach them later. It
        /// enlarges the firebolt by 1.5 times, activates it, then hides the effect itself.
        /// </summary>
        private void Awake()
        {
            Assert.IsAssigned(firebolt);
            _cachedFireboltSprites = firebolt.GetComponentsInChildren<tk2dSprite>(true);
            Assert.IsAssigned(_cachedFireboltSprites);
            firebolt.transform.localScale *= 1.5f;
            
            firebolt.SetActive(true);
            ForceHide();
        }

        /// <summary>
        /// Example: after Show(0.5) the timer grows by deltaTime until it reaches 0.5, then the
        /// effect hides and the timer resets to 0.
        /// </summary>
        public override void Man_Update()
        {
            if (shown)
            {
                if (_animatingTimer < _duration)
                {
                    _animatingTimer += ZeroOverheadUpdateSingleton<UnitsController>.deltaTime;
                }
                else
                {
                    shown = false;
                    _animatingTimer = 0f;
                }
            }
        }

        /// <summary>
        /// Does not reset the timer, so calling it while shown only changes the remaining time.
        /// </summary>
        public void Show(float _duration)
        {
            if (firebolt == null)
                return;
            shown = true;
            this._duration = _duration;
        }

        public void ForceHide()
        {
            SetAlpha(initAlpha);
            shown = false;
            _animatingTimer = 0f;
        }

        /// <summary>
        /// Shows the effect without setting a duration; before any Show the duration is 0, so the
        /// next update hides it.
        /// </summary>
        public void Prewarm()
        {
            shown = true;
        }

        private void SetAlpha(float _a)
        {
            if (_cachedFireboltSprites == null)
                return;
            foreach (var _s in _cachedFireboltSprites) 
            {
                if (_s == null)
                    continue;
                _s.SetAlpha(_a);
            }
        }
    }
}
