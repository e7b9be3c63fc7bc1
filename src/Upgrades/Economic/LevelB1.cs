/*
 * Sets the B1 economic icon's localized description and configured price.
 */
using UnityEngine;

namespace Upgrades.Economic
{
	public class LevelB1 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Economic_B1");
			SetPrice(Global.Config.Upgrades.Economic.Price.levelB1);			
		}
	}
}
