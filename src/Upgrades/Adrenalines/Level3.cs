/*
 * Shop icon for adrenaline level 3: description key and configured price.
 */
using UnityEngine;

namespace Upgrades.Adrenalines
{
	public class Level3: UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Adrenaline_3");
			SetPrice(Global.Config.Upgrades.Adrenaline.Price.level3);
		}
	}
}
