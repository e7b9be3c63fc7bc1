/*
 * Scales an object up when shown and back down when hidden, the shown size being onUpScale times
 * the DPI scale and the 2D camera's orthographic size. Show and Hide each start a coroutine that
 * lerps the scale frame by frame, firing a callback before and after.
 */
using UnityEngine;
using System.Collections;

public class UITweenAdjustedByDPI : UITween {
    public UITweenAdjustedByDPI() {

    }
	
	public Transform scaledObject = null;
	
	public System.Action OnShow = null;
	public System.Action OnHide = null;
	public System.Action OnShown = null;
	public System.Action OnHidden = null;
		
	protected override void Awake () {
		base.Awake();
		
		// Starts at the down scale in Hidden status, so the first Show is accepted.
		localScale = onDownScale;
		status = TweenStatus.Hidden;
	}
	
	public override void Show () {
		// Show is ignored while showing, shown or hiding; Hide runs only from Shown, so a Hide
		// during the show tween is dropped.
		if(status != TweenStatus.Hidden && status != TweenStatus.None) return;
		
		_OnShow();
		status = TweenStatus.Show;
		
		StartCoroutine(LerpVectors(localScale, onUpScaleAdjusted, tweenDuration, EaseType.In, delegate(Vector3 _currScale) {
			localScale = _currScale;
		}, delegate() {
			status = TweenStatus.Shown;
			// Sets the exact target at the end rather than relying on the last lerp step.
			localScale = onUpScaleAdjusted;
			_OnShown();
		}));
	}
	
	public override void Hide () {
		if(status != TweenStatus.Shown) return;

		_OnHide();
		status = TweenStatus.Hide;
		
		StartCoroutine(LerpVectors(localScale, onDownScale, tweenDuration, EaseType.Out, delegate(Vector3 _currScale) {
			localScale = _currScale;
		}, delegate() {
			status = TweenStatus.Hidden;
			localScale = onDownScale;
			_OnHidden();
		}));
	}
	
	virtual protected void _OnShow() {
		if(OnShow != null) OnShow();
	}
	
	virtual protected void _OnHide() {
		if(OnHide != null) OnHide();
	}
	
	virtual protected void _OnShown() {
		if(OnShown != null) OnShown();
	}
	
	virtual protected void _OnHidden() {
		if(OnHidden != null) OnHidden();
	}
	
	protected Vector3 onUpScaleAdjusted {
		get { return onUpScale * dpiScale; }
	}
	
	virtual protected float dpiScale {
		get { 
			float dpiScale = DPI.scale;
			if(dpiScale < 1.5f) {
				dpiScale *= 1f;
			}

            // With DPI scale 2 and orthographic size 5, onUpScale (1,1,1) becomes (10,10,10).
            return MonoSingleton<Camera2D>.GetInstance().orthographicSize * dpiScale;
        }		
	}	
	
	public Vector3 localScale {
		get {
			// Falls back to this object's own transform when no scaledObject is assigned.
			if(scaledObject != null) return scaledObject.localScale;
			return transform.localScale;
		}
		set {
			if(scaledObject != null) scaledObject.localScale = value;
			else transform.localScale = value;
		}
	}
	
	protected IEnumerator LerpVectors(Vector3 start, Vector3 end, float timer, EaseType easeType, System.Action<Vector3> OnEase, System.Action OnEaseEnd) {
		if(OnEase == null) yield break;
		
		float t = 0;
		while(t < 1) {
		    // Each frame adds deltaTime / timer, so with timer 0.05 and 0.01 s frames the loop
		    // runs about five frames, and t may pass 1 on the last one.
		    t += Independent.Timer.deltaTime * (1.0f / timer);
			OnEase(Vector3.Lerp(start, end, Ease.EaseProcess(t, easeType)));

			yield return null;
		}
		
		if(OnEaseEnd != null) {
			// An exception in the end callback is logged instead of escaping the coroutine.
			try {
				OnEaseEnd();
			} catch(System.Exception e) {
				Debug.LogError("Caught exception + " + e + " in method _Alpha!");
			}
			
		}
	}
}
