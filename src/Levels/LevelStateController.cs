/*
 * Persistent holder of level-session state. It keeps the loaded level ID (levelLoaded is true
 * whenever the ID is non-null), the started and ended flags, the available units, a preload
 * coefficient clamped to 0..1, the pill count and the difficulty. RestartLevel sends a restart
 * analytics event, starts reloading the same level, then clears the flags and the ID; LevelLoader
 * sets the ID again when the reload completes.
 */
using UnityEngine;
using System.Collections.Generic;
using UI.AboutLevel;
using UI.LevelSelect;
using UI.Help;
using HUD;
using NewUnits;
using GaldaLin.Analytics;
using GaldaLin.Analytics.Implementation;

namespace Levels
{
	public class LevelStateController : MonoSingletonPersistent<LevelStateController>
	{
	    public bool levelStarted { get; set;}
	    public bool levelEnded { get; set;}
	    public bool levelLoaded { get { return currLoadedLevel != null; } }

	    public string currLoadedLevel { get; private set; }
	    public Dictionary<string, int> availableUnitsInLevel { get; private set; }
		
		public float preloadCoef { get; private set; }
		public int maxNumPills { get; private set; }
		public UIDifficultySettings.Difficulty difficulty { get; private set; }

		public void SetLoadedLevel(string _levelID)
		{
			currLoadedLevel = _levelID;
		}

		public void SetAvailableUnitsInLevel(Dictionary<string, int> _availableUnits)
		{
			// A null argument is ignored and the previous dictionary is kept.
			if (_availableUnits == null) return;
			availableUnitsInLevel = _availableUnits;
		}

		public void SetPreloadCoef(float coef)
		{
			preloadCoef = Mathf.Clamp01(coef);
		}

		public void SetPillsCount(int pillsCount)
		{
			maxNumPills = pillsCount;
		}

		public void SetDifficulty(UIDifficultySettings.Difficulty selectedDifficulty)
		{
			difficulty = selectedDifficulty;
		}

	    public void RestartLevel()
	    {
            AGAnalytics.Instance.PushEvent(new AnalyticsEvent("userDefeat",
                new DeltaDNA.EventBuilder()
                    .AddParam("levelName", LevelController.Instance.levelName)
                    .AddParam("levelTime", (int)LevelController.Instance.levelTime)
                    .AddParam("waveId", LevelController.Instance.currWave)
                    .AddParam("defeatType", "restart")
                    .AddParam("remainingLives", Player.GetInstance().lives)
                    .AddParam("userTablets", Player.GetInstance().pills)
                    .AddParam("userDiamonds", Player.GetInstance().diamonds)));

			// The current ID is passed before being cleared, so the reload uses it while
			// levelLoaded turns false at once.
			LevelLoader.GetInstance().LoadLevelWithHUD(currLoadedLevel);
			ResetVariables();
			currLoadedLevel = null;
	    }

	    public void GoToLevelSelectMenu()
	    {
			ResetVariables();

			if (!HelpController.IsNull)
				HelpController.GetInstance().Destroy();

	        LevelSelectController.LoadMenu();
	    }

	    /// <summary>
	    /// Also restores the default game speed multiplier when one exists.
	    /// </summary>
	    public void ResetVariables()
	    {
	        if (!SpeedMultiplier.IsNull)
	            SpeedMultiplier.GetInstance().SetDefaultMultiplier();

	        levelStarted = false;
	        levelEnded = false;
	    }
	}
}
