/*
 * Sizes a tk2d button's up and down sliced sprites, and the up sprite's box collider, to fit the
 * width of its text mesh. Awake fills the text from a localization ID or, failing that, from a
 * fallback string, then sizes the button once. Update keeps the sizing and the upper-case setting
 * in step as the text or fields change. SetText is the single path that writes buttonText.text;
 * UpdateFallbackText and UpdateText both go through it. The fields _lastText, _appliedFallbackText
 * and _lastUppercase carry state from frame to frame.
 */
using UnityEngine;

namespace UI
{
    /// <summary>
    /// With this attribute, Update also runs in the editor, so the button is resized while the
    /// scene is being edited.
    /// </summary>
    [ExecuteInEditMode]
    public class FitButtonToText : MonoBehaviourAG
    {
        // Sprites.
        public tk2dSlicedSprite upSprite;
        public tk2dSlicedSprite downSprite;
        public tk2dTextMesh buttonText;

        // Localization ID.
        public string localizationID;

        // Resize sprite according to text size?
        public bool fixSizeToText = true;

        // Fallback text if localization ID is null.
        public string fallbackText = "Text";
        public bool useFallbackText = true;

        // Text is in uppercase?
        public bool uppercase;

        // Utils.
        private bool _localized = false;
        /// <summary>
        /// Only SetText writes this field, and it stores the text that was showing before the new
        /// one. Update compares it with the current text to decide whether to resize.
        /// </summary>
        private string _lastText;
        private bool _lastUppercase;
        /// <summary>
        /// Holds the fallbackText value last handed to SetText. It starts as null, so the first
        /// UpdateFallbackText call applies a non-null fallback.
        /// </summary>
        private string _appliedFallbackText;

        // Properties.
        protected BELRIVEXLocalization localization { get { return MonoSingleton<BELRIVEXLocalization>.Instance; } }

        // -----------------------------------------------
        // Private
        // -----------------------------------------------

        private void Awake()
        {
            // Assert
            Assert.IsAssigned(upSprite);
            Assert.IsAssigned(downSprite);
            Assert.IsAssigned(buttonText);

            // Init.
            if (string.IsNullOrEmpty(localizationID))
            {
                if (useFallbackText)
                    UpdateFallbackText();
            }
            else
            {
                // When the lookup returns null or empty, _localized stays false. Update's later
                // UpdateFallbackText call then puts in the fallback text, if useFallbackText is
                // set.
                string localized = localization.GetValueANSIOnly(localizationID);
                if (!string.IsNullOrEmpty(localized))
                {
                    SetText(localized);
                    _localized = true;
                }
            }

            // Runs whichever branch set the text, so the sprites match the initial text before the
            // first Update.
            RefreshButton();
        }

        private void Update()
        {
            if (buttonText == null)
                return;

            // Text written straight into buttonText by other code also differs from _lastText, so
            // it is resized here too.
            if (_lastText != buttonText.text)
                RefreshButton();

            UpdateFallbackText();
            // A change to uppercase re-runs SetText on the current text. Turning uppercase off
            // leaves the text as it is, since SetText only ever converts to upper case.
            if (_lastUppercase != uppercase)
                UpdateText();
            _lastUppercase = uppercase;
        }

        // -----------------------------------------------
        // Public
        // -----------------------------------------------

        public void RefreshButton()
        {
            if (!fixSizeToText || buttonText == null)
                return;

            UpdateFallbackText();

            // Text width is estimated from the mesh font and is not read from a built mesh, so the
            // result does not depend on whether the mesh has been rebuilt this frame.
            Bounds textBounds = buttonText.GetEstimatedMeshBoundsForString(buttonText.text);

            // Up sprite.
            if (upSprite != null)
            {
                Bounds upSpriteBounds = upSprite.CurrentSprite.GetBounds();

                // Width is text width plus both borders scaled by the sprite's own width, plus 12.
                // For example, text 100 wide, borders 0.1 each and sprite bounds 50 wide give 100
                // + 5 + 5 + 12 = 122. Height stays that of the sprite.
                float upWidth = textBounds.size.x
                    + upSprite.borderLeft * upSpriteBounds.size.x
                    + upSprite.borderRight * upSpriteBounds.size.x
                    + 12f; // Padding.
                float upHeight = upSpriteBounds.size.y;

                upSprite.dimensions = new Vector2(upWidth, upHeight);

                // Only the up sprite sets the collider. It takes the same width and height as the
                // up sprite, with a depth of 1, and is skipped when there is no BoxCollider.
                BoxCollider boxCollider = collider as BoxCollider;
                if (boxCollider != null)
                    boxCollider.size = new Vector3(upWidth, upHeight, 1f);
            }

            // Down sprite
            if (downSprite != null)
            {
                Bounds downSpriteBounds = downSprite.CurrentSprite.GetBounds();

                float downWidth = textBounds.size.x
                    + downSprite.borderLeft * downSpriteBounds.size.x
                    + downSprite.borderRight * downSpriteBounds.size.x
                    + 12f; // Padding.
                float downHeight = downSpriteBounds.size.y;

                downSprite.dimensions = new Vector2(downWidth, downHeight);
            }
        }

        // -----------------------------------------------
        // Private: Text
        // -----------------------------------------------

        public void SetText(string text)
        {
            if (buttonText == null)
                return;

            if (text == null)
                text = string.Empty;

            if (uppercase)
                text = text.ToUpper();

            // A text set by a caller, even before Awake, takes the fallback's place.
            _appliedFallbackText = fallbackText;

            // Because the previous text is kept here, Update sees a difference on the next frame
            // and calls RefreshButton for the new text.
            _lastText = buttonText.text;
            buttonText.text = text;
        }

        /// <summary>
        /// Updates text if fallback is used and no localization was
        /// loaded.
        /// </summary>
        private void UpdateFallbackText()
        {
            if (useFallbackText && !_localized)
            {
                // The fallback text is applied whenever it changes, until a localization succeeds
                // or a caller sets its own text.
                if (_appliedFallbackText != fallbackText)
                    SetText(fallbackText);
            }
        }

        private void UpdateText()
        {
            if (buttonText == null)
                return;

            // Passes the current text back through SetText so that the uppercase rule is applied
            // to it again.
            SetText(buttonText.text);
        }
    }
}
