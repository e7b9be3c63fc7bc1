/*
 * Maps building-upgrade levels to fixed range and damage bonus fractions on PlaceController, and
 * Reset sets both back to zero.
 */
using UnityEngine;
using Buildings;

namespace Upgrades.BuildingUpgrades
{
	public class BuildingUpgrade : Upgrade
	{
		public BuildingUpgrade() 
		{
			Setup("BuildingUpgrade");
		}
		
		/// <summary>
		/// Each level assigns rather than adds, so if Level1 and A1 are both owned, damage ends at
		/// whichever ran last: 0.05 or 0.075.
		/// </summary>
		protected override void Level1()
		{
			PlaceController.rangeUpgrade = 0.05f;
			PlaceController.damageUpgrade = 0.05f;
		}
		
		protected override void LevelA1()
		{
			PlaceController.damageUpgrade = 0.075f;
		}
		
		protected override void LevelA2()
		{
			PlaceController.damageUpgrade = 0.15f;
		}
		
		protected override void LevelB1()
		{
			PlaceController.rangeUpgrade = 0.1f;
		}
		
		protected override void LevelB2()
		{
			PlaceController.rangeUpgrade = 0.2f;
		}
		
		public override void Reset()
		{
			PlaceController.rangeUpgrade = 0;
			PlaceController.damageUpgrade = 0;
		}
	}
}
