using UnityEngine;

using UI.Encyclopedia;

namespace UI
{
	/// <summary>
	/// The encyclopedia window, opened from the level select and the HUD. It shows one category
	/// at a time. Its buttons and the buttons of its pages come to OnClickWindowButton by
	/// GameObject name: "Done" closes, "Back" and "Next" turn the pages of the shown category, and
	/// any other name shows the category of that name.
	/// </summary>
	public class UIEncyclopedia : UIAnimatedWindow<UIEncyclopedia>
	{
		public UIEncyclopediaCategory[] categories;

		public tk2dUIItem[] buttons;

		public tk2dUIItem nextButton;

		public UIEncyclopediaCategory currCategory { get; private set; }

		private GameStateController.State _returnState;
		private bool _pausedGame;

		public static void LoadScene()
		{
			LoadScene("UIEncyclopedia", new UITransition(new Vector2(0f, -2.1f), new Vector2(0f, 0f), 0.5f));
		}

		/// <summary>
		/// Without high-res textures the level select's windows load one after another; the heroes
		/// room (which then loads the shop) comes after this one there, not in a level.
		/// </summary>
		public override void OnLoaded(string _sceneID)
		{
			base.OnLoaded(_sceneID);

			if (!tk2dSwitchCollectionsByPlatform.usedHighResTextures && UI.LevelSelect.LevelSelectController.GetInstance() != null)
				UI.Heroes.UIHeroesRoom.LoadScene();
		}

		protected override void Awake()
		{
			base.Awake();

			Assert.IsAssigned(categories);
			Assert.IsAssigned(buttons);
			Assert.IsAssigned(nextButton);

			foreach (tk2dUIItem button in buttons)
			{
				if (button != null)
					button.OnClickUIItem += OnClickWindowButton;
			}

			// The first category is the one shown first.
			foreach (UIEncyclopediaCategory category in categories)
			{
				if (category == null)
					continue;

				if (currCategory == null)
					currCategory = category;
				else
					category.Hide();
			}
		}

		public void OnClickWindowButton(tk2dUIItem _item)
		{
			switch (_item.name)
			{
				case "Done":
					Hide();
					break;
				case "Back":
					if (currCategory != null)
						currCategory.OnSwitchToBackPage();
					break;
				case "Next":
					if (currCategory != null)
						currCategory.OnSwitchToNextPage();
					break;
				default:
					ShowCategory(_item.name);
					break;
			}
		}

		public void SetNextButtonActive(bool _active)
		{
			if (nextButton != null)
				nextButton.SetActive(_active);
		}

		private void ShowCategory(string _name)
		{
			foreach (UIEncyclopediaCategory category in categories)
			{
				if (category == null || category.name != _name || category == currCategory)
					continue;

				if (currCategory != null)
				{
					currCategory.OnWindowHide();
					currCategory.Hide();
				}

				currCategory = category;
				currCategory.Show();
				currCategory.OnWindowShow();
				return;
			}
		}

		public override void Show()
		{
			if (status != UIAnimatedWindowStatus.Hidden)
				return;

			base.Show();

			if (currCategory != null)
			{
				currCategory.Show();
				currCategory.OnWindowShow();
			}
		}

		public override void Hide()
		{
			if (status != UIAnimatedWindowStatus.Shown)
				return;

			base.Hide();

			if (currCategory != null)
				currCategory.OnWindowHide();
		}

		/// <summary>
		/// Opened over a running level, the window pauses it until it is closed.
		/// </summary>
		protected override void _OnShown()
		{
			base._OnShown();

			_returnState = GameStateController.Instance.state;
			_pausedGame = _returnState == GameStateController.State.Level && !GameController.gamePaused;
			if (_pausedGame)
				GameController.Pause();

			GameStateController.Instance.SetState(GameStateController.State.Encyclopedia);
		}

		protected override void _OnHidden()
		{
			base._OnHidden();

			GameStateController.Instance.SetState(_returnState);
			if (_pausedGame)
				GameController.Play();
			_pausedGame = false;
		}
	}
}
