/*
 * Hover button that requires an assigned upgrade indicator and forwards level increases to it.
 */
using UnityEngine;

public class UIUpDownInactiveHoverButtonWithIndicators : UIUpDownInactiveHoverButton
{
	public UpgradeIndicator indicator;

	public override void Awake()
	{
		Assert.IsAssigned(indicator);
	}

	public void IncreaseLevel()
	{
		indicator.IncreaseLevel();
	}
}
