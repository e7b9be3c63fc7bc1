using UnityEngine;

/// <summary>
/// The store rating request of UIRating. DidRate is kept in PlayerPrefs; ForceReview opens the
/// store page, which here is only logged.
/// </summary>
public static class ReviewRequest
{
	public const string didRateKey = "RR_DidRate";

	public static bool DidRate
	{
		get { return PlayerPrefs.GetInt(didRateKey, 0) == 1; }
		set { PlayerPrefs.SetInt(didRateKey, value ? 1 : 0); }
	}

	public static void ForceReview()
	{
		Application.OpenURL(Global.ConfigBase.itunesLink);
	}
}
