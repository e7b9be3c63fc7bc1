// Stand-in for the DeltaDNA SDK's ProductBuilder: builds the product part of an analytics event
// (real currency, virtual currencies, items) as nested dictionaries, as src's EventBuilder.AddParam stores it.
using System.Collections.Generic;

namespace DeltaDNA
{
	public class ProductBuilder
	{
		private Dictionary<string, object> dict = new Dictionary<string, object>();

		public ProductBuilder SetRealCurrency(string type, int amount)
		{
			dict["realCurrency"] = new Dictionary<string, object> { { "realCurrencyType", type }, { "realCurrencyAmount", amount } };
			return this;
		}

		public ProductBuilder AddVirtualCurrency(string name, string type, int amount)
		{
			return Add("virtualCurrencies", "virtualCurrency", new Dictionary<string, object> {
				{ "virtualCurrencyName", name }, { "virtualCurrencyType", type }, { "virtualCurrencyAmount", amount } });
		}

		public ProductBuilder AddItem(string name, string type, int amount)
		{
			return Add("items", "item", new Dictionary<string, object> { { "itemName", name }, { "itemType", type }, { "itemAmount", amount } });
		}

		private ProductBuilder Add(string listKey, string entryKey, Dictionary<string, object> entry)
		{
			object list;
			if (!dict.TryGetValue(listKey, out list)) dict[listKey] = list = new List<object>();
			((List<object>)list).Add(new Dictionary<string, object> { { entryKey, entry } });
			return this;
		}

		/// <summary>The live dictionary, as EventBuilder.ToDictionary returns its own.</summary>
		public Dictionary<string, object> ToDictionary()
		{
			return dict;
		}
	}
}
