/*
 * Shows a unit's health as two bars, with the green bar's x scale set to the remaining fraction,
 * and mirrors itself when its unit rotates. Setup subscribes to OnRotated, records the starting
 * scale with x made positive, and sets the fraction to 1, which hides the bars.
 */
using UnityEngine;

namespace NewUnits
{
    public class HealthIndicator : MonoBehaviourAG
    {
        public tk2dSprite greenSprite;
        public tk2dSprite redSprite;
        public tk2dSprite targetUnitSprite;

        Vector3 initialScale;
        bool _barsActive = true;
        float _lastPercents = 0;

        /// <summary>
        /// Reads and writes only the z of localPosition.
        /// </summary>
        public float depth 
        {
            get 
            {
                return localPosition.z;
            }
            set
            {
                Vector3 pos = localPosition; pos.z = value; localPosition = pos;
            }
        }

        void Awake()
        {
            Assert.IsAssigned(greenSprite, transform);
            Assert.IsAssigned(redSprite, transform);
        }

        public void Setup(Unit parentUnit)
        {
            if (parentUnit == null)
                return;

            parentUnit.OnRotated += OnRotated;

            initialScale = new Vector3(Mathf.Abs(localScale.x), localScale.y, localScale.z); 
            SetPercents(1);
        }


        public void SetPercents(float _percents)
        {
            // Repeated values are skipped. The bars show only below 1: a value of 0.4 shows both
            // bars and sets the green x scale to 0.4.
            if (_lastPercents == _percents || greenSprite == null)
                return;

            _lastPercents = _percents;

            SetActive(_percents < 1);

            var sc = greenSprite.localScale;
            sc.x = _percents;
            greenSprite.localScale = sc;
        }

        public override void SetActive(bool _active)
        {
            // _barsActive caches the state so redundant calls do nothing. Only the two bars are
            // toggled, while SetHidden switches the whole object.
            if (greenSprite == null || redSprite == null || _barsActive == _active)
                return;

            _barsActive = _active;


            greenSprite.SetActive(_active);
            redSprite.SetActive(_active);
        }

        public void SetHidden(bool _hidden)
        {
            gameObject.SetActive(!_hidden);
        }

        public void SetTargetUnitSpriteActive(bool active)
        {
            if (targetUnitSprite == null)
                return;
            
            targetUnitSprite.SetActive(active);
        }

        void OnRotated(float rotation)
        {
            // The rotation value multiplies the stored positive x scale, so -1 mirrors the
            // indicator and 1 restores it.
            localScale = new Vector3(initialScale.x * rotation,
                initialScale.y,
                initialScale.z);
        }
    }
}
