// Stand-in for the Soomla store SDK: the store's buy call. There is no billing here: a purchase is never
// made, so no purchase event follows (a test that needs one calls its IEventInjection.OnPurchase itself).
using UnityEngine;

namespace Soomla.Store
{
	public static class StoreInventory
	{
		public static void BuyItem(string itemId)
		{
			Debug.Log("Store: no billing here, " + itemId + " is not bought");
		}
	}
}
