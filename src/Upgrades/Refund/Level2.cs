/*
 * Sets the second refund icon's localized description and configured price.
 */
using UnityEngine;
namespace Upgrades.Refund
{
	public class Level2 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Refund_2");
			SetPrice(Global.Config.Upgrades.Refund.Price.level2);			
		}
	}
}
