/*
 * Forwards each owned level to the ElectricShock instance, and applies nothing when no instance
 * exists.
 */
using UnityEngine;
using Bonuses;

namespace Upgrades.Electroshock
{
	public class ElectroshockUpgrade : Upgrade
	{
		public ElectroshockUpgrade() 
		{
			Setup("Electroshock");
		}
		
		protected ElectricShock electroshock
		{
			get { return ElectricShock.GetInstance(); }
		}
		
		/// <summary>
		/// Reset calls this directly and bypasses CanUseUpgrade, so each level method checks the
		/// instance itself.
		/// </summary>
		protected override void Level0()
		{
			if (electroshock != null)
			{
				electroshock.UpgradeToLevel0();
			}
		}

		
		protected override void Level1()
		{
			if (electroshock != null)
			{
				electroshock.UpgradeToLevel1();
			}
		}
		
		protected override void Level2()
		{
			if (electroshock != null)
			{
				electroshock.UpgradeToLevel2();
			}
		}
		
		protected override void Level3()
		{
			if (electroshock != null)
			{
				electroshock.UpgradeToLevel3();
			}
		}
		
		public override void Reset()
		{
			Level0();
		}

		/// <summary>
		/// Logs the check and returns false without an instance, which makes UseUpgrades skip every
		/// level.
		/// </summary>
		public override bool CanUseUpgrade()
		{
			Debug.Log(name + " - CanUseUpgrade " + (electroshock != null));
			return electroshock != null;
		}
	}
}
