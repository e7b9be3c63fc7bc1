/*
 * Gives the third bomb level's icon its localized description and configured price.
 */
using UnityEngine;

namespace Upgrades.Bombs
{
	public class Level3 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Bomb_3");
			SetPrice(Global.Config.Upgrades.Bomb.Price.level3);			
		}
	}

}
