/*
 * Runs the in-level pause window. Show is allowed only from the Hidden status, and only when the
 * game is not already paused and no other window is shown. Once the window is shown it pauses the
 * game and enters the LevelPaused state; once hidden it returns to the Level state. Button clicks
 * are routed by the clicked object's name: leave for the menu, resume, restart the level or open
 * support.
 */
using UnityEngine;

namespace UI
{
	public class GamePaused : UIAnimatedWindow<GamePaused>
	{
		public tk2dTextMesh title;

		public tk2dUIItem[] buttons;
		public tk2dUIItem supportButton;

		protected Levels.LevelStateController stateController
		{
			get { return Levels.LevelStateController.GetInstance(); }
		}
		
		#region Init
		public static void LoadScene()
		{
			LoadScene("UIGamePaused", UITransition.FromBottomToTop);
		}
		
		protected override void Awake()
		{
			base.Awake();
			
			Assert.IsAssigned(title);

			// Each listed button shares one click handler, and OnDestroy removes the same
			// subscriptions.
			if(buttons != null)
			{
				foreach(tk2dUIItem button in buttons)
				{
					if(button != null)
						button.OnClickUIItem += OnClick;
				}
			}

			SetTitle(localization.GetValue("GP_Title"));
			ScaleByDPI();
		}
		#endregion

		#region Events
		private void OnClick(tk2dUIItem _item)
		{
			// Cases match GameObject names, so clicking a button whose name matches no case does
			// nothing.
			switch(_item.name)
			{
			case "Menu":
				// Records leaving to the menu as a defeat. The event carries the level name, the
				// level time cast to int, the current wave, and the player's lives, pills and
				// diamonds, all read before the menu is loaded.
				GaldaLin.Analytics.AGAnalytics.Instance.PushEvent(new GaldaLin.Analytics.Implementation.AnalyticsEvent("userDefeat", new DeltaDNA.EventBuilder()
			                                                                                                          .AddParam("levelName",MonoSingleton<Levels.LevelController>.Instance.levelName)
			                                                                                                          .AddParam("levelTime",(int)MonoSingleton<Levels.LevelController>.Instance.levelTime)
			                                                                                                          .AddParam("waveId",MonoSingleton<Levels.LevelController>.Instance.currWave)
			                                                                                                          .AddParam("defeatType","backToMenu")
			                                                                                                          .AddParam("remainingLives",Singleton<Player>.GetInstance().lives)
			                                                                                                          .AddParam("userTablets",Singleton<Player>.GetInstance().pills)
			                                                                                                          .AddParam("userDiamonds",Singleton<Player>.GetInstance().diamonds)));
				MonoSingleton<HUD.SpeedMultiplier>.GetInstance().SetDefaultMultiplier();
				UI.LevelSelect.LevelSelectController.LoadMenu();
				// The menu path hides without calling GameController.Play, unlike the Resume,
				// Close and Background cases.
				Hide();
				break;
			case "Resume":
			case "Close":
			case "Background":
				HideWithUnpause();
				break;
			case "Restart":
				MonoSingleton<HUD.SpeedMultiplier>.GetInstance().ResetMultiplier();
				stateController.RestartLevel();
				Hide();
				break;
			case "Support":
				// The pause window stays open while support is opened.
				UI.UICredits.OpenSupport();
				break;
			}
		}
		#endregion
		
		#region Actions
		public override void Show()
		{
			if(status != UIAnimatedWindowStatus.Hidden)
				return;
			
			if(GameController.gamePaused || windowController.anyWindowShown)
				return;
			
			base.Show();
		}
		
		public override void Hide()
		{
			if(status != UIAnimatedWindowStatus.Shown)
				return;
			
			base.Hide();
		}
		
		protected override void _OnShow()
		{
			base._OnShow();
		}
		
		protected override void _OnShown()
		{
			base._OnShown();
			// The game is paused here in _OnShown rather than in _OnShow, so it keeps running
			// until the base class reports the window as shown.
			GameController.Pause();
			GameStateController.Instance.SetState(GameStateController.State.LevelPaused);
		}
		
		protected override void _OnHidden()
		{
			base._OnHidden();
			GameStateController.Instance.SetState(GameStateController.State.Level);
		}

		public void HideWithUnpause()
		{
			// Play runs before Hide's status guard, so it resumes the game even when the window is
			// not in the Shown status.
			GameController.Play();
			Hide();
		}
		#endregion

		#region Public
		public void SetTitle(string _text)
		{
			if(title == null || _text == string.Empty)
				return;

			title.text = _text;
		}
		#endregion
		
		#region Destroy
		protected override void OnDestroy()
		{
			base.OnDestroy();
			
			if(buttons != null)
			{
				foreach(tk2dUIItem button in buttons)
				{
					if(button != null)
						button.OnClickUIItem -= OnClick;
				}
			}

			buttons = null;
			title = null;
		}
		#endregion
	}
}
