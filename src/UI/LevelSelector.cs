/*
 * Shows one level on the map as locked, unlocked or the next level to play, based on Setup's index
 * and saved completion data. Setup picks the state, and SetState switches the pills, difficulty
 * icons and last-level marker. Update keeps the next level in the LastLevel state. Clicks play a
 * sound and open the about-level popup, and LoadLevel hands the level's name and index to the
 * controller.
 */
namespace UI {
	namespace LevelSelect {

		using SoundEffects;
		using UI.AboutLevel;

		public class LevelSelector : MonoBehaviourAG {

			#region Inspector
			public tk2dSprite easyDifficulty = null;
			public tk2dSprite mediumDifficulty = null;
			public tk2dSprite hardDifficulty = null;

			public UnityEngine.GameObject lastLevelGO = null;
			public UnityEngine.GameObject wayGO = null;

			public PillsController pills = null;

            public bool levelWithBoss;
			#endregion

			public enum LevelSelectorState {
				Locked,
				Unlocked,
				LastLevel,
			}
			
			#region Variables
			protected LevelSelectorState state = LevelSelectorState.Locked;
			/// <summary>
			/// Difficulty icon shown when unlocked; Setup reads it from GameData for completed
			/// levels, otherwise it stays Easy.
			/// </summary>
			protected UIDifficultySettings.Difficulty lastDifficulty = UIDifficultySettings.Difficulty.Easy;

			protected bool isLastLevel = false;
			/// <summary>
			/// Makes sure the first Update moves a last level into LastLevel exactly once.
			/// </summary>
			private bool _lastLevelStateSet = false;
			#endregion

			#region Properties
			public int id { get; private set; }

			protected LevelSelectController selectController {
				get { return LevelSelectController.GetInstance(); }
			}
			protected tk2dUIItem uiItem { get; set; }
			protected bool locked { get; set; }

			/// <summary>
			/// True when there is no controller or the controller has disabled level selection.
			/// </summary>
			public bool disabled {
				get { return selectController == null || (selectController != null && selectController.levelSelectDisabled);  }
			}

			public SoundManager sound {
				get { return SoundEffects.SoundManager.GetInstance(); }
			}
			#endregion

			#region Main methods
			public void Awake() {
				Assert.IsAssigned(easyDifficulty);
				Assert.IsAssigned(mediumDifficulty);
				Assert.IsAssigned(hardDifficulty);
				
				uiItem = GetComponent<tk2dUIItem>();
				Assert.IsAssigned(uiItem);

				if (pills != null) {
					pills.HidePills();
				}

				// Score starts at zero until Setup loads the saved pill count.
				SetScore(0);
			}

			/// <summary>
			/// SetLocked(false) puts the state back to Unlocked, so this reapplies LastLevel on the
			/// next frame whenever the selector is both unlocked and last.
			/// </summary>
			void Update() {
				if (!_lastLevelStateSet && isLastLevel) {
					SetState(LevelSelectorState.LastLevel);
					_lastLevelStateSet = true;
				}

				if (state == LevelSelectorState.Unlocked && isLastLevel) {
					SetState(LevelSelectorState.LastLevel);
				}
			}
			
			/// <summary>
			/// Meant to be called once by the controller; each call subscribes OnClick again. With
			/// no counted levels, only index 0 is playable, and it is marked last.
			/// </summary>
			public void Setup(int id) {
				this.id = id;
				uiItem.OnClickUIItem += OnClick;

				if (selectController.numUnlockedLevels < 1) {
					if (id == 0) {
						SetLastLevel(true);
					}

					SetLocked(id !=0);
					SetWayActive(false);
				} else {
					GameData _data = GameData.GetInstance();
					bool _levelCompleted = _data.LevelCompleted(this.name);
					if (_levelCompleted) {
						lastDifficulty = _data.GetLevelCompletedDifficulty(this.name);
					}
					// Counted levels are unlocked and show their Easy pill count; the path to the
					// next level shows only for ids below the count, so a count of 3 shows it for
					// ids 0 to 2.
					if (_levelCompleted || ConfigDebug.Asset.allLevelsUnlocked) {
						SetScore(_data.GetLevelPillsCount(this.name, UIDifficultySettings.Difficulty.Easy));
						SetLocked(false);
						SetWayActive(
							id < selectController.numUnlockedLevels
						);
					} else {
						// The first uncounted index is the next level: with 3 counted levels, id 3
						// is unlocked, marked last and focused by the camera after half a second,
						// while higher ids stay locked.
						if (id == selectController.numUnlockedLevels) {
							Timer.DelayAsyncIndependent(0.5f, ()=> {
								selectController.contentCamera.FocusOnPosition(this.position);
							});
							// SetLastLevel runs before SetLocked, so the Unlocked state already
							// hides the pills.
							SetLastLevel(true);
							SetLocked(false);
						} else {
							SetLocked(true);
						}

						SetWayActive(false);
					}
				}
			}
			
			/// <summary>
			/// Locked and LastLevel hide every difficulty icon; Unlocked shows the icon for
			/// lastDifficulty and hides the pills on the last level.
			/// </summary>
			void SetState(LevelSelectorState _state) {
				state = _state;
				switch (state) {
				case LevelSelectorState.Locked:
					pills.SetActive(false);
					lastLevelGO.SetActive(false);
					SetDifficulty(UIDifficultySettings.Difficulty.Easy, true);
					
					break;
				case LevelSelectorState.Unlocked:
					pills.SetActive(!isLastLevel);
					lastLevelGO.SetActive(false);
					SetDifficulty(lastDifficulty, false);
					
					break;
				case LevelSelectorState.LastLevel:
					lastLevelGO.SetActive(true);
					SetDifficulty(UIDifficultySettings.Difficulty.Easy, true);
					break;
				}
			}
			
			void OnClick(tk2dUIItem _item) {
				// Clicks are ignored while the level is locked, when there is no controller, or
				// while a menu has disabled selection.
				if (locked || selectController == null || (selectController != null && selectController.levelSelectDisabled)) {
					return;
				}
				
				sound.Play("SND_Level_Selected", SoundEffects.Sound.Tag.UI);

				if (!UIAboutLevel.IsNull) {
					UIAboutLevel.GetInstance().Show(this);
				}
			}

			/// <summary>
			/// Sends this object's name and index to the controller, which may refuse to load the
			/// level.
			/// </summary>
			public void LoadLevel() {
				selectController.OnLoadLevel(this.name, this.id);
			}
			
			#endregion
			
			public void SetLocked(bool _locked) {
				locked = _locked;

				SetState(locked ? LevelSelectorState.Locked : LevelSelectorState.Unlocked);
			}

			public void SetWayActive(bool _active) {
				if (wayGO == null) return;

				wayGO.SetActive(_active);
			}
			
			/// <summary>
			/// Hides all three icons first and then shows at most one; with deactivateComplete
			/// true, none stays visible.
			/// </summary>
			void SetDifficulty(UIDifficultySettings.Difficulty difficulty, bool deactivateComplete) {
				easyDifficulty.SetActive(false);
				mediumDifficulty.SetActive(false);
				hardDifficulty.SetActive(false);
				
				if (!deactivateComplete) {
					switch (difficulty) {
					case UIDifficultySettings.Difficulty.Easy:
						easyDifficulty.SetActive(true);
						break;
					case UIDifficultySettings.Difficulty.Medium:
						mediumDifficulty.SetActive(true);
						break;
					case UIDifficultySettings.Difficulty.Hard:
						hardDifficulty.SetActive(true);
						break;
					}
				}
			}
			
			public void SetLastLevel(bool _last) {
				isLastLevel = _last;
				pills.SetActive(!isLastLevel);
			}
			
			/// <summary>
			/// Does nothing if no pills controller is assigned.
			/// </summary>
			public void SetScore(int _numPills) {
				if (pills == null) return;
				
				pills.SetScore(_numPills);
			}
			
			protected override void OnDestroy() {
				uiItem = null;
				
				base.OnDestroy();
			}
		}
	}
}
