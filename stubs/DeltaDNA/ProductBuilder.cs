// Stand-in for the DeltaDNA SDK's ProductBuilder: the product part of an analytics event, as a
// dictionary that src's EventBuilder.AddParam stores. Nothing in src adds a product to it.
using System.Collections.Generic;

namespace DeltaDNA
{
	public class ProductBuilder
	{
		private Dictionary<string, object> dict = new Dictionary<string, object>();

		/// <summary>The live dictionary, as EventBuilder.ToDictionary returns its own.</summary>
		public Dictionary<string, object> ToDictionary()
		{
			return dict;
		}
	}
}
