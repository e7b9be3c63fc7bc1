/*
 * Reveals a hidden path. On wake the dark overlay sprites are cached and made transparent, and the
 * path animation and overlay are hidden. UnhidePath pauses the game, fades the overlays in over
 * 0.5 s, waits 2 s and plays the path animation. When the animation completes it resumes the game,
 * waits 0.5 s, fades out, then deactivates both overlays. A static launchingWaveID is set from
 * wave data separately.
 */
using UnityEngine;

using SoundEffects;

namespace Levels.Level6
{
	public class PathUnhide : MonoSingleton<PathUnhide>
	{
		public tk2dSprite pathOverlay;
		public GameObject darkOvelay;
		public tk2dSpriteAnimator pathAnimation;

		tk2dBaseSprite[] _cachedDarkOvelays;

		public bool pathShown { get; set; }
		public static int launchingWaveID { get; private set; }

		protected SoundManager sound { get { return SoundManager.GetInstance(); } }

		void Awake()
		{
			// Returns before caching when either reference is unassigned, so the overlay sprites
			// are cached only when both are set.
			if (pathAnimation == null || darkOvelay == null) return;

			Assert.IsAssigned(pathAnimation);
			Assert.IsAssigned(darkOvelay);

			_cachedDarkOvelays = darkOvelay.GetComponentsInChildren<tk2dBaseSprite>();

			pathAnimation.SetActive(false);
			SetOvelayAlpha(0f);
			darkOvelay.SetActive(true);
			pathOverlay.SetAlpha(0f);
			pathOverlay.SetActive(false);
		}

		public void UnhidePath()
		{
			if (pathShown) return;

			Debug.Log("Unhide path");
			GameController.Pause();

			sound.PlayDramaticGameMusic();

			FadeOvelay(EaseType.In, () =>
			{
				Timer.DelayAsyncIndependent(2f, () =>
				{
					pathAnimation.SetActive(true);
					pathAnimation.PlayIndependent();
					sound.Play("SND_Level_6_NewWayAppeared");
					// A handler is added on each reveal; the pathShown guard keeps this to a
					// single reveal per instance.
					pathAnimation.AnimationCompleted += delegate(tk2dSpriteAnimator _animator, tk2dSpriteAnimationClip _clip)
					{
						GameController.Play();
						Timer.DelayAsyncIndependent(0.5f, () =>
						{
							FadeOvelay(EaseType.Out, () =>
							{
								pathOverlay.SetActive(false);
								darkOvelay.SetActive(false);
							});
						});
					};
				});
			});

			// Set right away rather than after the fades, so a repeat call made during the
			// sequence returns early.
			pathShown = true;
		}

		public static void SetLaunchingWave(Waves.WaveData _wave)
		{
			if (_wave == null) return;
			// Stores the wave id plus one; for example, wave id 3 stores 4.
			launchingWaveID = _wave.id + 1;

			Debug.Log("Set launching wave " + launchingWaveID);
		}

		private void FadeOvelay(EaseType _type, System.Action _onFadeEnd)
		{
			if (_type == EaseType.In)
			{
				SetOvelayAlpha(0);
				darkOvelay.SetActive(true);
				pathOverlay.SetActive(true);
			}
			else if (_type == EaseType.Out)
			{
				SetOvelayAlpha(1f);
			}            
			
			// Tweens alpha 0→1 for In and 1→0 for Out over 0.5 s, applying each value to both the
			// dark sprites and the path overlay.
			Ease.GetInstance().Alpha(
			  _type == EaseType.In ? 0f : 1f,
			  _type == EaseType.In ? 1f : 0f,
			  0.5f,
			  _type,
			  (_a) =>
			  {
				  SetOvelayAlpha(_a);
				  pathOverlay.SetAlpha(_a);
			  },
			  _onFadeEnd
			);
		}

		private void SetOvelayAlpha(float _a)
		{
			foreach (var _sprite in _cachedDarkOvelays)
			{
				if (_sprite == null) continue;
				_sprite.SetAlpha(_a);
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			_cachedDarkOvelays = null;
		}
	}
}
