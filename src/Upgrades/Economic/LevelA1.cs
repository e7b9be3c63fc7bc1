/*
 * Sets the A1 economic icon's localized description and configured price.
 */
using UnityEngine;

namespace Upgrades.Economic
{
	public class LevelA1 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Economic_A1");
			SetPrice(Global.Config.Upgrades.Economic.Price.levelA1);			
		}
	}
}
