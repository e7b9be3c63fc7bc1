/*
 * Sets the third electroshock icon's localized description and configured price.
 */
using UnityEngine;

namespace Upgrades.Electroshock
{
	public class Level3 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Electroshock_3");
			SetPrice(Global.Config.Upgrades.ElectricShock.Price.level3);
		}
	}
}
