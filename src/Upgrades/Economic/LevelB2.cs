/*
 * Sets the B2 economic icon's localized description and configured price.
 */
using UnityEngine;

namespace Upgrades.Economic
{
	public class LevelB2 : UpgradeIcon
	{
		protected override void Setup()
		{
			SetDescription("UP_Economic_B2");
			SetPrice(Global.Config.Upgrades.Economic.Price.levelB2);			
		}
	}
}
