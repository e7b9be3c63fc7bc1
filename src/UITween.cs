/*
 * Abstract base for press-style scale tweens, holding the pressed and released scales, the tween
 * length and a status that subclasses move through showing and hiding.
 */
using UnityEngine;

public abstract class UITween : MonoBehaviourAG {
    protected UITween() {

    }
	
	//
	// PUBLIC
	//
	public TweenStatus status { get; protected set; }
	
	public enum TweenStatus {
		None,
		Hide,
		Hidden,
		Show,
		Shown
	}
	
	public Vector3 onDownScale = new Vector3(0.95f, 0.95f, 0.95f);
	public Vector3 onUpScale = new Vector3(1f, 1f, 1f);
	public float tweenDuration = 0.05f;
	
	public abstract void Show();
	public abstract void Hide();		
	
	//
	// VIRTUAL
	//
	protected virtual void Awake() {
	}
	
	protected virtual void Update () {
		
	}
}
