/*
 * Window animation phases: Showing and Hiding are transitions, Shown and Hidden are at rest.
 */
using UnityEngine;

public enum UIAnimatedWindowStatus
{
	Showing,
	Shown,
	
	Hiding,
	Hidden
}
