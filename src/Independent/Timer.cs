using System;
using UnityEngine;

namespace Independent
{
	/// <summary>
	/// Timing in real time, which runs while the game is paused. The persistent instance measures
	/// deltaTime, the real seconds of the last frame; instances made with new are polled as the
	/// global Timer is.
	/// </summary>
	public class Timer : MonoSingletonPersistent<Timer>
	{
		static float _deltaTime;
		static float _lastTime;

		/// <summary>
		/// Seconds counted by Delay; it sets it back to 0 each time it fires.
		/// </summary>
		public float time;

		/// <summary>
		/// Real seconds of the last frame. The first read makes the instance that measures it.
		/// </summary>
		public static float deltaTime
		{
			get
			{
				if (IsNull)
					GetInstance();
				return _deltaTime;
			}
		}

		protected override void Awake()
		{
			base.Awake();
			_lastTime = Time.realtimeSinceStartup;
		}

		void Update()
		{
			float now = Time.realtimeSinceStartup;
			_deltaTime = now - _lastTime;
			_lastTime = now;
		}

		/// <summary>
		/// Adds the last frame's real time; once _delay seconds have gathered, starts again from 0
		/// and calls _onDone. _onUpdate gets the fraction of the delay gone.
		/// </summary>
		public void Delay(float _delay, Action _onDone, Action<float> _onUpdate = null)
		{
			global::Timer.Count(ref time, deltaTime, _delay, _onDone, _onUpdate);
		}
	}
}
