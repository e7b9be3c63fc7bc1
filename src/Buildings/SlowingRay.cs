/*
 * Beam that slows an enemy by a percentage for a given time, plays one of three sounds and draws
 * the beam at that enemy.
 */
using UnityEngine;
using NewUnits;
using SoundEffects;

namespace Buildings
{
	public class SlowingRay : Beam
	{
		/// <summary>
		/// Built on first read and reused afterwards.
		/// </summary>
		protected override SoundContainer beamSound
		{
			get
			{
				if (_beamSound == null)
				{
					_beamSound = new SoundContainer("SNDC_SlowingRay");
					_beamSound.AddSound("SND_BE_Slowing_Ray0");
					_beamSound.AddSound("SND_BE_Slowing_Ray1");
					_beamSound.AddSound("SND_BE_Slowing_Ray2");
				}

				return _beamSound;
			}
		}

		protected override void Awake()
		{
			base.Awake();

			SetLineThickness(0.03f);
		}

		public void SlowDown(EnemyUnit _unit, float _slowDownPercents, float _restoreTime)
		{
			// A null unit gets no slow, no sound and no beam.
			if (_unit == null)
				return;

			_unit.SlowDownByPercentsForSeconds(_slowDownPercents, _restoreTime, null, false);

			if (beamSound != null)
				beamSound.PlayRandom();

			Shoot(_unit);
		}
	}
}
