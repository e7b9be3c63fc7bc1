/*
 * Sets the B1 building-upgrade icon's localized description key and configured price.
 */
using UnityEngine;

namespace Upgrades.BuildingUpgrades
{
	public class LevelB1 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_BuildingUpgrades_B1");
			SetPrice(Global.Config.Upgrades.BuildingUpgrades.Price.levelB1);
		}
	}
}
