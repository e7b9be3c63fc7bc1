/*
 * Shows a level as GameObjects: Awake hides them all, then SetLevel lights every indicator whose
 * index is at or below the level.
 */
using UnityEngine;

public class UpgradeIndicator : MonoBehaviour
{
	public GameObject[] levels;
	public int level = 0;

	void Awake()
	{
		Assert.IsAssigned (levels);

		OnIndicator (
		(int _id, GameObject _indicator) => 
		{
			_indicator.SetActive(false);
		}
		);
	}

	public void IncreaseLevel()
	{
		if(level < levels.Length)
		{
			// Starting from level 0, the first call lights index 0 and leaves level at 1.
			SetLevel(level);
			level++;
		}
	}

	public void SetLevel(int _level)
	{
		// An out-of-range level is ignored and leaves the display unchanged.
		if (_level < 0 || _level >= levels.Length)
			return;
		
		level = _level;

		OnIndicator (
		(int _id, GameObject _indicator) => 
		{
			if(_id <= _level)
			{
				_indicator.SetActive(true);
			}
			else
			{
				_indicator.SetActive(false);
			}
		}
		);
	}
	
	public void OnIndicator(System.Action<int, GameObject> _action)
	{
		int i = 0;
		foreach(GameObject indicator in levels)
		{
			if(_action != null)
				_action.Invoke(i++, indicator);
		}
	}
}
