using System.Collections.Generic;

namespace DeltaDNA
{
	/// <summary>
	/// This class is not thread safe and it is recommended that it is used to build an event than passed to the recordEvent method.
	/// </summary>
	public class EventBuilder
	{
		private Dictionary<string, object> dict = new Dictionary<string, object>();
		
		public EventBuilder()
		{
		}
		
		/// <summary>
		/// Null values are dropped silently rather than stored.
		/// </summary>
		public EventBuilder AddParam(string key, object value)
		{
			if (value == null)
				return this;
			
			// Exact type match only; nested builders are stored as their dictionaries, and
			// subclasses of them are not converted.
			if (value.GetType().Equals(typeof(ProductBuilder)))
			{
				ProductBuilder v = (value as ProductBuilder);
				value = v.ToDictionary();
			}
			else if (value.GetType().Equals(typeof(EventBuilder)))
			{
				EventBuilder v = (value as EventBuilder);
				value = v.ToDictionary();
			}
			// Dictionary.Add throws on a repeated key, so each key can be added once per builder.
			dict.Add(key, value);
			
			return this;
		}
		
		public Dictionary<string, object> ToDictionary()
		{
			// Returns the live dictionary, not a copy; later AddParam calls show up in it.
			return dict;
		}
	}
}
