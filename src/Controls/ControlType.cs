/*
 * Lists control kinds, three named buttons plus OtherButton, numbered from zero.
 */
namespace Controls
{
	public enum ControlType
	{
		UpgradeButton,
		OneClickButton,
		SellButton,
		OtherButton,
	}
}
