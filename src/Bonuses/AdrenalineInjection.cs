/*
 * Drives the syringe visual for the adrenaline bonus. Show resets the piston and shows the radius
 * sprite at partial alpha. Inject eases the piston down while the radius fades out, then calls
 * Hide, which fades the syringe sprites, deactivates them and raises OnInjected. ForceHide turns
 * everything off at once, with no fade and no OnInjected. Awake caches the child sprites, so
 * SetAlpha does nothing before it has run.
 */
using UnityEngine;
using System;


namespace Bonuses
{
    public class AdrenalineInjection : BonusDraggableObject
    {
        public GameObject injection;
        public tk2dSprite radius;
        public Transform piston;

        /// <summary>
        /// These are the local positions the piston moves between: up when shown, down at the end
        /// of Inject.
        /// </summary>
        public readonly Vector2 pistonUpPosition = new Vector2(0.000004589558f, 0.0825284f);
        public readonly Vector2 pistonDownPosition = new Vector2(0.000004591420f, 0.0381024f);

        /// <summary>
        /// Raised only at the end of Hide's fade, so ForceHide never raises it.
        /// </summary>
        public Action OnInjected;

        /// <summary>
        /// Components
        /// </summary>
        private tk2dSprite[] _sprites;

        #region Property

        /// <summary>
        /// Is the injection being injected?
        /// </summary>
        public bool injecting
        {
            get;
            set;
        }
        
        #endregion
        
        private void Awake()
        {
            Assert.IsAssigned(injection);
            Assert.IsAssigned(piston);
            // Passing true includes inactive children, which matters because the injection is
            // deactivated right after.
            _sprites = injection.GetComponentsInChildren<tk2dSprite>(true);
            
            SetRadiusActive(false);
            SetActive(false);
        }

        /// <summary>
        /// Injects the adrenaline
        /// </summary>
        public void Inject()
        {
            injecting = true;
            // The 0.8 s piston move calls Hide when done, so the fade-out only starts after the
            // press completes.
            MonoSingletonPersistent<Ease>.GetInstance().Vector(pistonUpPosition, pistonDownPosition, 0.8f, EaseType.Out, (_currPos) =>
            {
                piston.localPosition = _currPos;
            }, () =>
            {
                Hide();
            });
            
            // The radius fade runs alongside the piston move, taking 0.5 s from alpha 1, and then
            // deactivates the radius.
            MonoSingletonPersistent<Ease>.GetInstance().Alpha(1, 0, 0.5f, EaseType.Out, SetRadiusAlpha, ()=>{ SetRadiusActive(false);});
        }

        /// <summary>
        /// Shows the injection
        /// </summary>
        public void Show()
        {
            // Resets the piston so that a repeated injection starts from the top again.
            piston.localPosition = pistonUpPosition;
            SetAlpha(1);
            SetActive(true);

            SetRadiusActive(true);
            // Shown at alpha 0.7 while placing; Inject then fades it from 1, not from 0.7.
            SetRadiusAlpha(0.7f);
        }

        /// <summary>
        /// Hides the injection
        /// </summary>
        public void Hide()
        {
            MonoSingletonPersistent<Ease>.GetInstance().Alpha(1, 0, 0.5f, EaseType.Out, (float _t) => { SetAlpha(_t); }, 
                () =>
                {
                    SetActive(false);
					
                    if(OnInjected != null)
                        OnInjected();
                }
            );
				
            // Cleared straight away, while the fade started above is still running.
            injecting = false;
        }

        /// <summary>
        /// Hides the injection whitout fade
        /// </summary>
        public void ForceHide()
        {
            SetRadiusActive(false);
            
            SetActive(false);
            injecting = false;
        }
        
        #region Injection
        
        /// <summary>
        /// Toggles only the injection child object; the radius sprite is switched separately by
        /// SetRadiusActive.
        /// </summary>
        public override void SetActive(bool _active)
        {
            injection.SetActive(_active);
        }
        
        /// <summary>
        /// Set the radius of the injection
        /// </summary>
        /// <param name="_radius"></param>
        public void SetRadius(Vector2 _radius)
        {
            if (radius == null)
            {
                return;
            }

            // Keeps the existing z scale and overwrites x and y; for example, a radius of (3, 2)
            // gives a scale of (3, 2, z).
            Vector3 _scale;
            _scale = radius.scale;
            _scale.x = _radius.x;
            _scale.y = _radius.y;
            radius.scale = _scale;
        }
        
        private void SetRadiusActive(bool _active)
        {
            if (radius == null)
            {
                return;
            }
            
            radius.SetActive(_active);
        }
        
        private void SetRadiusAlpha(float _alpha)
        {
            if (radius == null)
            {
                return;
            }
            
            radius.SetAlpha(_alpha);
        }
        
        private void SetAlpha(float _alpha)
        {
            if (_sprites == null)
                return;
            
            foreach (var _s in _sprites)
            {
                if (_s == null)
                {
                    continue;
                }

                _s.SetAlpha(_alpha);
            }
        }
        
        #endregion
    }
}
