using System.Collections.Generic;
using System.Linq;
using GaldaLin.Analytics.Interfaces;
using UnityEngine;

namespace GaldaLin.Analytics
{
	/// <summary>
	/// The game's analytics asset. Pushed events are logged and kept in pushedEvents, in order;
	/// the sending services (Flurry, DeltaDNA) are not part of this build.
	/// </summary>
	public class AGAnalytics : AutoSerializedAsset<AGAnalytics>
	{
		public List<IAGAnalyticsEvent> pushedEvents = new List<IAGAnalyticsEvent>();

		public void PushEvent(IAGAnalyticsEvent _event)
		{
			if (_event == null)
				return;

			pushedEvents.Add(_event);

			var parameters = _event.GetData().OfType<Dictionary<string, object>>().SelectMany(_data => _data)
				.Select(_pair => _pair.Key + "=" + _pair.Value);
			Debug.Log("AGAnalytics: " + _event.GetName() + " {" + string.Join(", ", parameters) + "}");
		}
	}
}
