using UnityEngine;

namespace UI
{
	/// <summary>
	/// The diamonds offer after a lost level: LevelController sets shouldLoad on a defeat, and the
	/// window shows itself once it is loaded while the flag is set. "Buy" asks the store for the
	/// discounted pack (inapp4 of Global.Config.InAppPurchases, more diamonds than inapp3 for
	/// less), "Close" closes.
	/// </summary>
	public class UIDiamondDiscount : UIAnimatedWindow<UIDiamondDiscount>
	{
		public static bool shouldLoad = false;

		public string productID = "inapp4";

		public tk2dUIItem[] buttons;

		private GameStateController.State _returnState;

		public static void LoadScene()
		{
			LoadScene("UIDiamondDiscount", UITransition.FromBottomToTop);
		}

		public override void OnLoaded(string _sceneID)
		{
			base.OnLoaded(_sceneID);

			if (shouldLoad)
			{
				shouldLoad = false;
				Show();
			}
		}

		protected override void Awake()
		{
			base.Awake();

			Assert.IsAssigned(buttons);

			foreach (tk2dUIItem button in buttons)
			{
				if (button != null)
					button.OnClickUIItem += OnClick;
			}
		}

		private void OnClick(tk2dUIItem _item)
		{
			switch (_item.name)
			{
				case "Buy":
					UIDiamondsShop.Buy(productID);
					Hide();
					break;
				case "Close":
					Hide();
					break;
			}
		}

		protected override void _OnShown()
		{
			base._OnShown();

			_returnState = GameStateController.Instance.state;
			GameStateController.Instance.SetState(GameStateController.State.DiamondsDiscount);
		}

		protected override void _OnHidden()
		{
			base._OnHidden();

			GameStateController.Instance.SetState(_returnState);
		}
	}
}
