using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Eases a value from one end to the other over some seconds, along an EaseType curve, calling
/// back with each step's value: the first value (_from) at once, the last (_to) on the frame the
/// time is up, then _onDone. The time is real time, so eases also run while the game is paused;
/// _scaled = true runs one in game time instead.
/// </summary>
public class Ease : MonoSingletonPersistent<Ease>
{
	/// <summary>
	/// The eased fraction for a fraction _t of the time: None is linear, In starts slow, Out ends
	/// slow, InOut does both (quadratic curves).
	/// </summary>
	public static float EaseProcess(float _t, EaseType _type)
	{
		switch (_type)
		{
		case EaseType.In:
			return _t * _t;
		case EaseType.Out:
			return _t * (2f - _t);
		case EaseType.InOut:
			return _t < 0.5f ? 2f * _t * _t : -1f + (4f - 2f * _t) * _t;
		default:
			return _t;
		}
	}

	public void Alpha(float _from, float _to, float _duration, EaseType _type, Action<float> _onValue, Action _onDone = null, bool _scaled = false)
	{
		StartCoroutine(Process(_duration, _type, _scaled, (_t) => {
			if (_onValue != null) _onValue(Mathf.Lerp(_from, _to, _t));
		}, _onDone));
	}

	public void Vector(Vector2 _from, Vector2 _to, float _duration, EaseType _type, Action<Vector2> _onValue, Action _onDone = null, bool _scaled = false)
	{
		StartCoroutine(Process(_duration, _type, _scaled, (_t) => {
			if (_onValue != null) _onValue(Vector2.Lerp(_from, _to, _t));
		}, _onDone));
	}

	public void Vector3(Vector3 _from, Vector3 _to, float _duration, EaseType _type, Action<Vector3> _onValue, Action _onDone = null, bool _scaled = false)
	{
		StartCoroutine(Process(_duration, _type, _scaled, (_t) => {
			if (_onValue != null) _onValue(UnityEngine.Vector3.Lerp(_from, _to, _t));
		}, _onDone));
	}

	IEnumerator Process(float _duration, EaseType _type, bool _scaled, Action<float> _onStep, Action _onDone)
	{
		float t = 0;
		float lastTime = Time.realtimeSinceStartup;
		while (true)
		{
			_onStep(EaseProcess(t, _type));
			if (t >= 1f)
				break;

			yield return null;

			float now = Time.realtimeSinceStartup;
			float step = _scaled ? Time.deltaTime : now - lastTime;
			lastTime = now;
			t = _duration > 0 ? Mathf.Min(1f, t + step / _duration) : 1f;
		}

		if (_onDone != null)
			_onDone();
	}
}
