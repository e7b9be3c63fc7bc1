/*
 * Turns mouse wheel movement into zoom steps: each frame the wheel moves back sends +0.1 and
 * forward sends -0.1.
 */
using UnityEngine;

public class UIPinchZoomController : MonoBehaviour {

    public System.Action<float> OnPinchZoomEvent;

	void Update () {
		if(Input.GetAxis("Mouse ScrollWheel") < 0) { // back
			OnPinchZoom(0.1f);
		} else if(Input.GetAxis("Mouse ScrollWheel") > 0) { // forward
			OnPinchZoom(-0.1f);
		}
	}

	protected virtual void OnPinchZoom(float _zoomDelta) {
		if(OnPinchZoomEvent != null) OnPinchZoomEvent(_zoomDelta);
	}
}
