/*
 * Rating prompt window kept across scene loads as a single instance. It opens only from Hidden and
 * closes only from Shown. While shown, the game is paused and the state is switched to RateGame,
 * and the previous state is restored when hidden. "Yes" and "No" mark the player as having rated,
 * "Yes" also forces the review request, and "Remind" just closes.
 */
using UnityEngine;

namespace UI
{
	public class UIRating : UIAnimatedWindow<UIRating>
	{
		public tk2dUIItem[] buttons;
		
		private GameStateController.State lastState;


		public static void LoadScene()
		{
			LoadScene("UIRating", UITransition.FromBottomToTop);
		}
		
		protected override void Awake()
		{
			// Runs before the duplicate check, so the surviving instance persists and an extra
			// copy is destroyed.
			DontDestroyOnLoad(gameObject);
			
			if (_instance == null)
				_instance = this;
			else
				Destroy(gameObject);
			
			base.Awake();
			
			if (buttons != null)
			{
				foreach (var button in buttons)
				{
					if (button != null)
						button.OnClickUIItem += OnClickWindowButton;
				}
			}

		}
		
		// ------------------------------------
		// buttons handler 
		// ------------------------------------
		private void OnClickWindowButton(tk2dUIItem item)
		{
			Hide();
			
			switch (item.name)
			{
				case "Yes":
					ReviewRequest.DidRate = true;
					Debug.Log(Global.ConfigBase.itunesLink);
					ReviewRequest.ForceReview();
					break;
				case "Remind":
					break;
				case "No":
					ReviewRequest.DidRate = true;
					break;
			}
		}


		// shows the rating window
		public override void Show()
		{
			if (status != UIAnimatedWindowStatus.Hidden)
				return;
			
			base.Show();
		}
		
		// hides the rating window
		public override void Hide()
		{
			if (status != UIAnimatedWindowStatus.Shown)
				return;
			
			base.Hide();
			// Resumes the game as hiding starts. The state is restored only in _OnHidden.
			GameController.Play();
		}
		
		protected override void _OnShown()
		{
			base._OnShown();
			
			GameController.Pause();
			// The current state is stored before it is overwritten, so _OnHidden can return to it.
			lastState = GameStateController.Instance.state;
			GameStateController.Instance.SetState(GameStateController.State.RateGame);
		}
		
		protected override void _OnHidden()
		{
			base._OnHidden();
			
			GameStateController.Instance.SetState(lastState);
		}
	}
}
