/*
 * Play button of the loading screen. It fades in when shown, hides at once, spins its stars every
 * frame, and on click hands control to the LoadingController.
 */
using UnityEngine;

namespace UI
{
	public class UILoadingPlayButton : MonoBehaviourAG {
		public GameObject content;
		public Transform stars;
		
		public tk2dUIItem playButton;
		
		private bool _shown;
		
		protected void Awake()
		{
			Assert.IsAssigned(content);
			Assert.IsAssigned(stars);
			
			Assert.IsAssigned(playButton);
			playButton.OnClick += OnClick;
		}

		private void OnClick()
		{
			LoadingController _loader = LoadingController.GetInstance();
			if (_loader!=null)
				_loader.OnPlayButtonClicked();
		}
		
		void Update () {
			Vector3 euler = stars.eulerAngles;
			// Turns the stars by -70 degrees per second of Independent.Timer time.
			euler.z += Independent.Timer.deltaTime * -70;
			if (euler.z>359) {
				euler.z = 0;
			}
			
			stars.eulerAngles = euler;
		}
		
		public void Show() 
		{
			// _shown keeps the fade from replaying and stops Hide from running twice.
			if (_shown)
				return;

			SetActive(true);
			
			// Fades all child sprites from alpha 0 to 1 over 0.4 seconds through SetAlpha.
			MonoSingletonPersistent<Ease>.GetInstance().Alpha(0, 1, 0.4f, EaseType.In, SetAlpha);
			
			_shown = true;
		}
		
		public void Hide() 
		{
			if (!_shown)
				return;

			SetActive(false);
			
			SetAlpha(1);
			
			_shown = false;
		}

		public override void SetActive(bool _active)
		{			
			if (content==null)
				return;

			content.SetActive(_active);
		}
		
		private void SetAlpha(float _a)
		{
			tk2dSprite[] components = gameObject.GetComponentsInChildren<tk2dSprite>();
			foreach (tk2dSprite c in components) {
				if (c==null)
					continue;
				
				c.SetAlpha(_a);
			}
		}

	}
}
