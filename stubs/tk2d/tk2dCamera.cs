// Stand-in for 2D Toolkit (tk2d): the UI camera (the camera whose view takes touches for tk2d's UI items)
// and the camera anchor (keeps which camera an object is anchored to; nothing is laid out here).
using UnityEngine;

public class tk2dUICamera : MonoBehaviour
{
	/// <summary>The camera on the same object.</summary>
	public Camera HostCamera { get { return GetComponent<Camera>(); } }
}

public class tk2dCameraAnchor : MonoBehaviour
{
	public Camera AnchorCamera;
}
