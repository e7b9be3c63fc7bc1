/*
 * Transition that also grows or shrinks scale alongside the slide over the same duration.
 */
using UnityEngine;

public class UITransitionWithScale : UITransitionBase {
    public UITransitionWithScale() { }
    public UITransitionWithScale(Vector2 _min, Vector2 _max, float _duration = 0.5f) : base(_min, _max, _duration) { }

    /// <summary>
    /// Extra overloads, not overrides, so calls through the base two-argument Show and Hide slide
    /// without scaling.
    /// </summary>
    public void Show(Vector3 initScale, System.Action<Vector2> _onLerp, System.Action<Vector3> _onScaleLerp, System.Action _onShown) {
        base.Show(_onLerp, _onShown);
        // Scale runs as a separate easing from zero to initScale with no end callback, so only the
        // position easing signals completion.
        MonoSingletonPersistent<Ease>.GetInstance().Vector3(Vector3.zero, initScale, duration, EaseType.Out, _onScaleLerp, null, false);
    }
		
	public void Hide(Vector3 initScale, System.Action<Vector2> _onLerp, System.Action<Vector3> _onScaleLerp, System.Action _onHidden) {
        base.Hide(_onLerp, _onHidden);
        MonoSingletonPersistent<Ease>.GetInstance().Vector3(initScale, Vector3.zero, duration, EaseType.In, _onScaleLerp, null, false);
    }
}
