/*
 * Upgrade button modes; None is zero and the default, then Disabled, Buy and Sell.
 */
namespace UI
{
	public enum UpgradeButton
	{
		None,
		Disabled,
		Buy,
		Sell,
	}
}
