using System;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// Container of alert message
    /// </summary>
    public class UIAlertBox : UIAnimatedWindow<UIAlertBox>
    {
        #region FIELDS
        /// <summary>
        /// Buttons clicked callbacks
        /// </summary>
        public Action OnButtonRightClicked, OnButtonLeftClicked;

        /// <summary>
        /// Title text
        /// </summary>
        public tk2dTextMesh title;

        /// <summary>
        /// Description text
        /// </summary>
        public tk2dTextMesh description;

        /// <summary>
        /// Buttons
        /// </summary>
        public tk2dUIItem buttonLeft, buttonRight;

        /// <summary>
        /// Button texts
        /// </summary>
        public FitButtonToText buttonLeftText, buttonRightText;

        /// <summary>
        /// Pills container
        /// </summary>
        public GameObject pillsContainer;

        /// <summary>
        /// Pill text
        /// </summary>
        public tk2dTextMesh pillsText;

        private GameStateController.State lastState;
        #endregion // FIELDS

        #region METHODS

        /// <summary>
        /// Load scene
        /// </summary>
        public static void LoadScene()
        {
            UIAlertBox.LoadScene("UIAlertBox", UITransition.FromBottomToTop);
        }

        /// <summary>
        /// Awake
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            Assert.IsAssigned(description);
            Assert.IsAssigned(buttonLeft);
            Assert.IsAssigned(buttonLeftText);
            Assert.IsAssigned(buttonRight);
            Assert.IsAssigned(buttonRightText);
            Assert.IsAssigned(pillsContainer);
            Assert.IsAssigned(pillsText);

            buttonLeft.OnClick += _OnButtonLeftClicked;
            buttonRight.OnClick += _OnButtonRightClicked;
        }

        /// <summary>
        /// On button left clicked
        /// </summary>
        void _OnButtonLeftClicked()
        {
            // The callback runs before Hide, which clears both callbacks, so it must be invoked
            // first.
            if (OnButtonLeftClicked != null)
                OnButtonLeftClicked();
            Hide();
        }

        /// <summary>
        /// On button right clicked
        /// </summary>
        void _OnButtonRightClicked()
        {
            if (OnButtonRightClicked != null)
                OnButtonRightClicked();
            Hide();
        }      

        /// <summary>
        /// Sets left button's text
        /// </summary>
        /// <param name="localizationID">Localization ID</param>
        public void SetButtonLeftText(string localizationID)
        {
            if (buttonLeftText == null)
                return;
			// Button labels use the ANSI-only lookup, unlike the title and description.
			buttonLeftText.SetText(localization.GetValueANSIOnly(localizationID));
        }

        /// <summary>
        /// Sets right button's text
        /// </summary>
        /// <param name="localizationID">Localization ID</param>
        public void SetButtonRightText(string localizationID)
        {
            if (buttonRightText == null)
                return;

			buttonRightText.SetText(localization.GetValueANSIOnly (localizationID));
        }

        /// <summary>
        /// Show the box
        /// </summary>
        public override void Show()
        {
            if (status != UIAnimatedWindowStatus.Hidden)
                return;

            base.Show();
        }

        /// <summary>
        /// Hide the box
        /// </summary>
        public override void Hide()
        {
            // Repeated hides are ignored. A successful hide resumes the game and drops both
            // callbacks, so each alert needs new callbacks before it is shown again.
            if (status != UIAnimatedWindowStatus.Shown)
                return;

            base.Hide();
            GameController.Play();
            OnButtonRightClicked = OnButtonLeftClicked = null;
        }

        /// <summary>
        /// Shwon callback
        /// </summary>
        protected override void _OnShown()
        {
            base._OnShown();

            // The game stays paused while the alert is visible, and Hide resumes it.
            GameController.Pause();
            // The state to restore on hide is read before switching to ResetUpgrades.
            lastState = GameStateController.Instance.state;
            GameStateController.Instance.SetState(GameStateController.State.ResetUpgrades);

        }

        /// <summary>
        /// Hidden callback
        /// </summary>
        protected override void _OnHidden()
        {
            base._OnHidden();

            // Back to the state it was shown over, unless a window closed or opened beneath it
            // has set its own meanwhile.
            if (GameStateController.Instance.state == GameStateController.State.ResetUpgrades)
                GameStateController.Instance.SetState(lastState);
        }

        /// <summary>
        /// Set alert title
        /// </summary>
        public void SetTitle(string _localizationID)
        {
            // An empty id leaves the previous text in place, so a reused box can show stale text.
            if (string.IsNullOrEmpty(_localizationID))
                return;
            title.text = localization.GetValue(_localizationID);
        }

        /// <summary>
        /// Set alert description
        /// </summary>
        public void SetDescription(string _localizationID)
        {
            if (string.IsNullOrEmpty(_localizationID))
                return;
            description.text = localization.GetValue(_localizationID);
        }

        /// <summary>
        /// Sets recommended pills text
        /// </summary>
        /// <param name="_localizationID">Localization id</param>
        /// <param name="currNumPills">Current pills count</param>
        /// <param name="recommendedPills">Recommended pills count</param>
        public void SetRecommendedPills(string _localizationID, int currNumPills, int recommendedPills)
        {
            if (string.IsNullOrEmpty(_localizationID) || pillsContainer == null || pillsText == null)
                return;

            pillsContainer.SetActive(true);
            // The localized format receives the current pill count as {0} and the recommended
            // count as {1}.
            pillsText.text = string.Format(localization.GetValue(_localizationID), 
                                           currNumPills, recommendedPills);
        }

        /// <summary>
        /// Hides recommended pills OUI
        /// </summary>
        public void HideRecommendedPills()
        {
            if (pillsContainer == null)
                return;
            pillsContainer.SetActive(false);
        }

        /// <summary>
        /// OnDestroy
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            OnButtonRightClicked = OnButtonLeftClicked = null;

            if (buttonLeft != null)
                buttonLeft.OnClick -= _OnButtonLeftClicked;
            if (buttonRight != null)
                buttonRight.OnClick -= _OnButtonRightClicked;
        }
        #endregion // METHODS
    }
}
