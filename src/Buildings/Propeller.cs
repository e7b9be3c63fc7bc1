/*
 * Spins its transform about Z at angularSpeed times 100 degrees per second, so the default 2 gives
 * 200 degrees per second.
 */
using UnityEngine;
using MelleNex.ZeroOverhead;

namespace Buildings {
    public class Propeller : ZOMonoBehaviourAG<Propeller, BuildingsController> {
        Transform t;
        private float angle = 0f;
        public float angularSpeed = 2f;

        void Awake()
        {
            t = transform;
        }

        public override void Man_Update()
        {
            base.Man_Update();

            // The angle keeps accumulating and is written to localEulerAngles as it stands.
            angle += angularSpeed * deltaTime * 100;

            if (t != null) {
                t.localEulerAngles = new Vector3(0, 0, angle);
            }
        }
    }
}
