/*
 * Analytics backend contract: capability queries for value types and platforms, plus PushEvent to
 * submit events.
 */
using GaldaLin.Analytics.Implementation;

namespace GaldaLin.Analytics.Interfaces
{
	public interface IAGAnalyticsAPI
	{
		bool SupportsVector3 ();

		bool SupportsFloat ();

		bool SupportsAndroid ();
		
		bool SupportsIOS ();

		bool SupportsWindowsPhone8 ();

		bool SupportsMetro ();

		bool SupportsWebPlayer ();

		void PushEvent (IAGAnalyticsEvent _event);
	}
}
