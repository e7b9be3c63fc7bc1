/*
 * Runs the instant ElectricShock bonus. When it is charged and enemies exist, one press damages
 * every enemy. It reports use through OnBonusSet, then clears bonusSet and starts recharging right
 * away, without entering Selected. Upgrade level 1 stores a fractional recharge cut that levels 2
 * and 3 reuse, unless their time is set manually in config.
 */
using UnityEngine;
using NewUnits;
using System.Collections.Generic;

namespace Bonuses
{
	public class ElectricShock : Bonus 
	{
		protected float damage = 5;
		
		private static ElectricShock _instance;

		protected SoundEffects.Sound electricSound;
		/// <summary>
		/// Fraction cut from recharge time. It stays 0 until UpgradeToLevel1 runs.
		/// </summary>
		private float _level1Upgrade;
		
		protected List<EnemyUnit> enemyUnits
		{
			get
			{
				return MonoSingleton<UnitsController>.GetInstance().enemyUnits;
			}
		}
		
		public static ElectricShock GetInstance()
		{
			if (_instance == null)
				_instance = FindObjectOfType<ElectricShock>();
			return _instance;
		}
		
		protected override void Awake()
		{
			bonusID = "Bonus_ElectricShock";
			
			base.Awake();
			
			electricSound = sound.Load("SND_HUD_Electric_Shock");
		}
		
		protected override void SetupBonus()
		{
			SetType(BonusType.ElectricShock);
			UpgradeToLevel0();
		}
		
		public override void UpgradeToLevel0()
		{
			damage = Global.Config.Upgrades.ElectricShock.Damage.level0;
			reactivationTime = Global.Config.Upgrades.ElectricShock.RechargingTime.level0;
			SetLevel(0);
		}
		
		public override void UpgradeToLevel1()
		{
			damage = Global.Config.Upgrades.ElectricShock.Damage.level1;
			_level1Upgrade = Global.Config.Upgrades.ElectricShock.RechargingTime.level1_Percents;
			// Example: a level 0 time of 20 s with a fraction of 0.25 gives 20 - 5 = 15 s.
			reactivationTime =  Global.Config.Upgrades.ElectricShock.RechargingTime.level0 - Global.Config.Upgrades.ElectricShock.RechargingTime.level0 * _level1Upgrade;
			SetLevel(0);
		}
		
		public override void UpgradeToLevel2()
		{
			damage = Global.Config.Upgrades.ElectricShock.Damage.level2;
			// When the manual flag is set, reactivationTime is left unchanged here. If level 1 was
			// never applied, the fraction is 0 and the full level 2 time is used.
			if (!Global.Config.Upgrades.ElectricShock.RechargingTime.level2_ManuallySet)
				reactivationTime =  Global.Config.Upgrades.ElectricShock.RechargingTime.level2 - Global.Config.Upgrades.ElectricShock.RechargingTime.level2 * _level1Upgrade;
			SetLevel(1);
		}
		
		public override void UpgradeToLevel3()
		{
			damage = Global.Config.Upgrades.ElectricShock.Damage.level3;
			if (!Global.Config.Upgrades.ElectricShock.RechargingTime.level3_ManuallySet)
				reactivationTime =  Global.Config.Upgrades.ElectricShock.RechargingTime.level3 - Global.Config.Upgrades.ElectricShock.RechargingTime.level3 * _level1Upgrade;
			SetLevel(2);
		}
		
		/// <summary>
		/// Replaces the base toggle. Units are hit first, then OnBonusSet logs the use and sets
		/// Set, after which bonusSet is cleared and the state moves straight to Charging.
		/// </summary>
		protected override void OnDown(tk2dUIItem _item)
		{
			if (!canActivateBonus || !canUseBonus)
				return;

			FindUnits();
			OnBonusSet();
			bonusSet = false;
			helpController.OnClickedElectricShockBonus();
			
			if (electricSound != null)
				electricSound.Play();
			
			SetState(State.Charging);
		}

		/// <summary>
		/// Requires at least one enemy, so a press with no enemies keeps the charge.
		/// </summary>
		protected override bool canUseBonus
		{
			get
			{
				return enemyUnits.Count > 0;
			}
		}

		private void FindUnits()
		{
			for (int i = 0, length = enemyUnits.Count; i < length; ++i)
			{
				var unit = enemyUnits[i];
				if (unit != null)
					unit.HitByElectricShock(1.2f, damage,this);
			}
		}
	}
}
