/*
 * A draggable bonus crosshair that can snap to the mouse's world position and fade out through the
 * shared Ease tween, then deactivate itself.
 */
using UnityEngine;
using Bonuses;
using Libs;
using Controls;

namespace Buildings
{
    public class DraggableCrosshair : BonusDraggableObject
    {
        public tk2dSprite crosshairSprite;

        public void SetAlpha(float a)
        {
            if(crosshairSprite != null)
            {
                crosshairSprite.SetAlpha(a);
            }         
        }

        public void FadeOut(float alphaStart, float time)
        {
            Ease ease = MonoSingletonPersistent<Ease>.GetInstance();
            // Tweens alpha from alphaStart to 0 over time, feeding each step to SetAlpha, and
            // deactivates the object once the tween completes.
            ease.Alpha(alphaStart, 0, time, EaseType.Out, SetAlpha, () => { SetActive(false); }, false);
        }

        public void SetOnMousePosition()
        {
            Vector3 pos = MonoSingletonPersistent<MouseController>.Instance.worldPosition;
            // Only x and y follow the mouse; the crosshair keeps its own z depth.
            position = new Vector3(pos.x, pos.y, position.z);
        }
    }
}
