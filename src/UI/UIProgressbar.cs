/*
 * Shows progress by scaling a sprite's width to a fraction, clamped to 0..1, of its first-seen
 * width.
 */
using UnityEngine;

namespace UI {
	public class UIProgressbar : MonoBehaviourAG {
        public tk2dSprite content = null;
		
        bool _scaleAssigned = false;
        Vector2 spriteInitScale;
        float _value = 0;

		public float value {
			get { return _value; }
			set {
				// Without a sprite the value is not stored either.
				if(content == null) return;

				_value = Mathf.Clamp01(value);

                // Width is captured once, before any scaling, so setting 0.5 on a width-4 sprite
                // gives 2, and a later 1 gives 4 again rather than 2.
                if(!_scaleAssigned) {
                    spriteInitScale = content.scale;
                    _scaleAssigned = true;
                }

                Vector3 _scale = content.scale;
                _scale.x = spriteInitScale.x * _value;
				content.scale = _scale;
			}
		}

		protected virtual void Awake() {
            value = 0f;
		}
	}
}
