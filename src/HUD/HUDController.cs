/*
 * Drives the HUD scene. A static loader starts loading it along with the enemy tips, and also the
 * encyclopedia on devices with more than 512 MB of RAM. OnLoaded then wires the loaded HUD into
 * the running level: it registers the UI camera, schedules the play button, resets level state,
 * makes sure the pause scene exists, hands its controls camera to the level camera, raises the
 * one-shot OnLoadedEvent and applies upgrades. Start subscribes every assigned button to one click
 * handler that dispatches on the button's GameObject name.
 */
using UnityEngine;
using Libs;
using UI;

namespace HUD
{
    public class HUDController : MonoSingletonFromScene<HUDController>
    {
        public const string sceneName = "HUD";
        /// <summary>
        /// One-shot hook: OnLoaded invokes it and then strips every handler, and OnDestroy clears
        /// it, so subscribers must register again for each load.
        /// </summary>
        public static System.Action OnLoadedEvent = null;

        private UI.LoadingController _loadingController
        {
            get
            {
                return UI.LoadingController.GetInstance();
            }
        }

        public tk2dUICamera camera;
        public Camera controlsCamera;
        public Camera HUDCamera;
        public tk2dUIItem[] buttons;
        public SummaryHealth summaryHealth;
        public tk2dUIItem encyclopediaButton;
        public bool loaded = false;
		private static bool loadingStarted = false;

        public static void LoadScene()
		{
			LoadScene(sceneName, true);
			UI.EnemyTips.LoadScene();
			
			if (GameStateController.hasMoreThan512MBRAM)
            {
                UI.UIEncyclopedia.LoadScene();
            }
			
			loadingStarted = true;
		}

        public override void OnLoaded(string _loadedSceneID)
        {
			base.OnLoaded(_loadedSceneID);
			
			tk2dUIManager.RegisterCamera(camera);
			
			if (_loadingController != null)
			{
				Timer.DelayAsyncIndependent(1.0f, _loadingController.ShowPlayButton);
			}
			
            Levels.LevelStateController.GetInstance().ResetVariables();
			
			if( GamePaused.IsNull) 
			{
	  			GamePaused.LoadScene();
			}
			
			LevelCamera.GetInstance().controlsCamera = controlsCamera;
			
			loaded = true;

            if (OnLoadedEvent != null)
            {
                OnLoadedEvent();
                // Handlers run before removal, so a handler that subscribes again during the call
                // is removed as well.
                RemoveRegisteredActions();
            }

            Upgrades.UpgradesController.GetInstance().UseUpgrades();
        }
		
        void Start()
        {
			if (buttons != null) Generic.ForEach(buttons, (_b) => 
			{
                if (_b == null)
                {
                    return;
                }

                // Low-memory devices never load the encyclopedia scene, so its button is hidden;
                // it still gets the click handler, which checks RAM again.
                if (!GameStateController.hasMoreThan512MBRAM && _b.name == "Encyclopedia")
                {
                    _b.SetActive(false);
                }

				_b.OnClickUIItem += OnClick;
			});
        }
		
        void OnClick(tk2dUIItem _button)
		{
			switch (_button.name)
			{
                case "Encyclopedia":
                    if (GameStateController.hasMoreThan512MBRAM)
                    {
                        if (UI.UIEncyclopedia.IsNull)
                        {
                            UI.UIEncyclopedia.LoadScene();
                        } else
                        {
                            UI.UIEncyclopedia.GetInstance().Show();
                        }
                    }
                    break;

				case "Menu":
                    // Menu clicks are ignored while any window is open, and the pause window is
                    // shown only when it is not already in the Shown state.
                    if (UIWindowController.GetInstance().anyWindowShown)
                    {
                        return;
                    }

					GamePaused gamePaused = GamePaused.GetInstance();
					if ((gamePaused != null) && 
					    ( gamePaused.status != UIAnimatedWindowStatus.Shown))
					{
						gamePaused.Show();
					}
					break;
			}
        }

        public void SetSummaryHealthActive(bool _active)
		{
            if (summaryHealth == null)
			{
				return;		
			}
			
            summaryHealth.SetActive(_active);
        }

		public override void Destroy()
		{
			loaded = false;

			base.Destroy();
		}

        protected override void OnDestroy()
        {
            base.OnDestroy();
            OnLoadedEvent = null;
        }

        public static void RemoveRegisteredActions()
        {
            if (OnLoadedEvent != null)
            {
                // Each delegate is subtracted in turn; once the last one is gone the field becomes
                // null.
                System.Delegate[] delegates = OnLoadedEvent.GetInvocationList();
                if (delegates != null)
                {
                    foreach (System.Delegate d in delegates)
                    {
                        OnLoadedEvent -= (System.Action)d;
                    }
                }
            }
        }
    }
}
