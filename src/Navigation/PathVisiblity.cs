/*
 * Navigation path visibility flag; Visible is zero and therefore the default.
 */
namespace Navigation
{
	public enum PathVisiblity
	{
		Visible,
		Invisible,
	}
}
