/*
 * At Start, sets the sibling tk2d text mesh's scale to the first entry in customLocalizationScale
 * whose language matches the current localization language.
 */
using System;
using UnityEngine;

namespace UI
{
    public class TextMeshScaleByLocalization : MonoBehaviour
    {
        [Serializable]
        public class LocalizationScale
        {
            public BELRIVEXLocalization.Localizations localization;
            public Vector3 scale;
        }

        [SerializeField]
        private LocalizationScale[] customLocalizationScale;

        private tk2dTextMesh _textMesh;
        private tk2dTextMesh textMesh
        {
            get
            {
                if (_textMesh == null)
                    _textMesh = GetComponent<tk2dTextMesh>();
                return _textMesh;
            }
        }

        private BELRIVEXLocalization localization { get { return MonoSingleton<BELRIVEXLocalization>.Instance; } }

        // Use this for initialization
        void Start()
        {
            if (textMesh != null && customLocalizationScale != null)
            {
                foreach (LocalizationScale localizationScale in customLocalizationScale)
                {
                    if (localizationScale != null
                        && localizationScale.localization == localization.langIDEnum)
                    {
                        textMesh.scale = localizationScale.scale;
                        // The first match wins. When nothing matches, the text mesh keeps its own
                        // scale. Null entries are skipped.
                        break;
                    }
                }
            }
        }
    }
}
