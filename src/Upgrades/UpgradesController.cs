/*
 * Holds one Upgrade per track, keyed by its name, and routes the tiles' save and return calls to
 * them. Each track is built in Awake and loads its saved levels from Storage there. UseUpgrades
 * applies every track's owned levels and then fires OnUpgradesUsed once. ResetUpgrades undoes the
 * effects without touching saved levels.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Upgrades.Adrenalines;
using Upgrades.Bombs;
using Upgrades.BuildingUpgrades;
using Upgrades.Economic;
using Upgrades.Electroshock;

namespace Upgrades
{
	public class UpgradesController : MonoSingletonPersistent<UpgradesController>
	{
		protected Dictionary<string, Upgrade> upgrades = new Dictionary<string, Upgrade>();
		/// <summary>
		/// The handlers fire once: UseUpgrades removes them after calling them.
		/// </summary>
		public System.Action OnUpgradesUsed;
		
		protected override void Awake()
		{
			base.Awake();
			// Each constructor calls Setup, so saved levels load during this Awake.
			RegisterUpgrade(new AdrenalineUpgrade());
			RegisterUpgrade(new BombUpgrade());
			RegisterUpgrade(new ElectroshockUpgrade());
			RegisterUpgrade(new BuildingUpgrade());
			RegisterUpgrade(new RefundUpgrade());
			RegisterUpgrade(new EconomicUpgrade());
		}
		
		/// <summary>
		/// A later registration with the same name replaces the earlier one.
		/// </summary>
		public void RegisterUpgrade(Upgrade _upgrade)
		{
			if (_upgrade == null)
			{
				return;
			}
			
			upgrades[_upgrade.name] = _upgrade;
		}
		
		public void SaveUpgrade(string _bonusID, string _level)
		{
			Upgrade upgrade = GetUpgrade(_bonusID);
			if (upgrade == null)
			{
				return;
			}
			
			upgrade.SaveUpgrade(_level);
		}
		
		public void ReturnUpgrades(string _bonusID)
		{
			Upgrade upgrade = GetUpgrade(_bonusID);
			if (upgrade == null)
			{
				return;
			}
			
			upgrade.ReturnUpgrades();
		}
		
		public void ReturnUpgrade(string _bonusID, string _level)
		{
			Upgrade upgrade = GetUpgrade(_bonusID);
			if (upgrade == null)
			{
				return;
			}
			
			upgrade.ReturnUpgrade(_level);
		}
		
		public Upgrade GetUpgrade(string _name)
		{
			Upgrade upgrade = null;
			// An unknown name logs a warning and returns null, and the methods above then do
			// nothing.
			if (!upgrades.TryGetValue(_name, out upgrade))
			{
				Debug.LogWarning("Unable to get upgrade " + _name + "!");
				return null;
			}
			
			return upgrade;
		}
		
		public void UseUpgrades()
		{
			foreach (var _upgrade in upgrades)
			{
				if (_upgrade.Value == null)
				{
					continue;
				}
				
				_upgrade.Value.UseUpgrades();
			}
			
			if (OnUpgradesUsed != null)
			{
				OnUpgradesUsed();
				
				// Removes every handler in the invocation list, so a listener must subscribe again
				// to hear the next UseUpgrades.
				foreach(Delegate d in OnUpgradesUsed.GetInvocationList())
				{
					OnUpgradesUsed -= d as Action;
				}
			}
		}
		
		/// <summary>
		/// Only Reset is called; owned levels and their Storage keys remain, so the next
		/// UseUpgrades applies them again.
		/// </summary>
		public void ResetUpgrades ()
		{
			foreach (var _upgrade in upgrades)
			{
				if (_upgrade.Value == null)
				{
					continue;
				}
				
				_upgrade.Value.Reset();
			}
		}
	}
}
