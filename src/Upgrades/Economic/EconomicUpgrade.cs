/*
 * Applies economic levels: Level1 grants the player a configured amount of oxygen, A levels raise
 * the percent of extra oxygen from enemy units, and B levels raise it from oxygen buildings.
 */
using UnityEngine;
using Buildings;
using NewUnits;

namespace Upgrades.Economic
{
	public class EconomicUpgrade : Upgrade
	{
		public EconomicUpgrade() 
		{
			Setup("Economic");
		}
		
		/// <summary>
		/// Runs on every UseUpgrades call, and Reset does not take this oxygen back.
		/// </summary>
		protected override void Level1()
		{
			Singleton<Player>.GetInstance().AddOxygen(Global.Config.Upgrades.Economic.Oxygen.level1);
		}
		
		protected override void LevelA1()
		{
			// += stacks onto the current static value; Reset returns both percents to zero.
			EnemyUnit.oxygenAdditionUpgradePercents += Global.Config.Upgrades.Economic.Oxygen.FromUnits.levelA1;
		}
		
		protected override void LevelA2()
		{
			EnemyUnit.oxygenAdditionUpgradePercents += Global.Config.Upgrades.Economic.Oxygen.FromUnits.levelA2;
		}
		
		protected override void LevelB1()
		{
			OxygenBuilding.oxygenAdditionUpgradePercents += Global.Config.Upgrades.Economic.Oxygen.FromBuildings.levelB1;
		}
		
		protected override void LevelB2()
		{
			OxygenBuilding.oxygenAdditionUpgradePercents += Global.Config.Upgrades.Economic.Oxygen.FromBuildings.levelB2;
		}
		
		public override void Reset()
		{
			EnemyUnit.oxygenAdditionUpgradePercents = 0;
			OxygenBuilding.oxygenAdditionUpgradePercents = 0;
		}
	}
}
