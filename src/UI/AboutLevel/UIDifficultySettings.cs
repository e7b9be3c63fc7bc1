/*
 * Tracks which difficulty the player has picked for the level shown in the about-level window,
 * decides whether that difficulty is unlocked, and keeps the buttons' glow, the start button's
 * deactivated state and the locked-mode dialog in step with that choice. Button clicks arrive
 * through each UIDifficultyButton's OnClick, are matched to a Difficulty by the button's
 * GameObject name, and then ask UIAboutLevel to rebuild its data for the new difficulty.
 * UIAboutLevel calls the no-argument SetLastDifficultyButtonGlowing when a level is opened, to
 * preselect the difficulty after the highest one completed, and calls ResetDifficulty when it
 * hides.
 */
using UnityEngine;
using System;

namespace UI.AboutLevel
{
    /// <summary>
    /// Difficulty settings and start button deactivator
    /// </summary>
    public class UIDifficultySettings : MonoBehaviourAG
    {
        #region Declarations

        /// <summary>
        /// Awailable difficulties
        /// </summary>
        public enum Difficulty
        {
            /// <summary>
            /// Member order matters: the code casts button indexes and completed-difficulty numbers
            /// straight to this enum, so Easy must be 0, Medium 1 and Hard 2, and difficultyButtons
            /// must use the same order.
            /// </summary>
            Easy,
            Medium,
            Hard,
        }

        #endregion
        #region FIELDS

        public tk2dTextMesh title;

        public UIDifficultyButton[] difficultyButtons;

        public UIDeactivableButton startButton;

        public UILockedModeDialog lockedDialog;

        /// <summary>
        /// Starts as Easy, the enum's zero value, until a click, SetLastDifficultyButtonGlowing or
        /// ResetDifficulty sets it.
        /// </summary>
        public Difficulty selectedDifficulty { get; private set; }

        public UIAboutLevel aboutLevel
        {
            get
            {
                return MonoSingletonFromScene<UIAboutLevel>.Instance;
            }
        }

        protected BELRIVEXLocalization localization
        {
            get { return BELRIVEXLocalization.GetInstance(); }
        }

        protected UIDifficultyButton easyButton
        {
            get
            {
                // Takes the first array slot as the Easy button, so it relies on the array order
                // described on the enum.
                if (difficultyButtons == null || difficultyButtons.Length < 1)
                    return null;
                return difficultyButtons[0];
            }
        }

        string _levelName
        {
            get
            {
                // Reads the name stored by UIAboutLevel.Setup, so it is empty until a level has
                // been set up; an empty name never ends with "Brain".
                return aboutLevel != null ? aboutLevel.selectedLevelName : string.Empty;
            }
        }

        #endregion // FIELDS
        #region METHODS
        void Awake()
        {
            Assert.IsAssigned(title);
            Assert.IsAssigned(lockedDialog);
            Assert.IsAssigned(difficultyButtons);
            Assert.IsAssigned(startButton);

            title.text = localization.GetValue("AL_Difficulty_Title");
            // The dialog stays hidden until a click selects a locked difficulty.
            lockedDialog.SetActive(false);

            foreach (var button in difficultyButtons)
                if (button != null)
                    button.OnClick += OnClick;
        }

        void Start()
        {
        }

        void OnClick(UIDifficultyButton _button)
        {
            // The button's GameObject name must match a member name exactly, for example "Medium";
            // any other name is logged and the click is ignored.
            if (!Enum.IsDefined(typeof(Difficulty), _button.name))
            {
                Debug.LogError("Invalid UIDifficultyButton " + _button.name + "!");
                return;
            }

            var difficulty = (Difficulty)Enum.Parse(typeof(Difficulty), _button.name);
            bool _toEnable = IsUnlocked(difficulty);

            // The difficulty is stored even when locked, so the window still shows that
            // difficulty's data while the start button is deactivated.
            selectedDifficulty = difficulty;

            if (startButton != null)
                startButton.SetDeactivated(!_toEnable);

            if (lockedDialog != null)
                lockedDialog.SetActive(!_toEnable);

            SetLastDifficultyButtonGlowing(_button);
            // Must run after selectedDifficulty is set, because UIAboutLevel.Setup builds the
            // config name and pill counts from this value.
            aboutLevel.UpdateData();
        }

        /// <summary>
        /// Checks if difficulty is unlocked
        /// </summary>
        /// <param name="_difficulty">Difficulty</param>
        /// <returns>True if unlocked</returns>
        bool IsUnlocked(Difficulty _difficulty)
        {
            // Debug flags are checked first and override all progress rules.
            if (ConfigDebug.Asset.allLevelsUnlocked)
                return true;

            if (ConfigDebug.Asset.onlyEasyDiffEnabled)
                return _difficulty == Difficulty.Easy;

            if (_levelName.EndsWith("Brain"))
                return true; // All diffs always unlocked for Brain level

            // Progress rule, traced: with Easy completed (0), Medium gives 0 + 1 >= 1, unlocked,
            // while Hard gives 1 >= 2, locked; with nothing completed (-1), Medium gives 0 >= 1,
            // locked. Easy is unlocked in every case.
            var _completedDifficulty = GameData.GetInstance().GetLevelCompletedDifficultyInt(_levelName);
            if (_difficulty == Difficulty.Easy ||
                (_difficulty == Difficulty.Easy && _completedDifficulty == -1))
                return true;

            return _completedDifficulty + 1 >= (int)_difficulty;
        }

        /// <summary>
        /// Update difficulty button
        /// </summary>
        public void SetLastDifficultyButtonGlowing()
        {
            // Selects the button after the highest completed difficulty: 0 selects Medium, 1
            // selects Hard, 2 with three buttons gives index 3, which is out of range, so Hard is
            // kept; -1 falls back to Easy.
            var _completedDifficulty = GameData.GetInstance().GetLevelCompletedDifficultyInt(_levelName);

            // Set active next button after the last completed button
            if (difficultyButtons != null && _completedDifficulty < difficultyButtons.Length)
            {
                UIDifficultyButton _button;

                if (_completedDifficulty >= 0)
                {
                    int _index = _completedDifficulty + 1;
                    if (_index >= difficultyButtons.Length)
                        _index = _completedDifficulty; // Set last button is glowing
                    
                    _button = difficultyButtons[_index];
                    selectedDifficulty = (Difficulty)_index;
                }
                else
                {
                    _button = easyButton;
                    if (_completedDifficulty < 0)
                        _completedDifficulty = 0;
                    selectedDifficulty = (Difficulty)_completedDifficulty;
                }

                // When the completed value is not below the button count, no button is touched and
                // selectedDifficulty keeps its earlier value, but the dialog and start button
                // below are still reset.
                SetLastDifficultyButtonGlowing(_button);
            }

            // Set locked dialog state
            if (lockedDialog != null)
                lockedDialog.SetActive(false);

            // Always activate start button in this case
            if (startButton != null)
                startButton.SetDeactivated(false);
        }

        /// <summary>
        /// Set glowing according to button
        /// </summary>
        /// <param name="_button">UIDifficultyButton</param>
        public void SetLastDifficultyButtonGlowing(UIDifficultyButton _button)
        {
            // A null button leaves every glow unchanged, including the one currently lit.
            if (_button == null)
                return;

            // Reset all difficulty button glowings
            difficultyButtons.ForEach((UIDifficultyButton _b) =>
            {
                _b.SetGlowing(false);
            });

            // Glow only selected button
            _button.SetGlowing(true);
        }

        public void ResetDifficulty()
        {
            // Called by UIAboutLevel when it hides, so the next setup starts from Easy.
            selectedDifficulty = Difficulty.Easy;
        }

        /// <summary>
        /// OnDestroy
        /// </summary>
        protected override void OnDestroy()
        {
            // Handlers are removed here so the buttons no longer call into this component once it
            // is destroyed.
            base.OnDestroy();
            lockedDialog = null;
            startButton = null;

            if (difficultyButtons != null)
            {
                foreach (var button in difficultyButtons)
                    if (button != null)
                        button.OnClick -= OnClick;
                difficultyButtons = null;
            }
        }
        #endregion // METHODS
    }
}
