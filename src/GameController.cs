using UnityEngine;
using SoundEffects;
using UI;

public class GameController : MonoSingletonPersistent<GameController> {
	public static System.Action OnGamePaused;
	public static System.Action OnGameUnPaused;

	static float _oldTimeScale = 1f;

	public static bool gamePaused
	{
		get
		{
			return timeScale == 0;
		}
	}

	public static float timeScale
	{
		get
		{
			return Time.timeScale;
		}
		set
		{
			Time.timeScale = value;

			if(value == 0)
			{
				if(OnGamePaused != null)
				{
					OnGamePaused();
				}
			}
			else
			{
				if(OnGameUnPaused != null)
				{
					OnGameUnPaused();
				}
			}

			SoundManager _soundManager = SoundManager.GetInstance();

			if(value == 1)
			{
				_soundManager.soundVolume = Global.ConfigBase.soundVolume1x;
			}
			else if(value == 2)
			{
				_soundManager.soundVolume = Global.ConfigBase.soundVolume2x;
			}			
			else if(value == 4)
			{
				_soundManager.soundVolume = Global.ConfigBase.soundVolume4x;
			}
		}
	}

	public static bool isInMenu
	{
		get
		{
			return GameStateController.Instance.state == GameStateController.State.MainMenu
				|| GameStateController.Instance.state == GameStateController.State.LevelSelect
				|| GameStateController.Instance.state == GameStateController.State.AboutLevel;
		}
	}

	protected override void Awake()
	{
		base.Awake();

		ResourceManager.GetInstance();
		NewUnits.UnitsController.GetInstance();
		BELRIVEXLocalization.GetInstance();
		Ease.GetInstance();
	}

	void Start()
	{
		LoadingController.GetInstance();
	}

	public static void Pause()
	{
		_oldTimeScale = Time.timeScale;
		timeScale = 0;
	}

	public static void Play()
	{
		timeScale = HUD.SpeedMultiplier.multiplier;
	}

	public static void CheckIfTimeScaleIsZero()
	{
		if (timeScale == 0) 
		{
			timeScale = HUD.SpeedMultiplier.multiplier;
		}
	}

    public static bool isFirstLevel
    {
        get
        {
            return Application.loadedLevelName == "Level_1_Mouth";
        }
    }

}

#if UNITY_EDITOR
public class GameControllerDebugHud : UnityEngine.MonoBehaviour
{

	void OnGUI()
	{
		int space = 40;
		UnityEngine.GUILayout.BeginHorizontal();
		if (UnityEngine.GUILayout.Button("0.1x", UnityEngine.GUILayout.Height(space))) 
		{
			GameController.timeScale = 0.1f;
		}
        if (UnityEngine.GUILayout.Button("0.5x", UnityEngine.GUILayout.Height(space)))
        {
            GameController.timeScale = 0.5f;
        }
		if (UnityEngine.GUILayout.Button("1x", UnityEngine.GUILayout.Height(space))) 
		{
			GameController.timeScale = 1;
		}
		if (UnityEngine.GUILayout.Button("2x", UnityEngine.GUILayout.Height(space))) 
		{
			GameController.timeScale = 2;
		}
		if (UnityEngine.GUILayout.Button("4x", UnityEngine.GUILayout.Height(space))) 
		{
			GameController.timeScale = 4;
		}
		UnityEngine.GUILayout.EndHorizontal();
        if (UnityEngine.GUILayout.Button("Switch gamepaused", UnityEngine.GUILayout.Height(space)))
        {
            if (GameController.gamePaused)
            {
                GameController.Play();
            }
            else
            {
                GameController.Pause();
            }
        }

		if(UnityEngine.GUILayout.Button("Pause", UnityEngine.GUILayout.Height(space)))
		{
			GameController.Pause();
		}

		if(UnityEngine.GUILayout.Button("Unpause", UnityEngine.GUILayout.Height(space)))
		{
			GameController.Play();
		}

        if (UnityEngine.GUILayout.Button("Timescale to 1", UnityEngine.GUILayout.Height(space)))
        {
            GameController.timeScale = 1;
        }
	}
}
#endif
