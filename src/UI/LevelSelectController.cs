/*
 * Drives the level-select scene. On Awake it loads helper UI scenes, queues tutorial help steps,
 * sets up each LevelSelector by its index and wires the menu buttons and scrollbar. The level
 * count it works from is recomputed from saved completion data on every read of numUnlockedLevels.
 * The upgrades, heroes and shop tutorials and the shop button switch on at particular counts. Menu
 * buttons are dispatched by GameObject name, and the upgrades and shop menus lock the map camera
 * and level clicks while they are shown. Static LoadMenu helpers bring the scene back from
 * elsewhere and clear enemy tips once it is loaded.
 */
namespace UI {
	namespace LevelSelect {
		using SoundEffects;
		using Independent;
		using Help;
		using AboutLevel;
		using Bonuses;
		using Global;
		using Libs;
		using Heroes;
		using Upgrades;


		using Object = UnityEngine.Object;

		public class LevelSelectController : MonoSingleton<LevelSelectController> {

			#region Inspector
			/// <summary>
			/// Scene name passed to LevelLoader by the static LoadMenu helpers below.
			/// </summary>
			public const string sceneName = "UILevelSelect";

            public UnityEngine.Camera UICamera = null;
            /// <summary>
            /// Map camera; LockLevelSelect sets its freeze and zoom-lock flags while the upgrades
            /// or shop menu is open, and OnDestroy destroys it.
            /// </summary>
            public LevelSelectCamera contentCamera = null;
			/// <summary>
			/// Handlers are attached in Awake, and OnClickUIButton picks the action by each item's
			/// GameObject name.
			/// </summary>
			public tk2dUIItem[] menuButtons = null;
			/// <summary>
			/// Array order defines level ids: index i is passed to Setup(i), so reordering changes
			/// which level counts as the next one.
			/// </summary>
			public LevelSelector[] selectors = null;
			public tk2dUIScrollbar scrollbar = null;
			public UIShopButton shopButton = null;
			public UIHeroesRoomButton heroesRoomButton;
			#endregion

			#region Properties
			/// <summary>
			/// While true, OnClickUIButton ignores menu clicks and LevelSelector ignores level
			/// clicks; LockLevelSelect sets it.
			/// </summary>
			public bool levelSelectDisabled { get; set; }

			/// <summary>
			/// Static, so it outlives the scene change; written only after the protection check in
			/// OnLoadLevel passes.
			/// </summary>
			public static int currLevelIdToLoad { get; private set; }

			/// <summary>
			/// Counts the selectors whose level GameData records as completed, or every non-null
			/// selector when the debug all-unlocked flag is on. Returns 1 if no array is assigned.
			/// It is recomputed on each read; for example, five selectors with the first two
			/// completed give 2.
			/// </summary>
			public int numUnlockedLevels {
				get {
					int _count = 0;
					
					if (selectors == null) {
						return 1;
					}
					
					for (int i = 0; i < selectors.Length; i++) {
						LevelSelector _selector = selectors[i];
						if (_selector == null) continue;
						
						var _levelCompleted = GameData.GetInstance().LevelCompleted(_selector.name);
						if (_levelCompleted || ConfigDebug.Asset.allLevelsUnlocked) {
							_count++;
						}
					}
					return _count;
				}
			}
			
			/// <summary>
			/// Upgrades tutorial: the count is exactly 1, the player holds at least 2 pills and no
			/// upgrade has been bought yet.
			/// </summary>
			public bool showUpgradesHelp {
				get {
					return (numUnlockedLevels == 1) &&
						(player.pills >= 2 && !UpgradesMenu.boughtAnyUpgrade);
				}
			}

			/// <summary>
			/// The three show flags need counts of 1, 4 and 3, so at most one of them is true at a
			/// time.
			/// </summary>
			public bool showShopHelp {
				get {
					return (numUnlockedLevels == 4) &&
						(!BonusController.shouldActivateShopForMediumHard);
				}
			}

			public bool showHeroesHelp {
				get {
					return (numUnlockedLevels == 3) &&
						(!UIHeroesRoomButton.alreadyActive);
				}
			}

			protected HelpController helpController {
				get { return HelpController.GetInstance(); }
			}
			
			protected UpgradesMenu upgradesMenu {
				get { return UpgradesMenu.GetInstance(); }
			}
			protected Player player {
				get { return Player.GetInstance(); }
			}
			#endregion

			#region Main methods
			/// <summary>
			/// Looks up the scene instance on first use and caches it; returns null if the scene
			/// holds none.
			/// </summary>
			public static LevelSelectController GetInstance() {
				if (_instance == null) {
					_instance = FindObjectOfType(typeof(LevelSelectController)) as LevelSelectController;
				}
				
				return _instance;
			}
			
			/// <summary>
			/// Order matters: SetupHelp reads numUnlockedLevels before the debug block below writes
			/// level data, and each selector's Setup runs right after its own debug data is saved.
			/// </summary>
			void Awake() {
                GameController.CheckIfTimeScaleIsZero();
				ConfigBase.GetInstance();

				// From five counted levels on, the demo popup scene is loaded as well.
				if (numUnlockedLevels >= 5) {
					UIDemoPopup.LoadScene();
				}

				UIAboutLevel.LoadScene();
				if (UIDiamondDiscount.shouldLoad) UIDiamondDiscount.LoadScene();

				// The other menu scenes are loaded from here only when high-res textures are in
				// use; OnClickUIButton null-checks their instances.
				if (tk2dSwitchCollectionsByPlatform.usedHighResTextures) {
					UpgradesMenu.LoadScene();
					UIEncyclopedia.LoadScene();
					UIHeroesRoom.LoadScene();
					UIShop.LoadScene();
				}
				MouseController.GetInstance();

				SetupHelp();
				SetupScrollBar();

				if (selectors != null) {
					for (int i = 0; i < selectors.Length; i++) {
						LevelSelector _selector = selectors[i];
						if (_selector == null) continue;
							
						GameData _data = GameData.GetInstance();
						// Debug only: for the first numUnlockedLevels selectors, saves pill counts
						// for each difficulty up to unlockedDifficulty. j is cast to Difficulty,
						// so unlockedDifficulty 1 saves 3 pills for difficulty 0 and 1 pill for
						// difficulty 1; the three-entry table allows at most index 2.
						if (ConfigDebug.Asset.customLevelValues && 
						    i < ConfigDebug.Asset.numUnlockedLevels) {

							int[] _pills = { 3, 1, 1 };
							for (int j = 0; j < (int)ConfigDebug.Asset.unlockedDifficulty + 1; j++) {
								_data.SaveLevelData(_selector.name, _pills[j], (UIDifficultySettings.Difficulty)j, false);
							}
						}
                        
						_selector.Setup(i);
					}
				}

				// Debug: marks the shop as activated when at least four levels are forced
				// unlocked, matching the shop button threshold below.
				if (ConfigDebug.Asset.customLevelValues && ConfigDebug.Asset.numUnlockedLevels >= 4) {
					BonusController.shouldActivateShopForMediumHard = true;
				}

				if (menuButtons != null) {
					foreach (tk2dUIItem _item in menuButtons) {
						if (_item != null) {
							_item.OnClickUIItem += OnClickUIButton;
						}
					}
				}
				
				Assert.IsAssigned(shopButton);
				
				Assert.IsAssigned(heroesRoomButton);

				// The shop button is visible from four counted levels on; below that, only the
				// shop tutorial's first step switches it on.
				shopButton.SetActive(numUnlockedLevels >= 4);
				Localization.GetInstance();
				LoadingController.GetInstance();
				MemoryManager.GetInstance();
				Timer.GetInstance();
				GameStateController.Instance.SetState(GameStateController.State.LevelSelect);
			}

			void Start() {
			}
			
			void Update() {
				// Delete player prefs from level select
				if (UnityEngine.Debug.isDebugBuild && UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.R)) {
					UnityEngine.PlayerPrefs.DeleteAll();
				}
			}
			
			void OnClickUIButton(tk2dUIItem _item) {
				// Set while the upgrades menu or shop is open, so further menu buttons do nothing
				// until it closes.
				if (levelSelectDisabled) return;

				// Case labels must match the button GameObject names exactly; any other name does
				// nothing.
				switch (_item.name) {
				case "Menu":
					// The callback handed to the main menu loader destroys this controller.
					MainMenuController.LoadMenu(()=> { Destroy(); });
					break;
						
				case "Upgrades":
					if (upgradesMenu != null) {
						// Callbacks are assigned before Show so they apply to this opening and
						// lock the level select; assignment replaces any callbacks set earlier.
						upgradesMenu.OnShow = OnUpgradesMenuShow;
						upgradesMenu.OnHidden = OnUpgradesMenuHidden;
						upgradesMenu.Show();
					}
					break;
						
				case "Encyclopedia":
					// The encyclopedia and heroes room open without locking the level select.
					UIEncyclopedia _encyclopedia = UIEncyclopedia.GetInstance();
					if (_encyclopedia != null) {
						_encyclopedia.Show();
					}
					break;
						
				case "Shop":
					UIShop _shop = UIShop.GetInstance();
					if (_shop != null) {
						_shop.OnShow = OnShopShow;
						_shop.OnHidden = OnShopHidden;
						_shop.Show();
					}
					break;

                case "Heroes":
					UIHeroesRoom _heroesRoomMenu = UIHeroesRoom.GetInstance();
					if(_heroesRoomMenu != null) {
                        _heroesRoomMenu.Show();
                    }
                    break;
				}
			}

			/// <summary>
			/// Sets the camera's freeze and zoom-lock flags and the disabled flag together, so all
			/// three stay in step.
			/// </summary>
			void LockLevelSelect(bool _lock) {
				contentCamera.freezed = _lock;
				contentCamera.zoomLocked = _lock;
				levelSelectDisabled = _lock;
			}

			void OnUpgradesMenuShow() {

				// Lets the help controller react to the upgrades menu opening, then locks the map.
				helpController.OnClickUpgradesButton();

				LockLevelSelect(true);
			}
			
			void OnUpgradesMenuHidden() {
				LockLevelSelect(false);
			}

			void OnShopShow() {
				helpController.OnClickShopButton();

				LockLevelSelect(true);
			}

			void OnShopHidden() {
				LockLevelSelect(false);
			}

			/// <summary>
			/// Called from LevelSelector.LoadLevel with the selector's name and index. If the
			/// protection check refuses the id, nothing is stored or loaded.
			/// </summary>
			public void OnLoadLevel(string _levelName, int _levelId) {

				if (!Protections.WebProtection.CanLoadLevel(_levelId)) {
					return;
				}

				currLevelIdToLoad = _levelId;

				LevelLoader.GetInstance().LoadLevelWithHUD(_levelName);
			}

			/// <summary>
			/// Copies the scrollbar value into the camera scroll; registered in SetupScrollBar.
			/// </summary>
			void OnScrollScrollbar(tk2dUIScrollbar _scrollbar) {
				contentCamera.SetScroll(_scrollbar.Value);
			}
			#endregion

			#region Static
			/// <summary>
			/// Passed as the third argument to both loader calls: 6 with high-res textures, 11
			/// otherwise.
			/// </summary>
			private static float hiddenMenuTime {
				get {
					return tk2dSwitchCollectionsByPlatform.usedHighResTextures ? 6f : 11f;
				}
			}

			public static void LoadMenu() {
				LoadMenu(null);
			}
			
			public static void LoadMenu(System.Action _onSceneHidden) {
				// Once loading finishes, OnAfterMenuLoad destroys any enemy tips and then runs the
				// caller's callback, which may be null.
				LevelLoader.GetInstance().LoadGUI(sceneName, () => {
					OnAfterMenuLoad(_onSceneHidden);
				}, hiddenMenuTime);

			}
			
			/// <summary>
			/// Same as LoadMenu but goes through LoadGUIAfterHide; the callback defaults to null.
			/// </summary>
			public static void LoadMenuWithNoHide(System.Action _onSceneHidden = null) {
				LevelLoader.GetInstance().LoadGUIAfterHide(sceneName, ()=> {
					OnAfterMenuLoad(_onSceneHidden);
				}, hiddenMenuTime);
			}

			private static void OnAfterMenuLoad(System.Action _onSceneHidden) {
				EnemyTips _tips = EnemyTips.GetInstance();
				if (_tips != null) {
					_tips.Destroy();
				}
				
				if (_onSceneHidden != null) {
					_onSceneHidden();
				}
			}

			#endregion
			
			#region Scroll
			private void SetupScrollBar() {
				// With no scrollbar assigned, nothing is wired and the camera never gets scroll
				// values from a scrollbar.
				if (scrollbar == null) return;
				
				scrollbar.OnScroll += OnScrollScrollbar;
				scrollbar.SetActive(true);
			}
			
			/// <summary>
			/// Forwards a wheel delta to the scrollbar, so a scrollbar must be assigned.
			/// </summary>
			public void ScrollBy(float _scrollDelta) {
				scrollbar.TrackHoverScrollWheelChange(_scrollDelta);
			}
			#endregion

			/// <summary>
			/// Queues at most one tutorial sequence; each HelpStep carries the event that triggers
			/// it, and the order of AddStep calls is the order of the tutorial.
			/// </summary>
			private void SetupHelp() {

				HelpStep _step = null;
				
                // Steps are reset and anchored to the UI camera only when a sequence is about to
                // be added; otherwise the existing steps are left alone.
                if (showUpgradesHelp || showShopHelp || showHeroesHelp) {
					helpController.ResetSteps();
					helpController.SetAnchorCamera(UICamera);
				}

				if (showUpgradesHelp) {
					_step = new HelpStep(HelpType.GameAssistant, "HP_Mentor_LevelSelect_Welcome", HelpEvent.OnHelpStart, "HP_LevelSelect_Welcome");
					helpController.AddStep(_step);
					
					helpController.AddStep(new HelpStep(HelpType.Step, "HP_Click_Upgrades", HelpEvent.OnGameAssistantStepPassed, "HP_Click_Upgrades"));
					
					helpController.AddStep(new HelpStep(HelpType.GameAssistant, "HP_Mentor_Upgrades_Shown", HelpEvent.OnClickUpgradesButton, "HP_Mentor_Upgrades_Shown"));
					_step = new HelpStep(HelpType.GameAssistant, "HP_Mentor_Upgrades_BuySell", HelpEvent.OnGameAssistantStepPassed, "HP_Mentor_Upgrades_BuySell");
					
					_step.HideAssistantAfterPass(true);
					helpController.AddStep(_step);
					
					helpController.AddStep(new HelpStep(HelpType.Step, "HP_Click_Upgrades_Bomb_1", HelpEvent.OnGameAssistantStepPassed, "HP_Click_Upgrades_Bomb_1"));
					
					helpController.AddStep(new HelpStep(HelpType.Step, "HP_Click_Upgrades_BuySell", HelpEvent.OnClickBuyableUpgradeIcon, "HP_Click_Upgrades_BuySell"));
					helpController.AddStep(new HelpStep(HelpType.WaitForNextStep, null, HelpEvent.OnBoughtUpgradeInUpgradeMenu, "HP_Click_BuyUpgrade"));
					
				} else if (showShopHelp) {
					_step = new HelpStep(HelpType.GameAssistant, "HP_Mentor_Shop_Welcome", HelpEvent.OnHelpStart, "HP_Mentor_Shop_Welcome");
					// After the welcome step, the shop is marked activated and its button shown,
					// so showShopHelp is false on later visits.
					_step.SetActionAfterStep(() => {
						BonusController.shouldActivateShopForMediumHard = true;
						UIShopButton.GetInstance().SetActive(true);
					});
					helpController.AddStep(_step);
					
					_step = new HelpStep(HelpType.GameAssistant, "HP_Mentor_Shop_Gain_Diamonds", HelpEvent.OnGameAssistantStepPassed, "HP_Mentor_Shop_Gain_Diamonds");
					
					_step.HideAssistantAfterPass(true);
					// Adds 500 diamonds to the player once this step passes; the following steps
					// lead to buying a shop item.
					_step.SetActionAfterStep(() => {
						this.player.diamonds += 500;
					});
					helpController.AddStep(_step);
					
					helpController.AddStep(new HelpStep(HelpType.Step, "HP_Click_Shop", HelpEvent.OnGameAssistantStepPassed, "HP_Click_Shop"));
					
					helpController.AddStep(new HelpStep(HelpType.Step, "HP_Click_Shop_Oxygen", HelpEvent.OnClickShopButton, "HP_Click_Shop_Oxygen"));
					
					helpController.AddStep(new HelpStep(HelpType.Step, "HP_Buy_Shop_Button", HelpEvent.OnClickShopIcon, "HP_Buy_Shop_Button"));
					helpController.AddStep(new HelpStep(HelpType.WaitForNextStep, null, HelpEvent.OnBoughtShopItemInShop, "HP_Bought_Shop_Item"));
				}
                else if (showHeroesHelp) {
                    _step = new HelpStep(HelpType.GameAssistant, "HP_Mentor_Heroes_Welcome", HelpEvent.OnHelpStart, "HP_Mentor_Heroes_Welcome");
                    // Shows the heroes room button after the welcome step, if one is assigned.
                    _step.SetActionAfterStep(() => {
                        if(heroesRoomButton != null) {
                            heroesRoomButton.SetActive(true);
                        }
                    });
                    helpController.AddStep(_step);

                    helpController.AddStep(new HelpStep(HelpType.Step, "HP_Click_Heroes", HelpEvent.OnGameAssistantStepPassed, "HP_Click_Heroes"));

                    _step = new HelpStep(HelpType.GameAssistant, "HP_Mentor_Heroes_About", HelpEvent.OnHeroesMenuShown, "HP_Mentor_Heroes_About");
                    helpController.AddStep(_step);

                    helpController.AddStep(new HelpStep(HelpType.Step, "HP_Click_SplitPoints_Heroes", HelpEvent.OnGameAssistantStepPassed, "HP_Click_Heroes"));

                    helpController.AddStep(new HelpStep(HelpType.WaitForNextStep, null, HelpEvent.OnHeroesPointsSplit, "HP_Mentor_Heroes_About_Passy"));
                }
            }

			/// <summary>
			/// Destroys the map camera, the shop button and every non-null selector along with this
			/// controller.
			/// </summary>
			protected override void OnDestroy() {
				base.OnDestroy();
				
				contentCamera.Destroy();
				shopButton.Destroy();

				if (selectors != null) {
					foreach (LevelSelector _selector in selectors) {
						if (_selector != null) {
							_selector.Destroy();
						}
					}
				}
			}
		}
	}
}
