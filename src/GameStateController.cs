/*
 * Tracks which screen or phase the game is in and maps the device back button to the action that
 * fits that state. SetState records the previous state, stores the new one and passes the state
 * name to GAI LogScreen. Update polls Escape each frame, and OnBackButtonClicked switches on the
 * current state to hide the open panel, pause the level, return to a menu or quit. Most panel
 * cases first check that the scene singleton exists, so a back press with no panel loaded does
 * nothing.
 */
using UnityEngine;
using UI;
using UI.AboutLevel;
using UI.LevelSelect;
using UI.Heroes;

public class GameStateController : MonoSingletonPersistent<GameStateController>
{
	/// <summary>
	/// Member names are what SetState passes to LogScreen, so renaming a member changes the logged
	/// screen name.
	/// </summary>
	public enum State
	{
        RateGame,
		MainMenu,
		Credits,
		LevelSelect,
		AboutLevel,
		Upgrades,
		ResetUpgrades,
		Shop,
		InAppShop,
		Encyclopedia,
		LoadingLevel,
		Level,
		GameAssistantShown,
		LevelPaused,
        LevelSummary,
        DiamondsDiscount
	}

	protected override void Awake()
	{
		base.Awake();
	}
    
	protected virtual void Update()
	{
		// The device's back button comes as the Escape key.
		if (Input.GetKeyUp(KeyCode.Escape))
			OnBackButtonClicked();
	}

    /// <summary>
    /// Going to the background during play opens the pause panel, the same action a back press
    /// takes in the Level state.
    /// </summary>
    protected virtual void OnApplicationPause(bool paused)
    {
        if (paused && !MonoSingletonFromScene<UI.GamePaused>.IsNull)
        {
            if (state == State.Level)
            {                
                MonoSingletonFromScene<UI.GamePaused>.GetInstance().Show();
            }
        }
    }


	protected virtual void OnBackButtonClicked()
	{
        switch (state)
        {
            // Back on the main menu exits the application.
            case State.MainMenu:
                Application.Quit();
                break;
            case State.Credits:
                if (!MonoSingletonFromScene<UICredits>.IsNull)
                {
                    MonoSingletonFromScene<UICredits>.GetInstance().Hide();
                }
                break;
            case State.LevelSelect:
                MainMenuController.LoadMenu();
                break;
            case State.AboutLevel:
                if (!MonoSingletonFromScene<UIAboutLevel>.IsNull)
                {
                    MonoSingletonFromScene<UIAboutLevel>.GetInstance().Hide();
                }
                break;
            case State.Upgrades:
                if (!MonoSingletonFromScene<UI.UpgradesMenu>.IsNull)
                {
                    UpgradesMenu.GetInstance().Hide();
                }
                break;
            case State.ResetUpgrades:
                if (!MonoSingletonFromScene<UI.UIAlertBox>.IsNull)
                {
                    MonoSingletonFromScene<UI.UIAlertBox>.GetInstance().Hide();
                }
                break;
            case State.Shop:
                if (!MonoSingletonFromScene<UI.UIShop>.IsNull)
                {
                    MonoSingletonFromScene<UI.UIShop>.GetInstance().Hide();
                }
                break;
            case State.InAppShop:
                if (!MonoSingletonFromScene<UI.UIDiamondsShop>.IsNull)
                {
                    MonoSingletonFromScene<UI.UIDiamondsShop>.GetInstance().Hide();
                }
                break;
            case State.Encyclopedia:
                if (!MonoSingletonFromScene<UI.UIEncyclopedia>.IsNull)
                {
                    UIEncyclopedia.GetInstance().Hide();
                }
                break;
            case State.LoadingLevel:
                LevelSelectController.LoadMenuWithNoHide();
                break;
            case State.Level:
                if (!MonoSingletonFromScene<UI.GamePaused>.IsNull)
                {
                    MonoSingletonFromScene<UI.GamePaused>.GetInstance().Show();
                }
                break;
            case State.GameAssistantShown:
                if (!MonoSingletonFromScene<UI.GameAssistant>.IsNull)
                {
                    MonoSingletonFromScene<UI.GameAssistant>.GetInstance().Hide();
                }
                break;
            // Hiding with unpause here, and showing the panel in the Level case, lets repeated
            // back presses switch between playing and paused.
            case State.LevelPaused:
                if (!MonoSingletonFromScene<UI.GamePaused>.IsNull)
                {
                    MonoSingletonFromScene<UI.GamePaused>.GetInstance().HideWithUnpause();
                }
                break;
            // LevelSummary ignores the back button, and so does DiamondsDiscount, which has no
            // case.
            case State.LevelSummary:
                break;
            case State.RateGame:
                if (!MonoSingletonFromScene<UI.UIRating>.IsNull)
                {
                    MonoSingletonFromScene<UI.UIRating>.GetInstance().Hide();
                }
                break;
        }
	}

	public void OnGameLoaded()
	{
		HeroesController.Instance.SpawnBoughtHero();
	}

	/// <summary>
	/// SystemInfo.systemMemorySize is in megabytes, and the check passes for any value above 400.
	/// </summary>
	public static bool hasMoreThan512MBRAM 
	{
		get
		{
			return SystemInfo.systemMemorySize > 400;
		}
	}

	public State state
	{
		get;
		private set;
	}

	public State lastState
	{
		get;
		private set;
	}

	/// <summary>
	/// lastState takes the outgoing state before it is overwritten; setting the same state twice
	/// leaves both equal.
	/// </summary>
	public void SetState(State state)
	{
		this.lastState = this.state;
		this.state = state;

        MelleNex.GAI.Instance.LogScreen(state.ToString());
	}
}
