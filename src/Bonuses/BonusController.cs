/*
 * Keeps the bonus slots and sets their availability once, in Start. A switch on the level name
 * enables or disables slots first. Wave restrictions then disable the bomb, shock or adrenaline
 * slots (0, 1 and 2). Slot 3 is then set from the persisted shop flag, and finally forced on when
 * the debug all-levels-unlocked flag is set. Each later step overrides the earlier ones.
 */
using UnityEngine;
using Waves;
using UI.AboutLevel;

namespace Bonuses
{
	public class BonusController : MonoSingleton<BonusController> 
	{
		private const string _activateShopForMediumHardKey = "BC_ActivateShopForMediumHardKey";
		
		public Bonus[] bonuses;
		public const int numBonuses = 3;
		
		/// <summary>
		/// True when any bonus is Selected or Set; Bonus.OnDown uses this to allow only one bonus
		/// at a time.
		/// </summary>
		public bool bonusActive
		{
			get
			{
				if (bonuses == null)
					return false;
				
				foreach (var bonus in bonuses)
				{
					if (bonus == null)
						continue;
					
					if (bonus.waitingForUse)
						return true;
				}
				
				return false;
			}
		}

		/// <summary>
		/// Persisted in PlayerPrefs and false while the key is missing.
		/// </summary>
		public static bool shouldActivateShopForMediumHard
		{
			get
			{
				return PlayerPrefs.GetInt(_activateShopForMediumHardKey) == 1;
			}
			set
			{
				PlayerPrefs.SetInt(_activateShopForMediumHardKey, value ? 1 : 0);
			}
		}

		protected WaveConfig waveConfig
		{
			get
			{
				return WaveConfig.GetInstance();
			}
		}

		void Start()
		{
			RestrictBonuses();
		}

		/// <summary>
		/// The range is inclusive: (0, numBonuses) touches ids 0 through 3.
		/// </summary>
		public void SetBonusesActive(int _from, int _to, bool _active)
		{
			for (int i = _from; i <= _to; ++i)
			{
				SetBonusActive(i, _active);
			}
		}
		
		/// <summary>
		/// Accepts ids from 0 to numBonuses inclusive. It returns null for an id outside that range
		/// or an empty slot, and otherwise returns the bonus it enabled or disabled.
		/// </summary>
		public Bonus SetBonusActive(int _id, bool _active)
		{
			if (bonuses == null || _id < 0 || _id > numBonuses)
				return null;
			
			var bonus = bonuses[_id];
			if (bonus == null)
				return null;
			
			if (_active)
				bonus.EnableBonus();
			else
				bonus.DisableBonus();

			return bonus;
		}

		private void RestrictBonuses()
		{
			switch (Levels.LevelController.GetInstance().levelName)
			{
			case "LevelConfig_1_Mouth":
				SetBonusesActive(0, numBonuses, false);
				break;
			case "LevelConfig_2_Larynx":
				SetBonusActive(0, true);
				break;
			case "LevelConfig_3_Lung":
				SetBonusesActive(0, 1, true);
				break;
			case "LevelConfig_4_Stomach":
				SetBonusesActive(0, 2, true);
				SetBonusActive(3, false);
				break;
			case "LevelConfig_1_Mouth_Medium":
			case "LevelConfig_1_Mouth_Hard":
				SetBonusActive(0, true);
				SetBonusesActive(1, 2, false);
				SetBonusActive(3, true);
				break;
			case "LevelConfig_2_Larynx_Medium":
			case "LevelConfig_2_Larynx_Hard":
				SetBonusesActive(0, 1, true);
				SetBonusActive(2, false);
				SetBonusActive(3, true);
				break;
			case "LevelConfig_3_Lung_Medium":
			case "LevelConfig_3_Lung_Hard":
				SetBonusesActive(0, numBonuses, true);
				break;
			case "LevelConfig_5_Kidney_Medium":
			case "LevelConfig_5_Kidney_Hard":
				SetBonusesActive(0, numBonuses, true);
				break;
			default:
				SetBonusesActive(0, numBonuses, true);
				break;
			}
			
			// Applied after the per-level switch, so a restriction disables a slot even where the
			// level enabled it.
			var restrictions = waveConfig.levelRestrictions.GetBonusesRestriction();
			foreach (var restriction in restrictions)
			{
				switch (restriction)
				{
				case GameRestriction.BonusLimits.Bomb:
					SetBonusActive(0, false);
					break;
				case GameRestriction.BonusLimits.ElectricShock:
					SetBonusActive(1, false);
					break;
				case GameRestriction.BonusLimits.Adrenaline:
					SetBonusActive(2, false);
					break;
				}
			}
			
			// Overrides whatever the level switch set for slot 3.
			AdjustHUDShop();
			if (AutoSerializedAsset<ConfigDebug>.Asset.allLevelsUnlocked)
				SetBonusActive(3, true);
		}


		private void AdjustHUDShop()
		{
			Debug.Log("AdjustHUDShop " + shouldActivateShopForMediumHard);
			SetBonusActive(3, shouldActivateShopForMediumHard);
		}
	}
}
