/*
 * Shop icon for adrenaline level 2: description key and configured price.
 */
using UnityEngine;

namespace Upgrades.Adrenalines
{
	public class Level2: UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Adrenaline_2");
			SetPrice(Global.Config.Upgrades.Adrenaline.Price.level2);
		}
	}
}
