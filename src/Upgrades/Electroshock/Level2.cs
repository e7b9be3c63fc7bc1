/*
 * Sets the second electroshock icon's localized description and configured price.
 */
using UnityEngine;

namespace Upgrades.Electroshock
{
	public class Level2 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Electroshock_2");
			SetPrice(Global.Config.Upgrades.ElectricShock.Price.level2);			
		}
	}
}
