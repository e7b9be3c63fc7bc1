/*
 * Swaps a button between its active and inactive sprites and records which one is showing; Awake
 * starts it active.
 */
using UnityEngine;

namespace UI {
	public class UIDeactivableButton : MonoBehaviourAG {
		public tk2dSprite activeSprite = null;
		public tk2dSprite inactiveSprite = null;
		
		public bool isDeactivated { get; private set; }
		
		void Awake() {
			SetDeactivated(false);
		}
		
		public virtual void SetDeactivated(bool _deactivated) {
			// With either sprite unassigned nothing changes, isDeactivated included.
			if(activeSprite == null || inactiveSprite == null) return;
			
			activeSprite.SetActive(!_deactivated);
			inactiveSprite.SetActive(_deactivated);
			
			isDeactivated = _deactivated;
		}
	}
}
