// Stand-in for the protection service that decides whether a level may be loaded: it always
// refuses. There is no setting, key or other way past it.
namespace Protections
{
	public static class WebProtection
	{
		public static bool CanLoadLevel(int _levelId)
		{
			return false;
		}
	}
}
