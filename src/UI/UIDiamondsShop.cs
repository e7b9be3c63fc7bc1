using UnityEngine;

using Soomla.Store;
using Libs.InAppPurchases.Interfaces;

namespace UI
{
	/// <summary>
	/// The in-app diamonds window, opened by "MoreGems" in the shop and the heroes room. Each pack
	/// button is named after its product in Global.Config.InAppPurchases ("inapp1".."inapp4"); a
	/// tap asks the store for it, and "Done" closes. Diamonds are added only when the store
	/// reports the purchase through OnPurchase.
	/// </summary>
	public class UIDiamondsShop : UIAnimatedWindow<UIDiamondsShop>, IEventInjection
	{
		public tk2dUIItem[] buttons;

		private GameStateController.State _returnState;

		public static void LoadScene()
		{
			LoadScene("UIDiamondsShop", UITransition.FromBottomToTop);
		}

		/// <summary>
		/// Asks the store for a product of the catalogue; unknown ids are ignored.
		/// </summary>
		public static void Buy(string _productID)
		{
			if (_productID == null || !Global.Config.InAppPurchases.inApps.ContainsKey(_productID))
				return;

			StoreInventory.BuyItem(_productID);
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
			if (_item.name == "Done")
				Hide();
			else
				Buy(_item.name);
		}

		protected override void _OnShown()
		{
			base._OnShown();

			_returnState = GameStateController.Instance.state;
			GameStateController.Instance.SetState(GameStateController.State.InAppShop);
		}

		protected override void _OnHidden()
		{
			base._OnHidden();

			GameStateController.Instance.SetState(_returnState);
		}

		//=========================================================================
		// Store events
		//=========================================================================
		public void OnPurchase(PurchasableVirtualItem pvi)
		{
			Global.Config.InAppPurchases.InApp inApp = GetInApp(pvi);
			if (inApp == null)
				return;

			Player.GetInstance().diamonds += inApp.numDiamonds;
		}

		public void OnPurchaseRefund(PurchasableVirtualItem pvi)
		{
			Global.Config.InAppPurchases.InApp inApp = GetInApp(pvi);
			if (inApp == null)
				return;

			Player.GetInstance().diamonds -= inApp.numDiamonds;
		}

		public void OnRestoreTransactionsFinished(bool finished)
		{
			// The packs are consumed on purchase, so there is nothing to restore.
		}

		public void OnUnexpectedErrorInStore(string error)
		{
			Debug.LogWarning("Store error: " + error);
		}

		private Global.Config.InAppPurchases.InApp GetInApp(PurchasableVirtualItem pvi)
		{
			Global.Config.InAppPurchases.InApp inApp = null;
			if (pvi != null && pvi.ItemId != null)
				Global.Config.InAppPurchases.inApps.TryGetValue(pvi.ItemId, out inApp);

			return inApp;
		}
	}
}
