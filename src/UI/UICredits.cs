/*
 * Credits window that shows a version line built from a localized label, a fixed version string
 * and the last build id, and opens an external support page in the browser when its support button
 * is clicked. While the window is shown, the game is paused and the state is set to Credits;
 * hiding resumes play, and once the hide finishes the state goes back to MainMenu.
 */
using UnityEngine;
using GaldaLin.Analytics;
using UI.AboutLevel;
using System;

namespace UI
{
    /// <summary>
    /// Credits screen UI
    /// </summary>
    public class UICredits : UIAnimatedWindow<UICredits>
    {
        /// <summary>
        /// Version text
        /// </summary>
        public tk2dTextMesh versionText;

        /// <summary>
        /// Buttons
        /// </summary>
        public tk2dUIItem[] buttons;

        /// <summary>
        /// Loads scene
        /// </summary>
        public static void LoadScene()
        {
            UICredits.LoadScene("UICredits", UITransition.FromBottomToTop);
        }

        /// <summary>
        /// Awake
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            Assert.IsAssigned(versionText);
            // Gives the localized label, then the fixed version, then the build id from the build
            // settings asset in parentheses.
            versionText.text = localization.GetValue("CD_Version") + 
                "1.0.0.0" + " - (" + AutoSerializedAsset<AGBuildSettings>.Asset.lastBuildId + ")";

            if (buttons != null)
                foreach (var _button in buttons)
                    if (_button != null)
                        _button.OnClickUIItem += OnClickButton;
        }

        void OnClickButton(tk2dUIItem item)
        {
            // Only a button named "Support_Button" triggers an action, and clicks on other buttons
            // are ignored.
            switch (item.name)
            {
                case "Support_Button":
                    OpenSupport();
                    break;
            }
        }

        public static void OpenSupport()
        {
			// The device model and operating system are joined with a comma and escaped before
			// being added to the page's query string.
			Application.OpenURL("http://support.example/support/?gameid=com.example.belrivex&dbg=" + WWW.EscapeURL(SystemInfo.deviceModel + "," + SystemInfo.operatingSystem));
        }

        /// <summary>
        /// Show the box
        /// </summary>
        public override void Show()
        {
            // Show is ignored unless the window is fully hidden, so repeated clicks don't restart
            // the animation.
            if (status != UIAnimatedWindowStatus.Hidden)
                return;

            base.Show();
        }

        /// <summary>
        /// Hide the box
        /// </summary>
        public override void Hide()
        {
            if (status != UIAnimatedWindowStatus.Shown)
                return;

            base.Hide();
            // Play is resumed as soon as hiding starts, not after the animation ends.
            GameController.Play();
        }

        /// <summary>
        /// Shwon callback
        /// </summary>
        protected override void _OnShown()
        {
            base._OnShown();

            // Pause runs only after the show animation has finished.
            GameController.Pause();
            GameStateController.Instance.SetState(GameStateController.State.Credits);
        }

        /// <summary>
        /// Hidden callback
        /// </summary>
        protected override void _OnHidden()
        {
            base._OnHidden();

            // The state always returns to MainMenu, regardless of the state that was active before
            // the credits opened.
            GameStateController.Instance.SetState(GameStateController.State.MainMenu);
        }
    }
}
