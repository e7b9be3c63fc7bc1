/*
 * Receives store callbacks for purchases, refunds, finished transaction restores and unexpected
 * store error messages.
 */
using Soomla.Store;

namespace Libs.InAppPurchases.Interfaces
{
	public interface IEventInjection
	{
		void OnPurchase (PurchasableVirtualItem pvi);
		
		void OnPurchaseRefund (PurchasableVirtualItem pvi);
		
		void OnRestoreTransactionsFinished (bool finished);
		
		void OnUnexpectedErrorInStore (string error);
	}
}
