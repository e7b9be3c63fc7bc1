/*
 * Sets the first electroshock icon's localized description and configured price.
 */
using UnityEngine;

namespace Upgrades.Electroshock
{
	public class Level1 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Electroshock_1");
			SetPrice(Global.Config.Upgrades.ElectricShock.Price.level1);			
		}
	}
}
