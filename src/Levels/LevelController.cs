/*
 * Tracks a running level. Update accumulates level time and, once the level has started, checks
 * end conditions about once per second. On level end it builds the summary: stars from the wave
 * config's score thresholds, saved progress, a diamond reward scaled by waves reached, an
 * analytics event, and review requests on a few levels. LevelLoader's OnLevelLoaded is pointed at
 * FindFirstWave so first-wave data is refreshed after a load. Before the level starts, level time
 * is advanced toward 28% of the first wave's time.
 */
using Levels;
using GaldaLin;

using UnityEngine;

using Waves;
using SoundEffects;

namespace Levels
{
	public class LevelController : MonoSingleton<LevelController>
	{
		/// <summary>
		/// Seconds between an end condition being met and levelEnded being set.
		/// </summary>
		public const float waitBeforeEndOfLevel = 2f;

		private bool _levelSummaryShown = false;
		private float _endOfLevelCheckTimer = 0f;

		public float levelTime { get; set; }

	    protected BELRIVEXLocalization localization { get {return BELRIVEXLocalization.Instance;}}

	    private Waves.WaveData _firstWave = null;
	    
		protected Waves.WaveConfig wc { get { return WaveConfig.GetInstance(); } }

		public string levelName 
		{
			get 
			{ 
				if (wc == null) 
					return string.Empty; 
				return wc.type.Name;
			} 
		}

		public int numWaves
		{
			get 
			{ 
				if (wc == null) 
					return 0;
				return wc.numWaves;
			} 
		}

		public WaveController waveController { get { return WaveController.GetInstance(); } }
		public int currWave { get { return waveController.currWave; } }
		protected SoundManager sound{get{return SoundManager.GetInstance();}}
		protected Player player{get{return Singleton<Player>.GetInstance();}}
		protected GameData gameData{get{return Singleton<GameData>.GetInstance();}}
		protected LevelStateController stateController { get { return LevelStateController.GetInstance(); } }
		protected UI.LevelSummary levelSummary{get{return MonoSingletonFromScene<UI.LevelSummary>.Instance;}}
		protected UI.GamePaused gamePaused{get{return MonoSingletonFromScene<UI.GamePaused>.Instance;}}
        /// <summary>
        /// Set by the debug input to force the end condition on the next check.
        /// </summary>
        private bool _haveEndLevel = false;

		void Start()
		{
			// With no loading controller, music starts now; otherwise it waits for the loading
			// controller's game-started callback.
			if (MonoSingletonPersistent<UI.LoadingController>.IsNull)
				OnGameStarted();
			else
				UI.LoadingController.GetInstance().OnGameStarted = OnGameStarted;

			LevelLoader.GetInstance().OnLevelLoaded = FindFirstWave;
			FindFirstWave();
		}

		void Update()
		{
			if (stateController.levelLoaded && GameController.isInMenu) return;

		    if (ConfigDebug.Asset.debugMode)
		    {
                 // In debug mode, releasing K or touching with more than two fingers forces the
                 // level to end.
                 if (Input.GetKeyUp(KeyCode.K) || Input.touchCount > 2)
                {
				    _haveEndLevel = true;
                }
            }

			if (stateController.levelStarted)
			{
				levelTime += Time.deltaTime;
				// The timer counts up to 1 s, then runs a check and resets, so checks happen
				// roughly once per second of scaled time.
				if(_endOfLevelCheckTimer < 1f) _endOfLevelCheckTimer += Time.deltaTime;
				else 
				{
					CheckIfIsEndOfLevel();
					_endOfLevelCheckTimer = 0;
				}
			}
			else if (_firstWave != null)
			{
				// For example, a first wave time of 10 lets level time grow to 2.8, after which it
				// is held there.
				var timeToStartCountingLevelTime = _firstWave.time * 0.28f; // немного стоит подождать пока отработает анимация появления первого юнита
				if (levelTime < timeToStartCountingLevelTime)
					levelTime += Time.deltaTime;
				else levelTime = timeToStartCountingLevelTime;
			}
		}

        private void FindFirstWave()
        {
            _firstWave = wc == null ? null : wc.firstWave;
        }

		private void CheckIfIsEndOfLevel()
		{
			if ( ! stateController.levelLoaded) return;
			if (GameController.gamePaused) return;

			// The level ends when the last wave is running, its last spawn time has passed and no
			// enemies remain, or when the player has no lives, or when forced. levelEnded is set 2
			// s later, so a later check opens the summary.
			if ((  waveController.isLastWave   &&
				  levelTime >= wc.lastWaveTimeWithLastUnitSpawnTime   &&
				  NewUnits.UnitsController.GetInstance().enemyUnits.Count < 1) ||
                  Player.GetInstance().lives < 1 || _haveEndLevel)
            {
                _haveEndLevel = false;
                Timer.DelayAsync(waitBeforeEndOfLevel, () =>
				{	
                    stateController.levelEnded = true;
                });
			}


			// The flag keeps the summary from opening twice; OnHideLevelSummary clears it.
			if (stateController.levelEnded && !_levelSummaryShown)
			{
				OnLevelEnded();
				_levelSummaryShown = true;
			}
		}

		public void OnReloadClicked()
		{
			if (!stateController.levelLoaded) return;
			stateController.RestartLevel();
			OnHideLevelSummary();
		}

		public void OnReturnToMenuClicked()
		{
			if (!stateController.levelLoaded) return;
			stateController.GoToLevelSelectMenu();
			OnHideLevelSummary();
		}

		/// <summary>
		/// Resumes the game and re-arms the summary for the next level end.
		/// </summary>
		void OnHideLevelSummary()
		{
			GameController.Play();
			_levelSummaryShown = false;
		}

		private void OnGameStarted()
		{
			sound.PlayGameMusic();
		}

		private void OnLevelEnded()
		{
			Debug.Log("Level Ended!");
			if (levelSummary == null) return;
			gamePaused.Hide();

			// Stars count the score thresholds that do not exceed the player's lives. Thresholds
			// {5, 10, 15} with 12 lives give 2 stars.
			int nrStars = 0;
			if (wc.scores != null)
			{
				foreach (int nr in wc.scores)
				{
					if (nr <= player.lives)
						nrStars++;
				}
			}

			//Because when selecting the difficulty, nrStars shows the average number of stars.
			if (stateController.difficulty != UI.AboutLevel.UIDifficultySettings.Difficulty.Easy && nrStars > 0)
				nrStars = 2;

			levelSummary.SetScore(stateController.difficulty, nrStars);

			string levelName = stateController.currLoadedLevel;
			bool completedBefore = gameData.LevelCompleted(levelName);
			bool isLoser = player.IsDead();
			// Review requests fire only on a first easy-mode win of one of the four named level
			// configs.
			if (!isLoser && !completedBefore && !Singleton<GameData>.GetInstance().IsMediumOrHard(levelName))
			{
				if(wc.name == "LevelConfig_5_Kidney" || 
                   wc.name == "LevelConfig_7_Appendix" || 
                   wc.name == "LevelConfig_10_GallBladder" || 
                   wc.name == "LevelConfig_14_Heart")
				{
					Game.BELRIVEXReviewRequest.Instance.RequestReview(levelName);
					Game.BELRIVEXReviewRequest.Instance.PreloadReview();
				}
			}
			// Progress is saved only on a win with a known level name.
			if(!isLoser && !string.IsNullOrEmpty(levelName))
			{
				gameData.SaveLevelData(
					levelName, 
					nrStars, 
					wc.difficulty, 
					true);
			}
			
			int rndDiamonds = wc.randomDiamonds;
			// Worked example: 20 random diamonds at wave 6 of 10 gives a coefficient of 0.6 and 12
			// diamonds. On a loss the coefficient is capped at 0.5, which gives 10.
			float diamondsCoef = Mathf.Clamp((float)currWave / numWaves, 0f, 1f);
			
			if (isLoser) 
			{
				diamondsCoef = Mathf.Clamp(diamondsCoef, 0, 0.5f);
				UI.UIDiamondDiscount.shouldLoad = true;
			}
			rndDiamonds = Mathf.RoundToInt(rndDiamonds * diamondsCoef);           
			levelSummary.SetDiamondsCount(rndDiamonds);

			levelSummary.SetHelpButtonActive(isLoser);

			// Diamonds are credited on both win and loss.
			player.diamonds += rndDiamonds;

			levelSummary.SetPlayButtonDisabled(isLoser);

			if (isLoser)
			{
				levelSummary.SetText(localization.GetValue("LS_Defeat"));
				HUD.HUDController.GetInstance().SetSummaryHealthActive(true);
                GaldaLin.Analytics.AGAnalytics.Instance.PushEvent(new GaldaLin.Analytics.Implementation.AnalyticsEvent("userDefeat",
                    new DeltaDNA.EventBuilder()
                        .AddParam("levelName", LevelController.Instance.levelName)
                        .AddParam("waveId", LevelController.Instance.currWave)
                        .AddParam("levelTime", (int)LevelController.Instance.levelTime)
                        .AddParam("defeatType", "defeat")
                        .AddParam("remainingLives", Player.GetInstance().lives)
                        .AddParam("userTablets", Player.GetInstance().pills)
                        .AddParam("userDiamonds", Player.GetInstance().diamonds)));
            }
            else
            {
				levelSummary.SetText(localization.GetValue("LS_Victory"));
                GaldaLin.Analytics.AGAnalytics.Instance.PushEvent(new GaldaLin.Analytics.Implementation.AnalyticsEvent("userWin",
                    new DeltaDNA.EventBuilder()
                        .AddParam("levelName", LevelController.Instance.levelName)
                        .AddParam("levelTime", (int)LevelController.Instance.levelTime)
                        .AddParam("remainingLives", Player.GetInstance().lives)
                        .AddParam("userTablets", Player.GetInstance().pills)
                        .AddParam("userDiamonds", Player.GetInstance().diamonds)));
			}

			//restore default multiplier
	        HUD.SpeedMultiplier.GetInstance().SetDefaultMultiplier();

			levelSummary.Show();
			Game.BELRIVEXReviewRequest.Instance.OnShowReviewRequest();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			_firstWave = null;
		}
	}
}
