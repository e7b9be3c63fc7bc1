/*
 * Shop icon for bomb level 2: description key and configured price.
 */
using UnityEngine;

namespace Upgrades.Bombs
{
	public class Level2: UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Bomb_2");
			SetPrice(Global.Config.Upgrades.Bomb.Price.level2);
		}
	}
}
