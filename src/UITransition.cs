/*
 * Transition with a default half-second duration and two shared presets, one rising from below to
 * the origin and one sliding in from the left.
 */
using UnityEngine;

public class UITransition : UITransitionBase {
	public UITransition(Vector2 _min, Vector2 _max, float _duration = 0.5f) : base(_min, _max, _duration) { }

    public static UITransition FromBottomToTop = new UITransition(new Vector2(0, -1.518895f), new Vector2(0, 0), 0.5f);
    public static UITransition FromLeftToCenter = new UITransition(new Vector2(-2, 0), new Vector2(0, 0), 0.5f);
}
