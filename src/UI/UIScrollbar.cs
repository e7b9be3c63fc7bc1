/*
 * Scrollbar that maps a touch to world space through an assigned camera at the button's depth;
 * without a camera every click maps to the origin.
 */
using UnityEngine;

namespace UI {
	public class UIScrollbar : tk2dUIScrollbar {
		public Camera parentCamera = null;
		
		override protected Vector3 CalculateClickWorldPos(tk2dUIItem btn) {
			if(parentCamera == null) return Vector3.zero;
			
			Vector2 screenPos = btn.Touch.position;
			Vector3 worldPos = parentCamera.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, btn.transform.position.z - parentCamera.transform.position.z));
			worldPos.z = btn.transform.position.z;
			return worldPos;
		}
	}
}
