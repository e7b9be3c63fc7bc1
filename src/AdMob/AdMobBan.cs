/*
 * Enumerates ad sizes and nine screen anchors; values count from zero in declared order.
 */
using UnityEngine;

namespace AdMob
{
	public enum AdType
	{
		IAB_LEADERBOARD,
		BANNER,
		AUTO,
		IAB_BANNER,
		IAB_MRECT,
		IAB_WIDE_SKYSCRAPER
	}

	public enum AdAnchor
	{
		LowerLeft,
		LowerCenter,
		LowerRight,
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight
	}
}
