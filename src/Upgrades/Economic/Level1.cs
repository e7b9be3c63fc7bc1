/*
 * Sets the first economic icon's localized description and configured price.
 */
using UnityEngine;

namespace Upgrades.Economic
{
	public class Level1 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Economic_1");
			SetPrice(Global.Config.Upgrades.Economic.Price.level1);			
		}
	}
}
