/*
 * Keeps the set of owned levels for one upgrade track, stores each level as a 0/1 flag in Storage
 * under a "name.LevelX" key, and replays the owned levels as game effects. A derived constructor
 * calls Setup first, which fixes name and loads the saved levels. UseUpgrades then runs the
 * matching virtual level method for each owned level. ReturnUpgrade and ReturnUpgrades delete
 * keys, call Reset and drop levels.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Upgrades
{
	public abstract class Upgrade 
	{
		/// <summary>
		/// Level0 to Level3 are numbered 0 to 3 and LevelA1 to LevelB2 4 to 7; storage keys use the
		/// member names, not the numbers.
		/// </summary>
		public enum Level
		{
			Level0 = 0,
			Level1,
			Level2,
			Level3,
			LevelA1,
			LevelA2,
			LevelB1,
			LevelB2
		}
		
		public string name; //you need to set it manualy in derived class constructor!
		
		protected abstract void Level1();
		public abstract void Reset();
		
		/// <summary>
		/// As a set, adding the same level twice keeps one entry.
		/// </summary>
		private HashSet<Level> _levels = new HashSet<Level>();
		
		protected Upgrade()
		{
		}
		
		public virtual bool CanUseUpgrade()
		{
			return true;
		}
		
		public void UseUpgrades()
		{
			if (!CanUseUpgrade())
			{
				return;
			}
			
			foreach (Level level in _levels)
			{
				UseUpgrades(level);
			}
		}
		
		/// <summary>
		/// Values outside the enum reach the default branch and apply nothing.
		/// </summary>
		protected virtual void UseUpgrades(Level _level)
		{
			Debug.Log("UseUpgrade " + name + "/" + _level);
			switch (_level)
			{
			case Level.Level0:
					Level0();
					break;
			case Level.Level1:
					Level1();
					break;
			case Level.Level2:
					Level2();
					break;
			case Level.Level3:
					Level3();
					break;	
			case Level.LevelA1:
					LevelA1();
					break;
			case Level.LevelA2:
					LevelA2();
					break;
			case Level.LevelB1:
					LevelB1();
					break;
			case Level.LevelB2:
					LevelB2();
					break;
			default: return;
			}
		}
		
		protected virtual void Level0(){}
		protected virtual void Level2(){}
		protected virtual void Level3(){}
		protected virtual void LevelA1(){}
		protected virtual void LevelA2(){}
		protected virtual void LevelB1(){}
		protected virtual void LevelB2(){}
		
		
		/// <summary>
		/// Example: Setup("Economic") with 1 stored under "Economic.LevelA1" loads LevelA1; if no
		/// level's flag is 1, it adds Level0 instead. Empty input returns early with name unset and
		/// no levels.
		/// </summary>
		public void Setup(string bonusID)
		{
			if (string.IsNullOrEmpty(bonusID))
			{
				Debug.LogWarning("bonusID not set!");
				return;
			}
			
			name = bonusID;
			
			bool noSaves = true;
			foreach (Level level in System.Enum.GetValues(typeof(Level)))
			{
				string key = GetLevelKey(level);
				int data = Storage.GetInt(key, 0);
				if (data == 1)
				{
					AddLevel(level);
					noSaves = false;
				}
			}
			if (noSaves)
			{
				AddLevel("0");
			}
		}
		
		
		
		public Level GetLevelFromString(string level)
		{
			// Case-insensitive, so "a1" and "A1" both give LevelA1; Enum.Parse throws
			// ArgumentException for text that names no member.
			return (Level)System.Enum.Parse(typeof(Level), "Level" + level, true);
		}
		
		
		public string GetLevelKey(string level)
		{
			return GetLevelKey(GetLevelFromString(level));
		}
		
		/// <summary>
		/// Uses the member name, e.g. name "Refund" with Level2 gives "Refund.Level2".
		/// </summary>
		public string GetLevelKey(Level level)
		{
			return this.name + "." + level;
		}
		
		public void AddLevel(string level)
		{
			Level _level = GetLevelFromString(level);
			AddLevel(_level);
		}
		
		public void AddLevel(Level level)
		{
			_levels.Add(level);
		}
		
		/// <summary>
		/// The flag is written to Storage, so Setup loads this level again on a later run.
		/// </summary>
		public void SaveUpgrade(string level)
		{
			string levelKey = GetLevelKey(level);
			Storage.SetInt(levelKey, 1);
			AddLevel(level);
		}
		
		/// <summary>
		/// Reset runs between deleting the keys and clearing the set, and the set ends empty,
		/// without Level0.
		/// </summary>
		public void ReturnUpgrades()
		{
			foreach (Level level in _levels)
			{
				string levelKey = GetLevelKey(level);
				Storage.DeleteKey(levelKey);
			}
			
			Reset ();
			
			_levels.Clear();
		}
		
		/// <summary>
		/// Deletes only the matching level's key, but Reset undoes the effects of every level; the
		/// levels still owned act again only on the next UseUpgrades.
		/// </summary>
		public void ReturnUpgrade(string level)
		{
			Level _level = GetLevelFromString(level);
			
			foreach (Level _levelInLevels in _levels)
			{
				if (_level != _levelInLevels)
				{
					continue;
				}
				string levelKey = GetLevelKey(_levelInLevels);
				Storage.DeleteKey(levelKey);
			}
			
			Reset ();
			
			_levels.Remove(_level);
		}
		
		public override string ToString ()
		{
			string text =  "Bonus: " + name + "\n";
			foreach (Level level in _levels)
			{
				text += "Bought level " + level + "\n";
			}
			
			return text;
		}
	}
}
