/*
 * A slide between two positions over a duration, run through the shared easer: Show eases min to
 * max with ease-out, Hide eases max to min with ease-in, each reporting every step and the end
 * through callbacks.
 */
using UnityEngine;

public class UITransitionBase : ITransition {
	
	//
	// PUBLIC
	//
	
	// PROPERTIES
	public Vector2 min { get; set; }
	public Vector2 max { get; set; }
	public float duration  { get; set; }
	
	// CONSTRUCTOR
	public UITransitionBase() { }
	public UITransitionBase(Vector2 _min, Vector2 _max, float _duration) {
		min = _min;
		max = _max;
		duration = _duration;
	}
	
	//
	// VIRTUAL
	//
	virtual public void Show(System.Action<Vector2> _onLerp, System.Action _onShown) {
		MonoSingletonPersistent<Ease>.GetInstance().Vector(min, max, duration, EaseType.Out, _onLerp, _onShown, false);
	}
		
	virtual public void Hide(System.Action<Vector2> _onLerp, System.Action _onHidden) {
		MonoSingletonPersistent<Ease>.GetInstance().Vector(max, min, duration, EaseType.In, _onLerp, _onHidden, false);
	}
}
