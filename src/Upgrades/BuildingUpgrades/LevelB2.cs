/*
 * Sets the B2 building-upgrade icon's localized description key and configured price.
 */
using UnityEngine;

namespace Upgrades.BuildingUpgrades
{
	public class LevelB2 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_BuildingUpgrades_B2");
			SetPrice(Global.Config.Upgrades.BuildingUpgrades.Price.levelB2);
		}
	}
}
