/*
 * Drives the end-of-level window by wiring the reload, play, menu and support buttons to the level
 * controller. While the window is shown the game is paused and the state is LevelSummary, and
 * hiding it resumes play and restores the Level state. Callers fill the window through SetScore,
 * SetDiamondsCount, SetText and the button setters. SetScore defers the pill animation to the
 * window's shown callback, so the pills animate only after the window has finished opening.
 */
using UnityEngine;
using System.Timers;

namespace UI
{
	public class LevelSummary : UIAnimatedWindow<LevelSummary> {
	
		public tk2dTextMesh title;
		public tk2dTextMesh numDiamonds;
		public tk2dUIItem reloadButton;
		public tk2dUIItem playButton;
		public tk2dUIItem menuButton;
		public tk2dUIItem supportButton;
		public PillsAnimated pills;
		public PillsAnimated pillsMediumHard;

		protected Levels.LevelController levelController
		{
			get { return MonoSingleton<Levels.LevelController>.GetInstance(); }
		}

		protected EnemyTips enemyTips
		{
			get { return MonoSingletonFromScene<EnemyTips>.Instance; }
		}

		public static void LoadScene() {
			LoadSceneWithoutReferenceCheck( "UILevelSummary", UITransition.FromBottomToTop );
		}
		
		protected override void Awake()
		{
			base.Awake();

			Assert.IsAssigned(pills);
			Assert.IsAssigned(title);
			Assert.IsAssigned(reloadButton);
			Assert.IsAssigned(playButton);
			Assert.IsAssigned(menuButton);
			Assert.IsAssigned(supportButton);
			Assert.IsAssigned(background);

			reloadButton.OnClickUIItem += OnClick;
			playButton.OnClickUIItem += OnClick;
			menuButton.OnClickUIItem += OnClick;
			supportButton.OnClick += OnClickSupportButton;
		}

		void Start()
		{
			ScaleByDPI();
		}

		private void OnClick(tk2dUIItem item)
		{
			// Buttons are told apart by their GameObject name, and any other name does nothing
			// here but still hides the window.
			switch (item.name)
			{
				case "Reload":
					levelController.OnReloadClicked();
					break;

				// Play and Menu both return to the menu through the level controller.
				case "Play":
				case "Menu":
					levelController.OnReturnToMenuClicked();
					break;
			}

			Hide();
		}

		private void OnClickSupportButton()
		{
			Application.OpenURL("http://tips.games.example/tips/?level="+levelController.levelName);
		}


		protected override void _OnShown() {
			base._OnShown();
			GameController.Pause();
			GameStateController.Instance.SetState(GameStateController.State.LevelSummary);
		}


		protected override void _OnHidden() {
			base._OnHidden();
			GameController.Play();
			if (pills!=null)
				pills.HidePills();

			// restore game state
			GameStateController.Instance.SetState(GameStateController.State.Level);
		}



		public override void Show() {
			base.Show();
			// Opening the summary closes the enemy tips window if it is showing or still
			// animating.
			if (enemyTips!=null && enemyTips.status!=UIAnimatedWindowStatus.Hidden) {
				enemyTips.Hide();
			}
		}

		public void SetPlayButtonDisabled(bool _disabled)
		{
			if (playButton==null || menuButton == null)
				return;

			// Exactly one of play and menu stays visible, so disabling play shows menu in its
			// place.
			playButton.SetActive(!_disabled);
			menuButton.SetActive(_disabled);
		}
				
		public void SetScore(UI.AboutLevel.UIDifficultySettings.Difficulty _difficulty, int _score ) {
			if (pills==null || pillsMediumHard==null)
				return;

			pills.SetActive(false);
			pillsMediumHard.SetActive(false);

			// Easy uses pills, while Medium and Hard share pillsMediumHard. Both sets are hidden
			// first so that only the chosen one shows, starting from zero.
			PillsAnimated p = (_difficulty==UI.AboutLevel.UIDifficultySettings.Difficulty.Easy) ? pills : pillsMediumHard;
			p.SetActive(true);
			p.SetScoreAnimated(0);
			
			// show stars in window shown event
			OnShown = delegate { 
				p.SetScoreAnimated(_score);
				OnShow = null;
			};
		}

		public void SetHelpButtonActive(bool active){
			if (supportButton == null) return;
			supportButton.SetActive(active);
		}

		public void SetDiamondsCount (int _numDiamonds) {
			if (numDiamonds == null) return;
			numDiamonds.text =  _numDiamonds.ToString();
		}
		
		public void SetText(string _text)
		{
			// An empty string keeps the existing title.
			if (title==null || _text==string.Empty)
				return;
			
			title.text = _text;
		}
		
		protected override void OnDestroy()
		{
			base.OnDestroy();	

			// Removes the handlers added in Awake, checking each button because it may already
			// have been destroyed.
			if (reloadButton!=null)
				reloadButton.OnClickUIItem -= OnClick;
			if (playButton!=null)
				playButton.OnClickUIItem -= OnClick;
			if (menuButton!=null)
				menuButton.OnClickUIItem -= OnClick;
			if (supportButton!=null)
				supportButton.OnClick -= OnClickSupportButton;
		}
	}
}
