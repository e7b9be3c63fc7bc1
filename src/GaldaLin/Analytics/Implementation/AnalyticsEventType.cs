/*
 * Tags kinds of analytics events, numbered from zero with ZERO0 as default.
 */
namespace GaldaLin.Analytics.Implementation
{
	public enum AnalyticsEventType
	{
		ZERO0,
		USER_HASH,
		Integer1,
		Float1,
		Float3,
		EventBuilder
	}
}
