using UnityEngine;

/// <summary>
/// The player's resources. Lives and oxygen belong to the level being played and are set by each
/// level's WaveConfig through Set. Pills, total pills and diamonds outlast a run: they are read from
/// and written to PlayerPrefs on every access, so PlayerPrefs.DeleteAll resets them too. Nothing is
/// raised when a value changes; the UI polls.
/// </summary>
public class Player : Singleton<Player>
{
	public const string pillsKey = "PL_Pills";
	public const string totalPillsKey = "PL_TotalPills";
	public const string diamondsKey = "PL_Diamonds";

	/// <summary>
	/// The pill count shown and spent while ConfigDebug.pillsUnlimited is set.
	/// </summary>
	public const int unlimitedPills = 999;

	/// <summary>
	/// Building damage grows as characteristic falls below 1 (Building.damageMultiplier).
	/// </summary>
	public class Sanity
	{
		public float characteristic = 1f;
	}

	public float lives;
	public float oxygen;
	public Sanity sanity = new Sanity();

	protected ConfigDebug configDebug { get { return AutoSerializedAsset<ConfigDebug>.Asset; } }

	/// <summary>
	/// Pills to spend on upgrades. With ConfigDebug.pillsUnlimited the count reads as
	/// unlimitedPills and spending leaves the saved count alone.
	/// </summary>
	public int pills
	{
		get
		{
			if (configDebug.pillsUnlimited)
				return unlimitedPills;
			return PlayerPrefs.GetInt(pillsKey, 0);
		}
		set
		{
			if (configDebug.pillsUnlimited)
				return;
			PlayerPrefs.SetInt(pillsKey, value);
		}
	}

	/// <summary>
	/// All pills ever earned, whatever was spent; UIAboutLevel compares it with a level's
	/// recommended count.
	/// </summary>
	public int totalPills
	{
		get { return PlayerPrefs.GetInt(totalPillsKey, 0); }
		set { PlayerPrefs.SetInt(totalPillsKey, value); }
	}

	/// <summary>
	/// Until diamonds are first saved, the count is ConfigDebug.startingDiamonds.
	/// </summary>
	public int diamonds
	{
		get { return PlayerPrefs.GetInt(diamondsKey, configDebug.startingDiamonds); }
		set { PlayerPrefs.SetInt(diamondsKey, value); }
	}

	/// <summary>
	/// Starting values of a level: lives first, then oxygen.
	/// </summary>
	public void Set(float _lives, float _oxygen)
	{
		lives = _lives;
		oxygen = _oxygen;
	}

	public void AddOxygen(float _oxygen)
	{
		oxygen += _oxygen;
	}

	public bool IsDead()
	{
		return lives <= 0;
	}
}
