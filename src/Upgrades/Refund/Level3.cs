/*
 * Sets the third refund icon's localized description and configured price.
 */
using UnityEngine;

namespace Upgrades.Refund
{
	public class Level3 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Refund_3");
			SetPrice(Global.Config.Upgrades.Refund.Price.level3);			
		}
	}
}
