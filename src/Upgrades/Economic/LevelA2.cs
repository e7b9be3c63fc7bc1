/*
 * Sets the A2 economic icon's localized description and configured price.
 */
using UnityEngine;

namespace Upgrades.Economic
{
	public class LevelA2 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Economic_A2");
			SetPrice(Global.Config.Upgrades.Economic.Price.levelA2);			
		}
	}
}
