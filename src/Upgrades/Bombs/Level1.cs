/*
 * Shop icon for bomb level 1: description key and configured price.
 */
using UnityEngine;

namespace Upgrades.Bombs
{
	public class Level1: UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Bomb_1");
			SetPrice(Global.Config.Upgrades.Bomb.Price.level1);
		}
	}
}
