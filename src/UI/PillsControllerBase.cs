/*
 * Drives a list of pill widgets. SetScore activates the first score pills and deactivates the
 * rest, and HidePills deactivates every non-null pill.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UI
{
	public class PillsControllerBase<T>: MonoBehaviourAG where T : PillBase
	{
		public List<T> pills = new List<T>();

		protected virtual void Awake()
		{
		}

		public virtual void ShowPills(int _numPills)
		{
			for (int i = 0; i < pills.Count; i++)
				pills[i].SetHidden(i < _numPills);
		}

		
		public void SetScore(int _score)
		{
			// Accepted scores run from 0 to the pill count. For example, 2 with three pills
			// activates pills 0 and 1.
			if (_score < 0 || _score > pills.Count)
			{
				Debug.Log("Error, invalid score " + _score);
				return;
			}

			for (int i = 0; i < pills.Count; i++)
				pills[i].SetActive(i < _score);
		}
		
		public void HidePills()
		{
			foreach (var pill in pills)
			{
				if (pill != null)
					pill.SetActive(false);
			}
		}
	}
}
