/*
 * Sets PlaceController.salePercents to the configured percent of each owned refund level, and
 * Reset restores the level0 percent.
 */
using UnityEngine;
using Buildings;

namespace Upgrades.Economic
{
	public class RefundUpgrade : Upgrade
	{
		public RefundUpgrade() 
		{
			Setup("Refund");
		}
		
		protected override void Level0()
		{
			// Level0 is owned by default when no level is saved, so the base percent applies on
			// first use.
			PlaceController.salePercents = Global.Config.Upgrades.Refund.Percents.level0;
		}
		
		protected override void Level1()
		{
			PlaceController.salePercents = Global.Config.Upgrades.Refund.Percents.level1;
		}
		
		protected override void Level2()
		{
			PlaceController.salePercents = Global.Config.Upgrades.Refund.Percents.level2;
		}
		
		protected override void Level3()
		{
			PlaceController.salePercents = Global.Config.Upgrades.Refund.Percents.level3;
		}
		
		public override void Reset()
		{	
			Level0();
		}
	}
}
