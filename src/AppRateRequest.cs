using UnityEngine;

public class AppRateRequest
{

	//Request for rating app
	public static void RequestUserToRateTheApp(string title, string message, string remindme, string review, string dont)
	{
		#if UNITY_ANDROID
		AppRate.showPromise(title, message, remindme, review, dont);
		#elif UNITY_WP8
		AppRate.RequestRatingsReviewDialog(title, message, review, remindme, dont);
		#endif
	}
}
