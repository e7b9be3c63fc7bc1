using UnityEngine;

namespace MelleNex
{
	/// <summary>
	/// Google Analytics screen tracking. The screen shown last is kept and logged; nothing is sent.
	/// </summary>
	public class GAI : GoogleAnalytics<GAI>
	{
		public string screenName { get; private set; }

		public void LogScreen(string _screenName)
		{
			screenName = _screenName;
			Debug.Log("GAI: screen " + _screenName);
		}
	}
}
