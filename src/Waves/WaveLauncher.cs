/*
 * Drives the wave schedule of one path against the level clock. Start loads the waves configured
 * for pathID and runs RunWave once, which makes the first wave nextWave and queues its units.
 * Update then runs RunWave again whenever the rounded level time reaches nextWave.time, spawns
 * queued units when their time comes, and shows or hides the wave indicators as the launch nears.
 * The shared WaveController is told about registration, launches, indicator visibility and
 * next-wave clicks, so launchers on other paths can react.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Levels;
using NewUnits;

namespace Waves
{
	public class WaveLauncher : MonoBehaviourAG
	{
		public const float showIndicatorTime = 0.25f;
		public const float hideIndicatorTime = 1.0f;

		public WaveIndicator[] waveIndicators = null;

		public int pathID = 0;

		public PathVisibility pathVisibility = PathVisibility.Hidden;

		/// <summary>
		/// Replaced by WaveConfig's priceForNextWave on every accepted indicator click, so the
		/// inspector value only holds until the first click.
		/// </summary>
		public float priceForNextWave = 25f;

		private WaveConfig _waveConfig = null;
		private LevelController _levelController = null;
		private UnitsController _unitsController = null;

		private int _currWaveID = 0;
		/// <summary>
		/// Level time rounded to tenths at the last processed step. Wave and spawn checks run only
		/// when this value changes, so at most once per 0.1 s of level time.
		/// </summary>
		private float _oldRoundedLevelTime = 0;

		private float _lastWaveTime = 0;

		/// <summary>
		/// Starts at -1 because the values pushed are never negative, so the first push always
		/// reaches the indicators.
		/// </summary>
		private float _lastSetIndicatorTimer = -1;

		/// <summary>
		/// Units of queued waves that wait for their spawn time. RunWave appends them, and
		/// UpdateWaveLaunch removes each one it spawns.
		/// </summary>
		private List<UnitData> _unitQueue = new List<UnitData>();
		private List<Unit> _unitsToSpawn = new List<Unit>();

		/// <summary>
		/// Keeps OnWaveLaunchStarted to once per wave. It is reset after RunWave advances.
		/// </summary>
		private bool _waveLaunchStarted = false;
		/// <summary>
		/// True while the indicators are shown. HideIndicator clears it, and clicks are ignored
		/// while it is false.
		/// </summary>
		private bool _waveLauncherShown = false;

		#region Properties

		public List<WaveData> waves { get; set; }

		public int numWaves {
			get {
				return waves == null ? 0 : waves.Count;
			}
		}

		public WaveData currWave { get; set; }
		public WaveData nextWave  { get; set; }

		public int currWaveID {
			get { return _currWaveID; }
		}

		public float lastWaveTime {
			get { return _lastWaveTime; }
		}

		protected UI.Help.HelpController helpController {
			get { return UI.Help.HelpController.GetInstance(); }
		}

		protected WaveController waveController {
			get { return WaveController.GetInstance(); }
		}

		protected LevelStateController stateController {
			get { return LevelStateController.GetInstance(); }
		}

		#endregion

		#region MonoBehaviour

		private void Awake() {
			_levelController = LevelController.GetInstance();
			_unitsController = UnitsController.GetInstance();

			if (pathVisibility == PathVisibility.Hidden) {
				var pathDirection = gameObject.AddComponent<WayPointPathNavigation.PathDirection>();
				pathDirection.UsePath(pathID);
			}
		}

		private void Start() {
			SetWaves();
			SetWaveIndicator();
		}

		private void Update() {
			UpdateWaveLaunch();
		}

		#endregion

		#region Wave Indicator

		/// <summary>
		/// Subscribes each indicator's click event and points its arrow at the nearest path start
		/// node, then registers with the controller. Each call subscribes again.
		/// </summary>
		public void SetWaveIndicator() {
			if (waveIndicators == null) {
				return;
			}

			// Skips any indicator with no nearby path start; the others are still bound and the
			// launcher is still registered.
			for (int i = 0; i < waveIndicators.Length; i++) {
				WaveIndicator indicator = waveIndicators[i];
				if (indicator != null) {
					var pathStart = WayPointPathNavigation.Path.GetInstance().GetNodeByTypeCloseToPoint(WayPointPathNavigation.PathNode.NodeType.Start, indicator.position); 
					if (pathStart == null) {
						Debug.LogWarning("Unable find close path start to WaveIndicator!");
						continue;
					}

					indicator.OnNextWaveCalled += OnNextWaveClicked;

					indicator.SetArrowDirection(pathStart.position);
				}
			}

			waveController.RegisterLauncher(this);
		}

		/// <summary>
		/// Remaining time divided by the gap from the parent wave, or from level time 0. Example:
		/// parent at 30, next at 50, level time 45 gives 5 / 20 = 0.25.
		/// </summary>
		public float normalizedRemainingTimeToNextWave
		{
			get
			{
				if (nextWave == null)
				{
					return 1.0f;
				}

				float timeDuration = 0f;
				if (nextWave.parentWave == null) {
					timeDuration = nextWave.time;
				} else {
					timeDuration = nextWave.time - nextWave.parentWave.time;
				}

				if (timeDuration == 0) {
					return 1.0f;
				}

				return Mathf.Clamp01(remainingTimeToNextWave / timeDuration);
			}
		}

		/// <summary>
		/// Returns 1 when there is no next wave. Otherwise the result goes negative once the level
		/// time passes nextWave.time.
		/// </summary>
		public float remainingTimeToNextWave
		{
			get
			{
				if (nextWave == null)
				{
					return 1.0f;
				}
				
				return nextWave.time - _levelController.levelTime;
			}
		}

		/// <summary>
		/// After Start's RunWave, currWave is null and nextWave is waves[0], so this holds until
		/// the second RunWave when that wave's id is 0.
		/// </summary>
		protected bool isStartingWave
		{
			get { return currWave == null && nextWave != null && nextWave.id == 0; }
		}

		/// <summary>
		/// Uses exact float equality to skip a push that would not change anything.
		/// </summary>
		private void SetWaveIndicatorRemainingTime(float _time) {
			if (_lastSetIndicatorTimer == _time) {
				return;
			}

			for (int i = 0; i < waveIndicators.Length; i++) {
				WaveIndicator indicator = waveIndicators[i];
				if (indicator != null) {
					indicator.SetRemainingWaveTime(this, _time);
				}
			}

			_lastSetIndicatorTimer = _time;
		}

		#endregion

		#region Launch Helpers

	#region Wave Launch

		private void UpdateWaveLaunch() {
			// Rounds to tenths, e.g. 12.34 becomes 123.4, then 123, then 12.3.
			float roundedLevelTime = Mathf.Round(_levelController.levelTime * 10) / 10;

			if (waves == null) {
				return;
			}

			// Indicators
			if (isStartingWave) {
				SetWaveIndicatorRemainingTime(0.0f);
			} else {
				SetWaveIndicatorRemainingTime(remainingTimeToWaveLaunch);
			}

			if (roundedLevelTime != _oldRoundedLevelTime) {
				if (nextWave != null) {
					if (nextWave != null) {
						// Fires when less than 1% of the gap remains, e.g. under 0.2 s for a 20 s
						// gap.
						if (!_waveLaunchStarted && normalizedRemainingTimeToNextWave < 0.01f) {
							OnWaveLaunchStarted(nextWave);

							_waveLaunchStarted = true;
						}

						OnPendingWaveLaunch(nextWave, normalizedRemainingTimeToNextWave);
					}

					// RunWave itself returns without change once _currWaveID reaches waves.Count.
					if (roundedLevelTime >= nextWave.time &&
						_currWaveID <= waves.Count &&
						waveController.currWave < _levelController.numWaves) {
						RunWave();

						_waveLaunchStarted = false;
					}
				}

				if (_unitQueue != null && _unitQueue.Count > 0) {
					// Iterates backwards so RemoveAt does not shift entries that are still
					// unchecked. Units for other paths stay queued.
					for (int i = _unitQueue.Count - 1; i >= 0; i--) {
						UnitData unitData = _unitQueue[i];
						
						if (unitData != null) {
							if (roundedLevelTime >= unitData.time && unitData.pathIndex == pathID) {
								_unitsController.SpawnEnemyUnit(unitData);
								_unitQueue.RemoveAt(i);
							}
						}
					}
				}

				_oldRoundedLevelTime = roundedLevelTime;
			}

			// Indicator
			if (!_waveLauncherShown && shouldShowWaveInidicator) {
				ShowIndicator();

				_waveLauncherShown = true;
			} else if ((waveController.currWave >= _levelController.numWaves ||
			            (remainingTimeToWaveLaunch < 0.05f && !isStartingWave))) {
				HideIndicator();
			}
		}

	#endregion

		protected float remainingTimeToWaveLaunch
		{
			// Stretches the last 55% of the gap to 0..1. Example: normalized 0.44 gives 0.8, and
			// anything from 0.55 up gives 1.
			get { return Mathf.Clamp01(normalizedRemainingTimeToNextWave / (float)0.55); }
		}

		/// <summary>
		/// The 0.5 to 1 window matches normalized times between 0.275 and 0.55. It also needs the
		/// controller's current wave to equal nextWave.id.
		/// </summary>
		protected bool shouldShowWaveInidicator {
			get {
				return (remainingTimeToWaveLaunch < 1.0f &&
				        remainingTimeToWaveLaunch > 0.5f &&
				        	waveController.currWave == nextWave.id) || isStartingWave;
			}
		}

		#endregion

		#region Wave Delegates

		protected virtual void OnFirstWaveLaunched() {
			stateController.levelStarted = true;

			if (!WayPointPathNavigation.PathDirectionsController.IsNull) {
				WayPointPathNavigation.PathDirectionsController.GetInstance().HideDirections();
			}

			waveController.OnFirstWaveLaunched();
		}

		protected virtual void OnWaveLaunchStarted(WaveData _wave)
		{
			waveController.AddLaunchedWave(_wave);

			// The help controller receives a 1-based wave number.
			helpController.OnWaveLaunchStarted((int)_wave.id + 1);
		}

		protected virtual void OnPendingWaveLaunch(WaveData _wave, float _remainingTime) {
		}

		protected virtual void OnWaveStartedLaunch(WaveData _wave) {
		}

		
		protected bool isFirstWave
		{
			get { return (currWaveID == 1); }
		}

		/// <summary>
		/// Charges the unelapsed share of the price, e.g. price 25 with 0.4 remaining shows 10.
		/// Near launch, or when remainingTimeToNextWave is exactly 1, any wave but the first hides
		/// the indicators and returns before other launchers are told.
		/// </summary>
		protected virtual void OnNextWaveClicked(WaveIndicator indicator)
		{
			if (indicator == null || _currWaveID < 0 || nextWave == null || 
				waveController.nextWaveClicked || !_waveLauncherShown)
			{
				return;
			}

			priceForNextWave = _waveConfig.priceForNextWave;

			if (currWaveID > 1 && remainingTimeToWaveLaunch < 1) {
				float priceForThisWave = remainingTimeToWaveLaunch * priceForNextWave;
				if (priceForThisWave > 0) {
					indicator.ShowAdditionIcon(priceForThisWave);
				}
			}

			waveController.OnNextWaveClicked(this);

			if (remainingTimeToWaveLaunch < 0.09f || remainingTimeToNextWave == 1) {
				if (!isFirstWave) { // Just to wait the first time
					HideIndicator();
					return;
				}
			}

			if (isFirstWave) {
				OnFirstWaveLaunched();
			}

			waveController.OnAnotherWaveLauncherCalledNextWave(this);

			HideIndicator();
		}

		public void OnAnotherWaveLauncherCalledNextWave() {
			HideIndicator();
		}

		/// <summary>
		/// Uses the last wave's time once the controller reports the last wave, and 0 when there is
		/// no next wave.
		/// </summary>
		public float closestWaveForLaunchTime
		{
			get
			{
				if (waveController.isLastWave){
					return waveController.lastWave.time;
				}

				if (nextWave == null) {
					return 0;
				}

				return nextWave.time;
			}
		}

		public void ForceLaunchWaveOnClick() {
			if (nextWave == null) {
				return;
			}

			if (nextWave.status == WaveData.Status.IndicatorHidden) {
				return;
			}
			// Example: next wave at 60 sets the level time to 59, so the regular update launches
			// it one second later.
			_levelController.levelTime = closestWaveForLaunchTime - 1.0f;

			AutoSerializedAsset<GaldaLin.Analytics.AGAnalytics>.Instance.PushEvent(new GaldaLin.Analytics.Implementation.AnalyticsEvent("newWaveLaunched",
			                                                                                                                              new DeltaDNA.EventBuilder()
			                                                                                                                              .AddParam("levelName", LevelController.Instance.levelName)
			                                                                                                                              .AddParam("waveId", currWaveID)
			                                                                                                                              .AddParam("userTablets", Player.GetInstance().pills)
			                                                                                                                              .AddParam("userDiamonds", Player.GetInstance().diamonds)));

			helpController.OnClickedWaveIndicator(currWaveID);
		}

		#endregion


		#region Wave Helpers

		/// <summary>
		/// Records the latest wave time, then calls RunWave to make the first wave pending.
		/// </summary>
		private void SetWaves() {
			_waveConfig = WaveConfig.GetInstance();
			waves = _waveConfig.GetWavesForPath(pathID);

			Debug.Log("Path: " + pathID + "\nnumWaves: " + waves.Count);

			for (int i = 0; i < waves.Count; i++) {
				WaveData waveData = waves[i];

				if (waveData == null) {
					continue;
				}

				if (waveData.time > lastWaveTime) {
					_lastWaveTime = waveData.time;
				}
			}

			RunWave();
		}

		/// <summary>
		/// Example: with _currWaveID 2 and five waves, currWave becomes waves[1] and nextWave
		/// becomes waves[2], whose units are queued, and _currWaveID becomes 3. Units are queued
		/// when their wave becomes next, and each spawns at its own time.
		/// </summary>
		private void RunWave() {
			if (waves == null || waves.Count < 1 || _currWaveID >= waves.Count) {
				return;
			}
			
			int currWaveIndex = _currWaveID - 1;
			int nextWaveIndex = _currWaveID;

			if (currWaveIndex >= 0 && currWaveIndex < waves.Count) {
				currWave = waves[currWaveIndex];
			} else {
				currWave = null;
			}

			if (nextWaveIndex >= 0 && nextWaveIndex < waves.Count) {
				nextWave = waves[nextWaveIndex];
			} else {
				nextWave = currWave;
			}

			if (currWave != null) {
				OnWaveStartedLaunch(currWave);
			}

			if (nextWave != null) {
				waveController.SetNextWaveForLaunch(nextWave);

				_unitQueue.AddRange(nextWave.units);
			}

			_currWaveID++;

			HideIndicator();
		}

		#endregion

		#region Wave Indicator Helpers

		/// <summary>
		/// Returns without showing anything when the next wave is marked hidden or has no units on
		/// this path. Otherwise it marks main waves as critical.
		/// </summary>
		private void ShowIndicator() {
			if (waveIndicators == null || nextWave == null || 
			    	(nextWave != null && nextWave.status == WaveData.Status.IndicatorHidden)) {
				return;
			}

			var pathUnits = nextWave.units.FindAll(unit => {
				return unit.pathIndex == pathID;
			});

			if (pathUnits == null || pathUnits.Count < 1) {
				return;
			}

			for (int i = 0; i < waveIndicators.Length; i++) {
				WaveIndicator indicator = waveIndicators[i];

				if (indicator != null) {
					indicator.SetTopSpriteCritical(nextWave.mainWave);
					indicator.Show(this);
				}
			}

			waveController.OnShowWaveIndicator(this);
		}

		/// <summary>
		/// Clearing _waveLauncherShown lets the indicators be shown again for the next wave.
		/// </summary>
		private void HideIndicator() {
			if (nextWave == null) {
				return;
			}
			
			for (int i = 0; i < waveIndicators.Length; i++) {
				WaveIndicator indicator = waveIndicators[i];

				if (indicator != null) {
					indicator.Hide(this);
				}
			}

			waveController.OnHideWaveIndicator(this);

			_waveLauncherShown = false;
		}

		#endregion
	}
}
