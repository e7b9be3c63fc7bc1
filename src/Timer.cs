using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Timing in game (scaled) time. An instance is polled once a frame from an Update: Delay runs an
/// action every _delay seconds, Loop gives a value going back and forth. The static DelayAsync
/// calls run an action once after a delay by themselves.
/// </summary>
public class Timer
{
	/// <summary>
	/// Seconds counted by Delay or Loop; Delay sets it back to 0 each time it fires.
	/// </summary>
	public float time;

	/// <summary>
	/// Adds this frame's time; once _delay seconds have gathered, starts again from 0 and calls
	/// _onDone. _onUpdate gets the fraction of the delay gone, from 0 to 1, each call.
	/// </summary>
	public void Delay(float _delay, Action _onDone, Action<float> _onUpdate = null)
	{
		Count(ref time, Time.deltaTime, _delay, _onDone, _onUpdate);
	}

	/// <summary>
	/// Delay's counting, shared with Independent.Timer, which counts real time instead.
	/// </summary>
	internal static void Count(ref float _time, float _step, float _delay, Action _onDone, Action<float> _onUpdate)
	{
		_time += _step;

		if (_onUpdate != null)
			_onUpdate(_delay > 0 ? Mathf.Clamp01(_time / _delay) : 1f);

		if (_time >= _delay)
		{
			_time = 0;
			if (_onDone != null)
				_onDone();
		}
	}

	/// <summary>
	/// Adds this frame's time and returns a value that goes from _from to _to and back in _period
	/// seconds, again and again.
	/// </summary>
	public float Loop(float _from, float _to, float _period)
	{
		time += Time.deltaTime;
		return Mathf.Lerp(_from, _to, Mathf.PingPong(time * 2f / _period, 1f));
	}

	/// <summary>
	/// Calls _onDone once _delay seconds of game time have passed (never at once: a delay of 0
	/// waits for the next frame). Paused time does not count. _onUpdate gets the fraction gone.
	/// The wait belongs to the loaded scene: loading another level or the menu ends it.
	/// </summary>
	public static void DelayAsync(float _delay, Action _onDone, Action<float> _onUpdate = null)
	{
		SceneWaits.GetInstance().StartCoroutine(Wait(_delay, _onDone, _onUpdate, false));
	}

	/// <summary>
	/// Runs the game-time waits on an object of the loaded scene, not kept across loads.
	/// </summary>
	class SceneWaits : MonoSingleton<SceneWaits>
	{
	}

	/// <summary>
	/// As DelayAsync, in real time: it runs while the game is paused or sped up.
	/// </summary>
	public static void DelayAsyncIndependent(float _delay, Action _onDone)
	{
		Independent.Coroutine.GetInstance().ProcessCoroutine(Wait(_delay, _onDone, null, true));
	}

	static IEnumerator Wait(float _delay, Action _onDone, Action<float> _onUpdate, bool _realTime)
	{
		float elapsed = 0;
		float lastTime = Time.realtimeSinceStartup;
		do
		{
			yield return null;

			float now = Time.realtimeSinceStartup;
			elapsed += _realTime ? now - lastTime : Time.deltaTime;
			lastTime = now;

			if (_onUpdate != null)
				_onUpdate(_delay > 0 ? Mathf.Clamp01(elapsed / _delay) : 1f);
		}
		while (elapsed < _delay);

		if (_onDone != null)
			_onDone();
	}
}
