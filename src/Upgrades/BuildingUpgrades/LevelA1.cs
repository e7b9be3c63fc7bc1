/*
 * Sets the A1 building-upgrade icon's localized description key and configured price.
 */
using UnityEngine;

namespace Upgrades.BuildingUpgrades
{
	public class LevelA1 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_BuildingUpgrades_A1");
			SetPrice(Global.Config.Upgrades.BuildingUpgrades.Price.levelA1);
		}
	}
}
