/*
 * Runs a persistent loading screen whose two background halves slide together to cover the screen
 * and apart to reveal it. Show and Hide only start a slide; LateUpdate moves _animationTimer
 * between 1 (hidden) and 0 (shown). When the timer reaches its end, LateUpdate fires the one-shot
 * OnShown or OnHidden callback and returns to Status.None. While the screen is covered it shows
 * progress, tips and then a play button, whose click hides the screen and starts the level.
 */
using UnityEngine;
using SoundEffects;


namespace UI
{
	public class LoadingController : MonoSingletonPersistent<LoadingController> {
		public const string sceneName = "UILoading";
		public const float backgroundSpeed = 5;
		
		public UILoadingTips tips;
		public GameObject content;
		public Transform backgroundDownPart;
		public Transform backgroundUpPart;
		
		public UILoadingIndicator loadingIndicator;
		public UILoadingPlayButton playButton;
		
		public System.Action OnShown;		// ## optional callback for window shown
		public System.Action OnHidden;		// ## optional callback for window hidden
		public System.Action OnGameStarted;		// ## optional callback for game started

		private Status _status;
		private float _animationTimer;
		private bool _closeSoundPlayed;

		private enum Status {
			None,
			Hide,
			Show
		};
		
		public bool shown{
			get; private set;
		}

		public SoundManager sound {
			get { return SoundManager.GetInstance(); }
		}

		public static LoadingController GetInstance()
		{
			// If no instance exists yet, the loading scene is added to the current one and the
			// controller is looked up in it.
			if (_instance==null) {
				Application.LoadLevelAdditive(sceneName);				
				_instance = FindObjectOfType(typeof(LoadingController)) as LoadingController;
			}
			
			return _instance;
		}
		
		protected override void Awake()
		{
			base.Awake();

			Assert.IsAssigned(content);
			Assert.IsAssigned(backgroundDownPart);
			Assert.IsAssigned(backgroundUpPart);
			Assert.IsAssigned(loadingIndicator);
			Assert.IsAssigned(tips);
			
			ForceHidden();
			
			HideTips();

			// load sounds
			sound.Load("SND_Loading_Screen_Closed", SoundEffects.Sound.Tag.UI);
			sound.Load("SND_Loading_Screen_Opened", SoundEffects.Sound.Tag.UI);
			sound.Load("SND_Loading_Screen_Play_Button_Appeared", SoundEffects.Sound.Tag.UI);

			HidePlayButton();
		}
		
		private void LateUpdate() 
		{
			UpdateAnimation();			
		}
		
		
		// ## Public interface
		public override void SetActive(bool _active)
		{
			if (content==null)
				return;
			
			content.SetActive(_active);
		}
		
		public void HideTips()
		{
			if (tips==null)
				return;
			
			tips.HideTips();
		}

		public void DestroyCurrTip()
		{
			if (tips==null)
				return;
			
			HideTips();
			tips.DestroyCurrTip();
		}
		
		public void ShowRandomTip()
		{
			if (tips==null)
				return;
			
			tips.ShowRandomTip();
		}
		
		void UpdateAnimation()
		{			
			switch (_status)
			{
				case Status.Hide:
				// With backgroundSpeed 5 the timer moves 5 units per second of Independent.Timer
				// time, so a full slide takes about 0.2 s. The finish branch runs on the frame
				// after the timer reaches its end.
				if (_animationTimer < 1)
				{
					_animationTimer += Independent.Timer.deltaTime*backgroundSpeed;
					if (_animationTimer >= 1) 
					{
						_animationTimer = 1;
					}
				}
				else
				{
					_animationTimer = 1;
					shown = false;
					_OnHidden();
					_status = Status.None;
				}
				
				SetBGPosition(_animationTimer);
				break;	
				
				case Status.Show:
				if (_animationTimer > 0)
				{
					_animationTimer -= Independent.Timer.deltaTime*backgroundSpeed;
					if (_animationTimer <= 0) 
					{
						_animationTimer = 0;
					}
				}
				else
				{
					_animationTimer = 0;
					shown = true;
					_OnShown();
					_status = Status.None;
				}
				
				SetBGPosition(_animationTimer);
				break;
			}
		}
		
		/// <summary>
		/// Jumps straight to the hidden position without animating and leaves _status unchanged.
		/// </summary>
		public void ForceHidden() 
		{
			shown = false;
			_animationTimer = 1;
			SetBGPosition(_animationTimer);
			
			_OnHidden();
		}
		
		public void ForceShown() 
		{
			shown = true;
			_animationTimer = 0;
			SetBGPosition(_animationTimer);
			
			_OnShown();
		}
		
		public void Hide() 
		{
			// A call made while a slide is running is ignored, so a Hide during Show is dropped
			// rather than queued.
			if (_status != Status.None)
				return;
			
			_OnHide();
			_status = Status.Hide;
		}
		
		public void Show() 
		{
			if (_status != Status.None)
				return;
			
			_OnShow();
			_status = Status.Show;
		}
		
		public void SetLoadingActive(bool _active)
		{
			if (loadingIndicator==null)
				return;

			loadingIndicator.SetActive(_active);
		}
		
		public void SetLoadingPercents(float _p)
		{
			if (loadingIndicator==null)
				return;

			loadingIndicator.SetPercents( _p );
		}

		// ## indicator staff
		public void ShowPlayButton()
		{
			if (loadingIndicator==null || playButton==null)
				return;

			sound.Play("SND_Loading_Screen_Play_Button_Appeared");

			SetLoadingActive(false);
			playButton.Show();
		}

		public void HidePlayButton()
		{
			if (playButton==null)
				return;

			playButton.Hide();
			SetLoadingActive(false);
		}
		
		public virtual void OnPlayButtonClicked()
		{
			// The hide slide starts and the game resumes. Then OnGameStarted and the queued sounds
			// run, and only after that is the tip destroyed and the state set to Level.
			Hide();
			GameController.Play();	
			if (OnGameStarted!=null) OnGameStarted();
			sound.PlayQueuedSounds();

			// destroy tips prefab
			DestroyCurrTip();
			
			GameStateController.Instance.SetState(GameStateController.State.Level);
		}

		// ## Protected helpers
		private void SetBGPosition(float _y)
		{
			_OnScreenProgress(_y);
			
			// At _y 1 the lower half sits at y -0.6447411 and the upper half at 1.380767. At 0
			// both sit at y 0, and x and z are kept.
			backgroundDownPart.position = new Vector3( backgroundDownPart.position.x, -_y*0.6447411f , backgroundDownPart.position.z );
			backgroundUpPart.position = new Vector3( backgroundUpPart.position.x , _y*1.380767f , backgroundUpPart.position.z );
		}
		
		private void _OnShow()
		{
			SetActive(true);
		}
		
		private void _OnHide()
		{
			// sound
			sound.Play("SND_Loading_Screen_Opened");
			_closeSoundPlayed = false;
		}
		
		private void _OnScreenProgress( float _progress ) {
			switch (_status) {
			case Status.Show:
				// During Show the progress falls from 1, so the sound plays on the first frame
				// still above 0.8. _closeSoundPlayed, which is reset in _OnHide, keeps the sound
				// to once per slide.
				if (_progress>0.8f && !_closeSoundPlayed) {
					sound.Play( "SND_Loading_Screen_Closed" );
					_closeSoundPlayed = true;
				}
				break;
			case Status.Hide:
				break;
			}
		}
		
		private void _OnShown()
		{
			if (OnShown!=null) {
				OnShown();
				// The callback is cleared after it runs, so it serves one show only.
				OnShown = null;
			}			
			
		}
		
		private void _OnHidden()
		{
			if (OnHidden!=null) {
				OnHidden();
				OnHidden = null;
			}
			
			// Every hide also resets the play button and sets progress to 0 before turning the
			// content off.
			HidePlayButton();
			SetLoadingPercents(0);
			
			// hide content
			SetActive(false);
		}
	}
}
