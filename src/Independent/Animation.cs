using System;
using System.Collections;
using UnityEngine;

namespace Independent
{
	/// <summary>
	/// Plays a legacy animation's clip in real time, so it runs while the game is paused: the clip is
	/// sampled frame by frame rather than played by the animation, which follows game time.
	/// </summary>
	public static class Animation
	{
		/// <summary>
		/// _onDone runs once the clip's length has passed (at the earliest on the next frame);
		/// nothing is called once the animation's object is destroyed.
		/// </summary>
		public static void Play(UnityEngine.Animation _animation, Action _onDone)
		{
			Coroutine.GetInstance().ProcessCoroutine(Sample(_animation, _onDone));
		}

		static IEnumerator Sample(UnityEngine.Animation _animation, Action _onDone)
		{
			AnimationClip clip = _animation.clip;
			float length = clip != null ? clip.length : 0f;
			float elapsed = 0f;
			float lastTime = Time.realtimeSinceStartup;
			if (clip != null)
				_animation.gameObject.SampleAnimation(clip, 0f);
			do
			{
				yield return null;
				if (_animation == null)
					yield break;

				float now = Time.realtimeSinceStartup;
				elapsed += now - lastTime;
				lastTime = now;
				if (clip != null)
					_animation.gameObject.SampleAnimation(clip, Mathf.Min(elapsed, length));
			}
			while (elapsed < length);

			if (_onDone != null)
				_onDone();
		}
	}
}
