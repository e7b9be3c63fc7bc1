/*
 * Upgrade named Adrenaline that forwards each level step to the matching method on the Adrenaline
 * singleton. Every step does nothing when no instance exists. Reset returns it to level 0, and
 * CanUseUpgrade logs and reports whether the instance exists.
 */
using UnityEngine;
using Bonuses;

namespace Upgrades.Adrenalines
{
	public class AdrenalineUpgrade: Upgrade
	{
		public AdrenalineUpgrade()
		{
			Setup("Adrenaline");
		}
		
		protected Adrenaline adrenaline { get { return Adrenaline.GetInstance(); } }
		
		protected override void Level0()
		{
			if (adrenaline != null)
				adrenaline.UpgradeToLevel0();
		}
		
		protected override void Level1()
		{
			if (adrenaline != null)
				adrenaline.UpgradeToLevel1();
		}
		
		protected override void Level2()
		{
			if (adrenaline != null)
				adrenaline.UpgradeToLevel2();
		}

		protected override void Level3()
		{
			if (adrenaline != null)
				adrenaline.UpgradeToLevel3();
		}

		public override void Reset()
		{
			Level0();
		}

		public override bool CanUseUpgrade()
		{
			Debug.Log(name + " - CanUseUpgrade " + (adrenaline != null));
			return adrenaline != null;
		}
	}
}
