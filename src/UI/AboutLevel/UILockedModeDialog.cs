/*
 * Dialog shown by UIDifficultySettings when a locked difficulty is selected; it fills its title
 * and description from localization keys on Awake, and shows or hides only its content object.
 */
using UnityEngine;

namespace UI.AboutLevel
{
    /// <summary>
    /// I information dialog in UIDifficultySettings
    /// </summary>
    public class UILockedModeDialog : MonoBehaviourAG
    {
        public tk2dTextMesh title;

        public tk2dTextMesh description;

        public GameObject content;

        protected BELRIVEXLocalization localization
        {
            get { return BELRIVEXLocalization.GetInstance(); }
        }

        void Awake()
        {
            SetTitle("AL_LockedMode_Title");
            SetDescription("AL_LockedMode_Description");
        }

        /// <summary>
        /// Toggles only the content child, so this component and its GameObject stay active while
        /// the dialog looks hidden.
        /// </summary>
        public override void SetActive(bool _active)
        {
            if (content == null)
                return;
            content.SetActive(_active);
        }

        void SetTitle(string _title)
        {
            if (title == null)
                return;
            title.text = localization.GetValue(_title);
        }

        void SetDescription(string _description)
        {
            if (description == null)
                return;
            description.text = localization.GetValue(_description);
        }
    }
}
