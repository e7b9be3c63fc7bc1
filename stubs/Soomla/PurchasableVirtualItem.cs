// Stand-in for the Soomla store SDK: the item type that src's IEventInjection purchase callbacks receive.
namespace Soomla.Store
{
	public class PurchasableVirtualItem
	{
		public string ItemId { get; private set; }
		public string Name { get; private set; }

		public PurchasableVirtualItem(string itemId, string name)
		{
			ItemId = itemId;
			Name = name;
		}
	}
}
