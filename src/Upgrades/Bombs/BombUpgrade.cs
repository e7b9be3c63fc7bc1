/*
 * Upgrade named Bomb that forwards each level step to the matching Bomb singleton method, skipping
 * it when there is no instance. Reset goes to level 0, and CanUseUpgrade logs and returns whether
 * a Bomb exists.
 */
using UnityEngine;
using Bonuses;

namespace Upgrades.Bombs
{
	public class BombUpgrade: Upgrade
	{
		public BombUpgrade()
		{
			Setup("Bomb");
		}
		
		protected Bomb bomb { get { return Bomb.GetInstance(); } }
		
		protected override void Level0()
		{
			if (bomb != null)
				bomb.UpgradeToLevel0();
		}
		
		protected override void Level1()
		{
			if (bomb != null)
				bomb.UpgradeToLevel1();
		}

		protected override void Level2()
		{
			if (bomb != null)
				bomb.UpgradeToLevel2();
		}

		protected override void Level3()
		{
			if (bomb != null)
				bomb.UpgradeToLevel3();
		}

		public override void Reset()
		{
			Level0();
		}

		public override bool CanUseUpgrade()
		{
			Debug.Log(name + " - CanUseUpgrade " + (bomb != null));
			return bomb != null;
		}
	}
}
