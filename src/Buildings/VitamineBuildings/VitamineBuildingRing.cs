/*
 * Animates a ring transform each frame, spinning it about Z and, when a scale speed is set,
 * pulsing its X and Y scale between a minimum and a maximum. SetupRing only stores the four
 * parameters, which the next Update uses. A speed of zero turns the matching animation off.
 */
using UnityEngine;

namespace Buildings.VitamineBuildings
{
    public class VitamineBuildingRing : MonoBehaviour
    {
        public Transform ring;

        private float _ringRotation = 0f;

        public float ringRotationSpeed { get; set; }
        public float ringScaleSpeed { get; set; }

        public float ringMinScale { get; set; }
        public float ringMaxScale { get; set; }

        /// <summary>
        /// Scaling starts at 0.8 and grows first, whatever minimum is set.
        /// </summary>
        private float _ringScale = 0.8f;
        private bool _scaleDown = false;

        private void Update()
        {
            UpdateRingRotation();
            UpdateRingScale();
        }

        public void SetupRing(float ringRotationSpeed, float ringScaleSpeed, float ringMinScale, float ringMaxScale)
        {
            this.ringRotationSpeed = ringRotationSpeed;
            this.ringScaleSpeed = ringScaleSpeed;
            this.ringMinScale = ringMinScale;
            this.ringMaxScale = ringMaxScale;
        }

        private void UpdateRingRotation()
        {
            if (ring == null || ringRotationSpeed == 0f)
                return;

            // The angle is applied before it advances and resets to 0 once it reaches 360. It
            // moves 150 degrees per second per unit of speed, so a speed of 0.2 turns 30 degrees
            // per second.
            ring.eulerAngles = new Vector3(ring.eulerAngles.x, 0f, _ringRotation);

            if (_ringRotation >= 360f)
                _ringRotation = 0f;
            else
                _ringRotation += ringRotationSpeed * Time.deltaTime * 150f;
        }
        private void UpdateRingScale()
        {
            if (ring == null || ringScaleSpeed == 0f)
                return;

            // Moves back and forth, clamped at each end. With minimum 0.8, maximum 1 and speed
            // 0.5, scale rises from 0.8 to 1 in 0.4 s, then falls back.
            if (_scaleDown)
            {
                _ringScale -= Time.deltaTime * ringScaleSpeed;
                if (_ringScale <= ringMinScale)
                {
                    _ringScale = ringMinScale;
                    _scaleDown = false;
                }
            }
            else
            {
                _ringScale += Time.deltaTime * ringScaleSpeed;
                if (_ringScale >= ringMaxScale)
                {
                    _ringScale = ringMaxScale;
                    _scaleDown = true;
                }
            }

            // Only X and Y are animated; Z keeps its current value.
            ring.transform.localScale = new Vector3(_ringScale, _ringScale, ring.transform.localScale.z);
        }
    }
}
