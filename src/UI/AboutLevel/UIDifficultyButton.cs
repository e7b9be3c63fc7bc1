using System;
using UnityEngine;

namespace UI.AboutLevel
{
    /// <summary>
    /// UI implementation of difficulty button
    /// </summary>
    public class UIDifficultyButton : MonoBehaviourAG
    {
        /// <summary>
        /// Glow sprite
        /// </summary>
        public tk2dSprite glowSprite;

        /// <summary>
        /// UI item
        /// </summary>
        tk2dUIItem _uiItem;
        public tk2dUIItem uiItem
        {
            get
            {
                // The component is looked up lazily and cached, so uiItem works even before Awake.
                if (_uiItem == null)
                    _uiItem = GetComponent<tk2dUIItem>();
                return _uiItem;
            }
        }

        /// <summary>
        /// Click
        /// </summary>
        public Action<UIDifficultyButton> OnClick;

        void Awake()
        {
            uiItem.OnClick += _OnClick;
            // Every button starts without glow; the settings then choose which one glows.
            SetGlowing(false);
        }

        void _OnClick()
        {
            if (OnClick != null)
                OnClick(this);
        }

        /// <summary>
        /// Sets glowing state
        /// </summary>
        /// <param name="_glowing">Glowing</param>
        public void SetGlowing(bool _glowing)
        {
            if (glowSprite == null)
                return;
            glowSprite.SetActive(_glowing);
        }
    }
}
