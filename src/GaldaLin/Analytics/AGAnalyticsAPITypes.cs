/*
 * Selects an analytics backend; NONE is zero and the default, besides Flurry and DeltaDNA.
 */
namespace GaldaLin.Analytics
{
	public enum AGAnalyticsAPITypes
	{
		NONE,
		Flurry,
		DeltaDNA
	}
}
