/*
 * Base class for count buttons that switch between an inactive and an active look when the count
 * reaches a threshold, and pulse their scale while active.
 */
namespace UI {

	public abstract class UIPulsingButton : UIButtonWithCountBase {

		#region Inspector
		public tk2dSprite activeSprite = null;
		public tk2dSprite inactiveSprite = null;
		public UnityEngine.Color activeColor = new UnityEngine.Color(255 / 255f, 213 / 255f, 69 / 255f);
		public UnityEngine.Color inactiveColor = UnityEngine.Color.white;
		#endregion

		#region Private
		tk2dSprite[] _cachedSprites;
		
		Timer _easeTimer = new Timer();
		#endregion

		#region Properties
		public bool active { get; private set; }
		
		/// <summary>
		/// Default threshold of 2; subclasses override it with a price.
		/// </summary>
		protected virtual int countNeededForActivation {
			get { return 2; }
		}
		#endregion

		#region Main methods
		protected override void Awake() {
			base.Awake();
			
			Assert.IsAssigned(numberText);
			
			// Sprites are cached once here, so SetAlpha does not reach sprites added later.
			_cachedSprites = transform.GetComponentsInChildren<tk2dSprite>();
			
			SetActive(false);
		}
		
		protected override void Update() {
			base.Update();
			
			if (active) {
				// Scale loops between 0.85 and 1.05 in x and y; z is kept.
				SetUniformScale(_easeTimer.Loop(0.85f, 1.05f, 0.25f));
			}
		}
		#endregion

		#region Setters
		public virtual void SetAlpha(float _a) {
			foreach (tk2dSprite _sprite in _cachedSprites) {
				if (_sprite == null) continue;
				
				_sprite.SetAlpha(_a);
			}
		}
		
		public virtual void SetUniformScale(float _scale) {
			localScale = new UnityEngine.Vector3(_scale, _scale, localScale.z);
		}
		
		public override void SetActive(bool _active) {
			// If either sprite is missing, nothing changes, including the active flag.
			if (activeSprite == null || inactiveSprite == null) return;
			
			activeSprite.SetActive(_active);
			inactiveSprite.SetActive(!_active);
			
			numberText.color = _active ? activeColor : inactiveColor;
			
			if (!_active) {
				// Resets the scale so a button stopped mid-pulse does not stay shrunk or enlarged.
				SetUniformScale(1.0f);
			}
			
			active = _active;
		}
		
		protected override void OnCountChanged(int _count) {			
			base.OnCountChanged(_count);
			
			// With a threshold of 2, a count of 1 leaves the button inactive and a count of 2
			// activates it.
			SetActive(_count >= countNeededForActivation);
		}
		#endregion
	}
}
