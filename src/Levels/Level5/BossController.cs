/*
 * Runs a boss sequence once per launch. LaunchBoss records the unit, plays the rock animation and
 * dramatic sounds, and ignores calls while a boss is out. Update watches that unit and, once it
 * comes within 0.03 units of the barrier centre in XY, destroys the barrier and clears the state.
 */
using UnityEngine;

using SoundEffects;

using NewUnits;

namespace Levels.Level5
{
	public class BossController : MonoSingleton<BossController>
	{
		public BossBarrier barrier;

		public Animation rockAnimation;

		private Unit _bossUnit;
		private bool _bossOut = false;

		protected SoundManager sound
		{
			get
			{
				return SoundManager.GetInstance();
			}
		}

		void Awake()
		{
			Assert.IsAssigned(barrier);
		}

		void Update()
		{
			if (_bossUnit == null) return;

			if (_bossOut && Vector2.Distance(_bossUnit.position.ToVector2(), barrier.barrierCenter.position.ToVector2()) < 0.03f)
			{
				_bossOut = false;
				_bossUnit = null;
				barrier.DestroyBarrier();
			}
		}

		public void LaunchBoss(Unit _unit)
		{
			if (_bossOut) return;
			_bossOut = true;
			_bossUnit = _unit;
			rockAnimation.Play();
			sound.Play("SND_Level_5_Stone_Ambient");
			sound.PlayDramaticGameMusic();
		}
	}
}
