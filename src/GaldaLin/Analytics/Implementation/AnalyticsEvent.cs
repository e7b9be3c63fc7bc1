using System.Collections.Generic;
using GaldaLin.Analytics.Interfaces;

namespace GaldaLin.Analytics.Implementation
{
	/// <summary>
	/// A named event with the parameters of a DeltaDNA EventBuilder.
	/// </summary>
	public class AnalyticsEvent : IAGAnalyticsEvent
	{
		public string name { get; private set; }
		public DeltaDNA.EventBuilder builder { get; private set; }

		public AnalyticsEvent(string _name, DeltaDNA.EventBuilder _builder)
		{
			name = _name;
			builder = _builder ?? new DeltaDNA.EventBuilder();
		}

		public Dictionary<string, object> parameters
		{
			get { return builder.ToDictionary(); }
		}

		public AnalyticsEventType GetEventType()
		{
			return AnalyticsEventType.EventBuilder;
		}

		public string GetName()
		{
			return name;
		}

		/// <summary>
		/// One element: the parameters dictionary.
		/// </summary>
		public List<object> GetData()
		{
			return new List<object> { parameters };
		}
	}
}
