/*
 * Fades an overlay sprite in or out over 0.2 s and calls back with the requested state when the
 * fade ends. Requests made while a fade is running are dropped, along with their callbacks.
 */
using UnityEngine;

namespace UI
{
	public class InAppFade : MonoSingletonPersistent<InAppFade>
	{
		public tk2dSprite			inAppOverlay;
		
		private bool				_fadeRunning;
		
		public void	SetInAppOverlayActive(bool _active, System.Action<bool> OnOverlayActive = null)
		{
			if (_fadeRunning) return;
			
			_fadeRunning = true;
			// The overlay is activated for both directions so that a fade-out is visible. It is
			// only deactivated after reaching alpha 0.
			SetOverlayActive(true);
			
			if (_active)
			{
				SetOverlayAlpha(0);
				
				MonoSingletonPersistent<Ease>.GetInstance().Alpha(0, 1, 0.2f, EaseType.In, SetOverlayAlpha, () => 
				{
					_fadeRunning = false;
					if (OnOverlayActive != null) OnOverlayActive(_active);
				}, false);
			}
			else
			{
				SetOverlayAlpha(1);
				
				MonoSingletonPersistent<Ease>.GetInstance().Alpha(1, 0, 0.2f, EaseType.Out, SetOverlayAlpha, () =>
				{
					_fadeRunning = false;
					SetOverlayActive(false);
					if (OnOverlayActive != null) OnOverlayActive(_active);
				}, false);
			}
		}
		
		private void	SetOverlayAlpha(float _alpha)
		{
			if (inAppOverlay == null) return;
			inAppOverlay.SetAlpha(_alpha);
		}
		
		private void	SetOverlayActive(bool _active)
		{
			if (inAppOverlay == null) return;
			inAppOverlay.SetActive(_active);
		}
	}
}
