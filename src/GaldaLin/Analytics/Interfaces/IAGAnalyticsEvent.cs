/*
 * An analytics event exposes its kind, its name and its payload as objects.
 */
using System.Collections.Generic;
using GaldaLin.Analytics.Implementation;

namespace GaldaLin.Analytics.Interfaces
{
	public interface IAGAnalyticsEvent
	{
		AnalyticsEventType GetEventType ();
			
		string GetName ();

		List<object> GetData ();
	}
}
