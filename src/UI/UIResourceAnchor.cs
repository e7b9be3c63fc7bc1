/*
 * Registers this object with the animated-resources controller under id in Awake, so that emitters
 * can use its transform as their end position.
 */
using UnityEngine;

namespace UI
{
    public class UIResourceAnchor : MonoBehaviourAG
    {
        public string id = "AR_Anchor_";

        // Properties.
        protected UIAnimatedResourcesController controller { get { return MonoSingleton<UIAnimatedResourcesController>.GetInstance(); } }

        // -----------------------------------------------
        // Protected
        // -----------------------------------------------

        protected virtual void Awake()
        {
            controller.Register(this);
        }
    }
}
