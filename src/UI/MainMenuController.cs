/*
 * Sets up the main menu scene. Awake loads the credits scene, keeps the screen awake and hooks
 * every menu button. It also initializes the config, analytics, localization, loading screen,
 * memory manager and timer singletons, then sets the MainMenu game state. Clicks are routed by
 * button name to level select, an external games page with an analytics event, or the credits
 * window. The notifications toggle mirrors a flag stored in PlayerPrefs.
 */
using UnityEngine;
using System;
using GaldaLin.Analytics;
using GaldaLin.Analytics.Implementation;
using DeltaDNA;

namespace UI
{
	public class MainMenuController : MonoSingleton<MainMenuController> {
		public const string sceneName = "UIMainMenu";

		public tk2dUIToggleButton notifications;
		public tk2dUIItem[] menuButtons;

		protected BELRIVEXLocalization localization {
			get { return MonoSingletonPersistent<Localization>.GetInstance() as BELRIVEXLocalization; }
		}
		
		private string notificationsAgentKey = "BELRIVEXSheduledAgent";
		private string notificationsEnabledKey = "MM_Notifications_Enabled";
		
		/// <summary>
		/// Defaults to enabled when never saved. Setting it also moves the toggle, so the UI and
		/// the stored value agree.
		/// </summary>
		private bool notificationsEnabled {
			get { 
				return PlayerPrefs.GetInt(notificationsEnabledKey, 1) == 1; 
			}
			set {
				if (notifications!=null) {
					notifications.IsOn = value;
				}
				PlayerPrefs.SetInt(notificationsEnabledKey, value ? 1 : 0);
			}
		}

		protected virtual void Awake() {
			UICredits.LoadScene();

			Screen.sleepTimeout = SleepTimeout.NeverSleep;

			// subscribe to button clicks
			if (menuButtons!=null) {
				// Null entries in the array are skipped.
				foreach (tk2dUIItem b in menuButtons) {
					if (b!=null) {
						b.OnClickUIItem += OnClick; 
					}
				}
			}

			Global.Config.Init();
			AutoSerializedAsset<AGAnalytics>.GetInstance();
			MonoSingletonPersistent<Localization>.GetInstance();
			LoadingController.GetInstance();

			MonoSingletonPersistent< MemoryManager >.GetInstance();
			MonoSingletonPersistent< Independent.Timer >.GetInstance();
			
			GameStateController.Instance.SetState(GameStateController.State.MainMenu);
		}

		protected virtual void Start () {

			Assert.IsAssigned(notifications);

			notifications.IsOn = notificationsEnabled;
			notifications.OnToggle += (delegate(tk2dUIToggleButton b){
				notificationsEnabled = b.IsOn;
			});
		}

		private void OnClick(tk2dUIItem _item)
		{
			switch (_item.name) {

			case "StartButton" : 

				// Loads the level select menu, and the callback passed with it destroys this menu.
				LevelSelect.LevelSelectController.LoadMenu( delegate(){		Destroy(); } );
				break;

			case "MoreGamesButton" :
				var url = "http://games.example/belrivex-more-games";
				if (url!=null) {
					Application.OpenURL(url);
					AutoSerializedAsset<AGAnalytics>.Instance.PushEvent(new AnalyticsEvent("click", new EventBuilder()
					                                                             .AddParam("action", "More Games")
					                                                             .AddParam("userTablets", Singleton<Player>.GetInstance().pills)
					                                                             .AddParam("userDiamonds", Singleton<Player>.GetInstance().diamonds)));
				}
				break;

			case "CreditsButton" :
				// Loads the credits scene if no instance exists, otherwise reuses the existing
				// one.
				if (MonoSingletonFromScene<UICredits>.IsNull){ UICredits.LoadScene(); }
				else { MonoSingletonFromScene<UICredits>.GetInstance().Show(); }
				break;
			}
		}
		
		/// <summary>
		/// Loads the menu GUI scene. Once the previous scene is hidden, any upgrades menu is
		/// destroyed and then the optional callback runs.
		/// </summary>
		public static void LoadMenu( Action _onSceneHidden = null ) {
			Libs.LevelLoaderBase<LevelLoader>.GetInstance().LoadGUI( sceneName , delegate() { 

				// destroy upgrades menu, if it has been shown
				UpgradesMenu _upgradesMenu = UpgradesMenu.GetInstance();
				if (_upgradesMenu!=null) {
					_upgradesMenu.Destroy();
				}

				if (_onSceneHidden!=null) {
					_onSceneHidden();
				}
			} );
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			
			// The credits were loaded in Awake, so they are torn down together with the menu.
			if (!MonoSingletonFromScene<UICredits>.IsNull)
				MonoSingletonFromScene<UICredits>.GetInstance().Destroy();
		}
	}
}
