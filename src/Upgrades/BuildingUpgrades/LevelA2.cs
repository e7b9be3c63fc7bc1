/*
 * Sets the A2 building-upgrade icon's localized description key and configured price.
 */
using UnityEngine;

namespace Upgrades.BuildingUpgrades
{
	public class LevelA2 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_BuildingUpgrades_A2");
			SetPrice(Global.Config.Upgrades.BuildingUpgrades.Price.levelA2);
		}
	}
}
