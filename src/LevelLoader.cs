/*
 * Moves between scenes behind a loading screen. LoadScene shows the loading controller and runs a
 * callback one second after it reports shown. LoadLevelWithHUD and LoadGUI then destroy UI
 * singletons, unload unused assets, force a garbage collection and start the base class's
 * asynchronous load. OnSceneLoaded is reassigned on each path and invoked from OnLoaded, so
 * whichever path assigned it last decides what happens when loading finishes. The level path
 * reports fixed progress steps to the loading screen; the GUI path hides the screen after a delay.
 */
using UnityEngine;

using System;
using Global;
using SoundEffects;

using UI;
using UI.Help;
using UI.Heroes;
using UI.AboutLevel;
using LevelSelect = UI.LevelSelect;
using HUD;
using Upgrades;

using Buildings;

public class LevelLoader : Libs.LevelLoaderBase<LevelLoader>
{
	/// <summary>
	/// Overwritten by each load path, so only the most recent handler runs when the base loader
	/// calls OnLoaded.
	/// </summary>
	public System.Action OnSceneLoaded = null;
	/// <summary>
	/// Invoked as the very last step of the level path, after HUD loading and
	/// GameStateController.OnGameLoaded.
	/// </summary>
	public System.Action OnLevelLoaded = null;

	protected SoundManager sound { get { return SoundManager.GetInstance(); } }
	protected LoadingController loadingController { get { return LoadingController.GetInstance(); } }

	protected override void Awake()
	{
		base.Awake();
	}

	// Use this for initialization
	void Start ()
	{
	}

	/// <summary>
	/// OnShown is replaced on every call, so only the latest callback runs, one second of
	/// timescale-independent time after the screen is shown.
	/// </summary>
	public void LoadScene(System.Action _onLoad)
	{
		// Called only so that the config singleton gets created before loading starts.
		ConfigBase.GetInstance(); // to load it
		loadingController.Show();

		loadingController.OnShown = () =>
		{
			if (_onLoad != null) Timer.DelayAsyncIndependent(1f, () => { _onLoad(); });
		};
	}

	protected override void OnLoaded()
	{
		base.OnLoaded();
		if (OnSceneLoaded != null) OnSceneLoaded();
	}

    /// <summary>
    /// Registered HUD actions are cleared before the loading screen appears. Progress then steps 0,
    /// 0.05, 0.1 … 1 as menu and UI singletons are torn down, the upgrades are reset, and the scene
    /// is loaded.
    /// </summary>
    public void LoadLevelWithHUD(string _levelID, System.Action _onSceneHidden = null)
	{
		HUDController.RemoveRegisteredActions();

		LoadScene(() =>
		{
			if (loadingController != null) 
			{
				loadingController.HideTips();
				loadingController.ShowRandomTip();
			}
			
			SetLoadingPercents(0);

			sound.StopMenuMusic();

			if (loadingController != null)
				loadingController.SetLoadingActive(true);

			if (!LevelSelect.LevelSelectController.IsNull)
				LevelSelect.LevelSelectController.GetInstance().Destroy();

			SetLoadingPercents(0.05f);

			if (!UIEncyclopedia.IsNull)
				UIEncyclopedia.GetInstance().Destroy();

			if (!UIAboutLevel.IsNull)
				UIAboutLevel.GetInstance().Destroy();

			if (_onSceneHidden != null) _onSceneHidden();

		    SetLoadingPercents(0.1f);
			Debug.Log("_________________LEVEL_" + _levelID + "_LOAD_____________________");

			Config.ResetValues();

			GameController.Pause();

			if (!UIAnimatedResourcesController.IsNull)
				UIAnimatedResourcesController.GetInstance().Destroy();

			if (!UIShop.IsNull)
				UIShop.GetInstance().Destroy();

		    SetLoadingPercents(0.15f);

			if (!UpgradesMenu.IsNull)
				UpgradesMenu.GetInstance().Destroy();

			if (!HelpController.IsNull)
				HelpController.GetInstance().Destroy();

			// Upgrades are reset rather than destroyed, unlike the other controllers here.
			if (!UpgradesController.IsNull)
				UpgradesController.GetInstance().ResetUpgrades();
			
			if (!UIRating.IsNull)
				UIRating.GetInstance().Destroy();

			if (!HeroesController.IsNull)
				HeroesController.GetInstance().Destroy();

			if (!UIAlertBox.IsNull)
				UIAlertBox.GetInstance().Destroy();

			if (!GamePaused.IsNull)
				GamePaused.Instance.Destroy();

			if (!LevelSummary.IsNull)
				LevelSummary.Instance.Destroy();

		    SetLoadingPercents(0.2f);

			GameStateController.Instance.SetState(GameStateController.State.LoadingLevel);

			sound.SetCustomGameMusic(null);

		    // Timing: the callback starts one second after the screen is shown, then waits 0.5 s
		    // for cleanup, then 1 s more. LoadAsync therefore begins about 2.5 s after the loading
		    // screen appears.
		    Timer.DelayAsyncIndependent(0.5f, () =>
		    {
		        SetLoadingPercents(0.3f);
				Resources.UnloadUnusedAssets();
				GC.Collect();

		        SetLoadingPercents(0.4f);
		        Timer.DelayAsyncIndependent(1f, () =>
		        {
                    LoadAsync(_levelID);
                    SetLoadingPercents(0.5f);

		            UI.LevelSummary.LoadScene();
                    SetLoadingPercents(0.6f);
		            UI.GamePaused.LoadScene();
                    SetLoadingPercents(0.7f);
                    SetLoadingPercents(0.8f);

		            // Registering the level ID here makes LevelStateController.levelLoaded true
		            // only once the scene has finished loading.
		            OnSceneLoaded = () =>
		            {
                        SetLevelLoaded(_levelID);
                        SetLoadingPercents(0.9f);
                        HUD.HUDController.LoadScene();

                        GameStateController.Instance.OnGameLoaded();
                        SetLoadingPercents(1);

                        if (OnLevelLoaded != null)
                            OnLevelLoaded();
                    };
                
		        });
		    });
		  });
	}

	/// <summary>
	/// Clearing the loaded level first makes levelLoaded false at once, so LevelController's end
	/// checks and its reload and menu clicks stop acting before the screen even appears.
	/// </summary>
	public void LoadGUI(string _sceneID, System.Action _onSceneHidden = null, float hideDelay = 5f)
	{
		SetLevelLoaded(null);

		if (loadingController != null)
			loadingController.HideTips();

		LoadScene(() =>
		{
			LoadGUIAfterHide(_sceneID, _onSceneHidden, hideDelay);
		});
	}

	/// <summary>
	/// The gameplay singletons are destroyed here, and the game and non-persistent sounds are
	/// dropped, before any scene unloading.
	/// </summary>
	public void LoadGUIAfterHide(string _sceneID, System.Action _onSceneHidden, float hideDelay)
	{
		if (loadingController != null)
		{
			loadingController.HideTips();
			loadingController.HidePlayButton();
		}

		sound.DestroyGameMusic();
		sound.DestroyNotPersistentSounds();

		if (_onSceneHidden != null) _onSceneHidden();

		if (!PlaceControllersManager.IsNull)
			PlaceControllersManager.GetInstance().Destroy();

		if (!MainMenuController.IsNull)
			MainMenuController.GetInstance().Destroy();

		if (!UIAnimatedResourcesController.IsNull)
			UIAnimatedResourcesController.GetInstance().Destroy();

		if (!UIShop.IsNull)
			UIShop.GetInstance().Destroy();

		if (!UpgradesMenu.IsNull)
			UpgradesMenu.GetInstance().Destroy();

		if (!HUDController.IsNull)
			HUDController.GetInstance().Destroy();

		if (!HelpController.IsNull)
			HelpController.GetInstance().Destroy();

		if (!UIEncyclopedia.IsNull)
			UIEncyclopedia.GetInstance().Destroy();

		if (!UIAlertBox.IsNull)
			UIAlertBox.GetInstance().Destroy();

		if (!GamePaused.IsNull)
			GamePaused.Instance.Destroy();

		if (!LevelSummary.IsNull)
			LevelSummary.Instance.Destroy();

		if (!UIDiamondDiscount.IsNull)
			UIDiamondDiscount.Instance.Destroy();

	    Timer.DelayAsyncIndependent(0.5f, () =>
	    {
	        Resources.UnloadUnusedAssets();
	        GC.Collect();
	        Timer.DelayAsyncIndependent(1f, () =>
	        {
	            LoadAsync(_sceneID);
	            // After the scene loads, assets are unloaded and collected again. The loading
	            // screen stays up for hideDelay seconds (5 by default), then hides, starts menu
	            // music and resets the level flags.
	            OnSceneLoaded = () =>
	            {
	                Resources.UnloadUnusedAssets();
	                GC.Collect();
	                Timer.DelayAsyncIndependent(hideDelay, () =>
	                {            //начиналась прогрузка сокрытия до окончания прогрузки уровня
	                    if (loadingController != null)
	                        loadingController.Hide();

	                    sound.PlayMenuMusic();

	                    Levels.LevelStateController.GetInstance().ResetVariables();
	                });
	            };
	        });

	    });
	}

    /// <summary>
    /// Left empty so the base loader's start and progress hooks do nothing; progress comes only
    /// from SetLoadingPercents.
    /// </summary>
    public override void OnLoadStarted()
    {
    }

    protected override void OnLoading(float _progress)
    {
    }

    /// <summary>
    /// Does nothing when no loading controller exists.
    /// </summary>
    void SetLoadingPercents(float p)
    {
        if (loadingController != null)
            loadingController.SetLoadingPercents(p);
    }

    /// <summary>
    /// Passing null marks that no level is loaded.
    /// </summary>
    void SetLevelLoaded(string _levelID)
    {
        Levels.LevelStateController.GetInstance().SetLoadedLevel(_levelID);
    }
}
