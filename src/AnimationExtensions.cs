using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Playback with callbacks for legacy Animation, and unscaled-time playback for tk2d sprite
/// animations. The frame loops run as coroutines on one hidden persistent object, so they outlive
/// scene loads and stop by themselves when their target is destroyed.
/// </summary>
public static class AnimationExtensions
{
	private class Runner : MonoBehaviour
	{
	}

	private static Runner _runner;

	private static Runner runner
	{
		get
		{
			if (_runner == null)
			{
				var go = new GameObject("AnimationExtensions");
				UnityEngine.Object.DontDestroyOnLoad(go);
				_runner = go.AddComponent<Runner>();
			}
			return _runner;
		}
	}

	public static void Play(this Animation _animation, string _clip, Action _onDone)
	{
		Play(_animation, _clip, null, _onDone);
	}

	/// <summary>
	/// Plays the clip; every frame after this one _onProgress gets the normalized time (0 to 1,
	/// in scaled time), and _onDone runs once the clip's length has passed (at the earliest on the
	/// next frame). Either callback may be null. Nothing more is called once the animation's
	/// object is destroyed.
	/// </summary>
	public static void Play(this Animation _animation, string _clip, Action<float> _onProgress, Action _onDone)
	{
		_animation.Play(_clip);
		AnimationClip clip = _animation.GetClip(_clip);
		float length = clip != null ? clip.length : 0f;
		runner.StartCoroutine(Progress(_animation, length, _onProgress, _onDone));
	}

	private static IEnumerator Progress(Animation _animation, float _length, Action<float> _onProgress, Action _onDone)
	{
		float elapsed = 0f;
		do
		{
			yield return null;
			if (_animation == null)
				yield break;

			elapsed += Time.deltaTime;
			if (_onProgress != null)
				_onProgress(_length > 0f ? Mathf.Clamp01(elapsed / _length) : 1f);
		}
		while (elapsed < _length);

		if (_onDone != null)
			_onDone();
	}

	/// <summary>
	/// Plays the animator's clip in real time, so it runs while the game is paused (timeScale 0)
	/// and at normal speed whatever the game speed. The animator's own time-scaled update is off
	/// until the clip stops playing; its events (AnimationCompleted...) are raised as usual.
	/// </summary>
	public static void PlayIndependent(this tk2dSpriteAnimator _animator)
	{
		_animator.Play();
		runner.StartCoroutine(PlayUnscaled(_animator));
	}

	private static IEnumerator PlayUnscaled(tk2dSpriteAnimator _animator)
	{
		_animator.enabled = false;
		float last = Time.realtimeSinceStartup;
		while (_animator != null && _animator.Playing)
		{
			yield return null;
			if (_animator == null)
				yield break;

			float now = Time.realtimeSinceStartup;
			_animator.UpdateAnimation(now - last);
			last = now;
		}

		if (_animator != null)
			_animator.enabled = true;
	}
}
