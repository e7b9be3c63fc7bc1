/*
 * A UI window exposes a read-only animated status, such as Showing or Hidden.
 */
using UnityEngine;
using UI.Help;

public interface IUIWindow
{
	UIAnimatedWindowStatus status { get; }
}
