/*
 * Sets the first refund icon's localized description and configured price.
 */
using UnityEngine;

namespace Upgrades.Refund
{
	public class Level1 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Refund_1");
			SetPrice(Global.Config.Upgrades.Refund.Price.level1);
		}
	}
}
