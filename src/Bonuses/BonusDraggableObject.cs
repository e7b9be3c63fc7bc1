using UnityEngine;

namespace Bonuses
{
	/// <summary>
	/// Base for objects placed by power-ups; holds and shows the invalid-position sprite.
	/// </summary>
	public class BonusDraggableObject : MonoBehaviourAG 
	{
		public tk2dSprite invalidPositionSprite;

		private bool _shownInvalidSprite;

		/// <summary>
		/// Shows the invalid-position sprite: it fades in over _fadeInTime, stays for _showTime and
		/// fades out over _fadeOutTime. Calls while it is shown are ignored.
		/// </summary>
		public void OnSetInvalidPosition(float _fadeInTime, float _showTime, float _fadeOutTime)
		{
			if (invalidPositionSprite == null || _shownInvalidSprite)
				return;

			_shownInvalidSprite = true;
			invalidPositionSprite.SetActive(true);
			Ease ease = MonoSingletonPersistent<Ease>.GetInstance();
			ease.Alpha(0f, 1f, _fadeInTime, EaseType.In, invalidPositionSprite.SetAlpha, () =>
				Timer.DelayAsync(_showTime, () =>
					ease.Alpha(1f, 0f, _fadeOutTime, EaseType.Out, invalidPositionSprite.SetAlpha, () =>
					{
						invalidPositionSprite.SetActive(false);
						_shownInvalidSprite = false;
					})));
		}
	}
}
