/*
 * Generic persistent singleton base whose overridable GetGoogleAnalyticsID supplies the tracking
 * ID string.
 */
using UnityEngine;

public class GoogleAnalytics<T> : MonoSingletonPersistent<T> where T : IMonoSingleton
{
	#region Main
	
	private void Start()
	{
	}
	
	#endregion
	
	#region Google Analytics
	
	public virtual string GetGoogleAnalyticsID()
	{
		return "UA-XXXXXXXX-X";
	}
	
	#endregion
}
