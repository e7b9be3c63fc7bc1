/*
 * Sets the first building-upgrade icon's localized description and configured price.
 */
using UnityEngine;

namespace Upgrades.BuildingUpgrades
{
	public class Level1 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_BuildingUpgrades_1");
			SetPrice(Global.Config.Upgrades.BuildingUpgrades.Price.level1);
		}
	}
}
