/*
 * Shows a barrier as intact or broken. DestroyBarrier hides the undamaged sprite and shows the
 * damaged one, and does nothing if either sprite is unassigned.
 */
using UnityEngine;

namespace Levels.Level5 {
    public class BossBarrier : MonoBehaviour 
    {
        public tk2dSprite barrierUndamaged;
        public tk2dSprite barrierDamaged;
        public Transform barrierCenter;

        void Awake()
        {
            Assert.IsAssigned(barrierDamaged);
            Assert.IsAssigned(barrierUndamaged);
            Assert.IsAssigned(barrierCenter);
        }

        public void DestroyBarrier()
        {
            if (barrierUndamaged == null || barrierDamaged == null)
            {
                return;
            }
            barrierUndamaged.SetActive(false);
            barrierDamaged.SetActive(true);
        }
    }
}
