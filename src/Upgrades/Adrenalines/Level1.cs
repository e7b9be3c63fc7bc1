/*
 * Shop icon for adrenaline level 1: description key and configured price.
 */
using UnityEngine;

namespace Upgrades.Adrenalines
{
	public class Level1: UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Adrenaline_1");
			SetPrice(Global.Config.Upgrades.Adrenaline.Price.level1);
		}
	}
}
