/*
 * Window that presents the selected level and starts it. Show(LevelSelector) stores the selector,
 * and Setup builds a WaveConfig component by reflection from the level name and the current
 * difficulty, then fills the level name, diamond range, pill score and restriction rows and passes
 * the config's values on to LevelStateController. UIDifficultySettings owns the chosen difficulty
 * and calls UpdateData on each change, which reruns Setup for the same level. The Start button may
 * first open a UIAlertBox, and either path ends in LoadSelectedLevel, which picks a scene that can
 * be loaded before handing it to LevelSelectController.
 */
using UnityEngine;
using System;
using Waves;
using UI.LevelSelect;
using Levels;

namespace UI { 
namespace AboutLevel
{
    /// <summary>
    /// Contains info about the selected level. Scene: UIAboutLevel
    /// </summary>
    public class UIAboutLevel : UIAnimatedWindow<UIAboutLevel>
    {
        #region FIELDS
        /// <summary>
        /// Level name text
        /// </summary>
        public tk2dTextMesh levelNameText;

        /// <summary>
        /// Buttons
        /// </summary>
        public tk2dUIItem[] buttons;

        /// <summary>
        /// Left part title text
        /// </summary>
        public tk2dTextMesh leftPartTitle;

        /// <summary>
        /// Diamonds count text
        /// </summary>
        public tk2dTextMesh diamondsCountText;

        /// <summary>
        /// Pills count
        /// </summary>
        public PillsGainController pills;

        /// <summary>
        /// Right part title text
        /// </summary>
        public tk2dTextMesh rightPartTitle;

        /// <summary>
        /// Temp placeholder for instatiated config
        /// </summary>
        public Transform tempPlaceholder;

        /// <summary>
        /// Game restrictions
        /// </summary>
        public UIGameRestrictions restrictions;

        /// <summary>
        /// Diffuculty setting
        /// </summary>
        public UIDifficultySettings difficultySettings;

        /// <summary>
        /// Selected level name
        /// </summary>
        public string selectedLevelName { get; private set; }

        /// <summary>
        /// Link to alert box
        /// </summary>
        protected UIAlertBox alertBox
        {
            // Looked up on each access, so the alert is found even if its scene loaded after this
            // window.
            get { return MonoSingletonFromScene<UIAlertBox>.GetInstance(); }
        }

        /// <summary>
        /// Link to player singleton
        /// </summary>
        protected Player player
        {
            get { return Singleton<Player>.GetInstance(); }
        }

        /// <summary>
        /// Link to upgrades menu singleton
        /// </summary>
        protected UpgradesMenu upgradesMenu
        {
            get { return UpgradesMenu.GetInstance(); }
        }

        /// <summary>
        /// Get the currently selected difficulty from setting component
        /// </summary>
        UIDifficultySettings.Difficulty selectedDifficulty
        {
            get
            {
                // Without a settings component, difficulty is treated as Easy and the postfix is
                // empty.
                if (difficultySettings == null)
                    return UIDifficultySettings.Difficulty.Easy;
                return difficultySettings.selectedDifficulty;
            }
        }

        /// <summary>
        /// Difficulty postfix for the selected level name
        /// </summary>
        string _difficultyPostfix
        {
            get
            {
                if (difficultySettings == null)
                    return string.Empty;
                // Easy adds nothing and other difficulties add "_" plus the member name, so Medium
                // gives "_Medium"; this postfix builds both the config type name and the scene
                // name.
                return selectedDifficulty == UIDifficultySettings.Difficulty.Easy ? 
                    string.Empty : "_" + selectedDifficulty.ToString();
            }
        }
        #endregion // FIELDS

        #region METHODS
        /// <summary>
        /// Load scene
        /// </summary>
        public static void LoadScene()
        {
            // The scene name passed here must match the scene holding this window.
            LoadScene("UIAboutLevel", UITransition.FromBottomToTop);
        }       

        /// <summary>
        /// Scene loaded callback
        /// </summary>
        /// <param name="_sceneID">Scene ID</param>
        public override void OnLoaded(string _sceneID)
        {
            base.OnLoaded(_sceneID);

            // The upgrades menu scene is loaded alongside this one only when high-resolution
            // textures are off, so the menu may not exist otherwise.
            if (!tk2dSwitchCollectionsByPlatform.usedHighResTextures)
                UpgradesMenu.LoadScene();
        }

        /// <summary>
        /// Awake;
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            // Every button shares one handler, which tells them apart by GameObject name.
            if (buttons != null)
                foreach (var button in buttons)
                    if (button != null)
                        button.OnClickUIItem += OnClick;

            Assert.IsAssigned(difficultySettings);
        }

        /// <summary>
        /// Item clicked
        /// </summary>
        /// <param name="_item">Item</param>
        void OnClick(tk2dUIItem _item)
        {
            // Clicking the background behaves the same as the close button.
            switch (_item.name)
            {
                case "Close":
                case "Background":
                    Hide();
                    break;

                case "Start":
                    var deactivableButton = _item.GetComponent<UIDeactivableButton>();
                    // A deactivated Start button, set by UIDifficultySettings for a locked
                    // difficulty, does nothing when clicked.
                    if (deactivableButton != null && !deactivableButton.isDeactivated)
                    {
                        if (_currentWaveConfig != null)
                            Debug.Log(player.totalPills + " < " + _currentWaveConfig.recommendedPillForLevel);
                        // Being able to buy an upgrade takes priority over the pill warning below,
                        // so at most one alert is shown per click.
                        if (upgradesMenu.canBuyAnyUpgrade)
                        {
                            alertBox.OnButtonLeftClicked = () => { 
                                Hide(); 
                                // The upgrades menu may be absent (see OnLoaded), in which case
                                // the back button only closes this window.
                                if (!MonoSingletonFromScene<UpgradesMenu>.IsNull)
                                    MonoSingletonFromScene<UpgradesMenu>.Instance.Show();
                            };

                            // The alert clears both callbacks when it hides, so they have to be
                            // assigned again every time it is shown.
                            alertBox.OnButtonRightClicked = LoadSelectedLevel;

                            alertBox.SetTitle("IN_NoticeMessage_Upgrade_Head");
                            alertBox.SetDescription("IN_NoticeMessage_Upgrade_Text");
                            alertBox.SetButtonLeftText("IN_NoticeMessage_Upgrade_Back");
                            alertBox.SetButtonRightText("IN_NoticeMessage_Upgrade_Continue");
                            alertBox.HideRecommendedPills();
                            alertBox.Show();
                        } else if (_currSelectedSelector != null && _currentWaveConfig != null && (_currSelectedSelector.id + 1) > 7
                            && player.totalPills < _currentWaveConfig.recommendedPillForLevel)
                        {
                            // This warning is for selectors whose id is 7 or more when the player
                            // has fewer pills than the config recommends.
                            alertBox.OnButtonLeftClicked = () => { Hide(); };
                            alertBox.OnButtonRightClicked = LoadSelectedLevel;

                            alertBox.SetTitle("IN_NoticeMessage_Diff_Head");
                            alertBox.SetDescription("IN_NoticeMessage_Diff_Text");
                            alertBox.SetButtonLeftText("IN_NoticeMessage_Diff_Back");
                            alertBox.SetButtonRightText("IN_NoticeMessage_Diff_Continue");
                            // The localized text is used as a format string, with the current
                            // pills as {0} and the recommended count as {1}.
                            alertBox.SetRecommendedPills("IN_NoticeMessage_Upgrade_Info", 
                                player.totalPills, _currentWaveConfig.recommendedPillForLevel);
                            alertBox.Show();
                        }
                        else
                        {
                            LoadSelectedLevel();
                        }
                    }
                break;
            }
        }

        /// <summary>
        /// Loads selected level
        /// </summary>
        void LoadSelectedLevel()
        {
            if (_currSelectedSelector != null)
            {
                // With a selector named "Level_3" and Hard chosen, this gives "Level_3_Hard".
                string _levelName = _currSelectedSelector.name + _difficultyPostfix;

                // Fallback order when a scene can't be loaded: Hard falls back to the "_Medium"
                // scene, and if that is also missing, or Medium was the original choice, the plain
                // selector name is used.
                if (!Application.CanStreamedLevelBeLoaded(_levelName))
                {                    
                    if (selectedDifficulty == UIDifficultySettings.Difficulty.Hard)
                        _levelName = _currSelectedSelector.name + "_" + UIDifficultySettings.Difficulty.Medium;

                    if (!Application.CanStreamedLevelBeLoaded(_levelName))
                        _levelName = _currSelectedSelector.name;
                }

                // The selector id is passed with the scene name so the level controller knows
                // which selector started it.
                LevelSelectController.GetInstance().OnLoadLevel(_levelName, _currSelectedSelector.id);
            }
            // The window closes even when no selector is set; Hide also clears the selector.
            Hide();
        }

        /// <summary>
        /// Shown callback
        /// </summary>
        protected override void _OnShown()
        {
            base._OnShown();

            // The game state switches to AboutLevel only after the show animation has finished.
            GameStateController.Instance.SetState(GameStateController.State.AboutLevel);
        }

        /// <summary>
        /// Hidden callback
        /// </summary>
        protected override void _OnHidden()
        {
            base._OnHidden();

            // Resetting here means the next setup begins from Easy before the last completed
            // difficulty is chosen again.
            difficultySettings.ResetDifficulty();

            GameStateController.Instance.SetState(GameStateController.State.LevelSelect);
        }

        /// <summary>
        /// Show without level info
        /// </summary>
        public override void Show()
        {
            // Calls made while the window is showing, hiding or already shown are ignored.
            if (status != UIAnimatedWindowStatus.Hidden)
                return;
            base.Show();
        }

        /// <summary>
        /// Show with level info
        /// </summary>
        /// <param name="_selector">Level selector</param>
        public void Show(LevelSelector _selector)
        {
            // Order matters: Setup stores selectedLevelName, which UIDifficultySettings reads to
            // look up completion; the glow step then chooses a difficulty and reruns Setup through
            // UpdateData, so the config matches that difficulty.
            _currSelectedSelector = _selector;
            Setup(_selector.name);
            SetLastDifficultyButtonGlowing();
            Show();
        }

        /// <summary>
        /// Hide the window
        /// </summary>
        public override void Hide()
        {
            if (status != UIAnimatedWindowStatus.Shown)
                return;
            // The selector is cleared as hiding starts, so a late Start callback from the alert
            // has nothing to load.
            _currSelectedSelector = null;
            base.Hide();
        }

        /// <summary>
        /// Update all data
        /// </summary>
        public void UpdateData()
        {
            // Does nothing before the first Setup has stored a level name.
            if (string.IsNullOrEmpty(selectedLevelName))
                return;
            Setup(selectedLevelName);
        }

        /// <summary>
        /// Update difficulty button
        /// </summary>
        public void SetLastDifficultyButtonGlowing()
        {
            if (difficultySettings == null)
                return;
            difficultySettings.SetLastDifficultyButtonGlowing();

            // Rebuilds the panel because the glow step may have changed the selected difficulty.
            UpdateData();
        }

        /// <summary>
        /// Sets up contents according to _level name
        /// </summary>
        /// <param name="_levelName">Level name</param>
        void Setup(string _levelName)
        {
            // An empty name is logged and leaves the previous level's data in place.
            if (string.IsNullOrEmpty(_levelName))
            {
                Debug.LogError ("Invalid level name ::UIAboutLevel");
				return;
			}

            // Stored before the config is built, so the name stays current even when building the
            // config fails.
            selectedLevelName = _levelName;

            Assert.IsAssigned(leftPartTitle);
            Assert.IsAssigned(diamondsCountText);
            Assert.IsAssigned(pills);
            Assert.IsAssigned(rightPartTitle);

            leftPartTitle.text = localization.GetValue ("AL_LeftPart_Title");
			rightPartTitle.text = localization.GetValue ("AL_RightPart_Title");

			// Removes the previously built config objects so that only the new one stays under the
			// placeholder.
			DestroyTempWaveConfigs ();

            // With "Level_5" and Medium selected, the name becomes "Waves.LevelConfig_5_Medium";
            // this string is both the GameObject name and the full type name looked up by
            // reflection.
            var configName = "Waves." + _levelName.Replace("Level_", "LevelConfig_") + _difficultyPostfix;
            _currentWaveConfig = new GameObject(configName).AddComponent(Type.GetType(configName)) as WaveConfig;
            // If the added component is not a WaveConfig, the titles above are updated but the
            // level data keeps its earlier values.
            if (_currentWaveConfig == null)
            {
                Debug.LogError("Unable to find config " + configName);
                return;
            }

            // pass difficulty to config
            WaveConfig.SetConfigDifficulty(configName, selectedDifficulty);

            // set level name
            _currentWaveConfig.SetLevelName(_levelName);

            // put to placeholder
            _currentWaveConfig.transform.parent = tempPlaceholder;

            Assert.IsAssigned(levelNameText);
			// The diamond text shows one number when the range's ends are equal, for example "4",
			// and otherwise a span such as "3 - 5".
			levelNameText.text = _currentWaveConfig.levelNameLocalized;
			diamondsCountText.text = _currentWaveConfig.diamondsRange.Item1 == _currentWaveConfig.diamondsRange.Item2 ? 
                                     _currentWaveConfig.diamondsRange.Item1.ToString() : 
                                     _currentWaveConfig.diamondsRange.Item1 + " - " + _currentWaveConfig.diamondsRange.Item2;

            // Easy levels show three pill slots and the others show two.
            int maxPills = selectedDifficulty == UIDifficultySettings.Difficulty.Easy ? 3 : 2;
            pills.ShowPills(maxPills);
            // The score is the slot count minus the stored count, clamped to the slot range: on
            // Easy a stored count of 1 gives 2, and a stored 5 gives 0.
            int pillsCount = Mathf.Clamp(maxPills - GameData.GetInstance().GetLevelPillsCount(_levelName, selectedDifficulty), 0, maxPills);
            pills.SetScore(pillsCount);

            // Rows are rebuilt from the new config every time, replacing those of the previous
            // difficulty or level.
            restrictions.SetRestrictions(_currentWaveConfig.levelRestrictions);

            // These values go to the level state controller so the level loaded next uses the
            // units, preload coefficient, difficulty and pill count shown here.
            var stateController = LevelStateController.GetInstance();
            stateController.SetAvailableUnitsInLevel (_currentWaveConfig.availableUnits);
            stateController.SetPreloadCoef(_currentWaveConfig.preloadCoef);
            stateController.SetDifficulty(selectedDifficulty);
            stateController.SetPillsCount(maxPills);
        }

        void DestroyTempWaveConfigs()
        {
            // Without a placeholder, created configs are not parented and can't be found here to
            // destroy.
            if (tempPlaceholder == null)
                return;

            foreach (Transform child in tempPlaceholder)
                if (child != null && child.gameObject != null)
                    Destroy(child.gameObject);
        }

        /// <summary>
        /// OnDestroy
        /// </summary>
        protected override void OnDestroy()
        {
            // Config objects are destroyed first, while the placeholder reference is still set.
            DestroyTempWaveConfigs();
            tempPlaceholder = null;
            _currSelectedSelector = null;
            _currentWaveConfig = null;

            // Also destroys the child components this window owns, so their handlers are removed
            // along with it.
            if (restrictions != null)
                restrictions.Destroy();
            if (difficultySettings != null)
                difficultySettings.Destroy();

            base.OnDestroy();
        }
        #endregion // METHODS

        #region INTERNAL
        /// <summary>
        /// Config built by the last successful Setup, read by the Start handler to compare pills.
        /// </summary>
        private WaveConfig _currentWaveConfig;
        /// <summary>
        /// Set by Show(LevelSelector) and cleared by Hide and OnDestroy; LoadSelectedLevel loads
        /// nothing while it is null.
        /// </summary>
        private LevelSelector _currSelectedSelector;
        #endregion
    }
}
}
