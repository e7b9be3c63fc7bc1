/*
 * Beam that asks an enemy to teleport and, in the unit's teleport callback, marks itself used,
 * draws the beam and plays one of two sounds.
 */
using UnityEngine;
using NewUnits;
using SoundEffects;

namespace Buildings
{
	public class TeleportFlash : Beam
	{
		float _restoreTime;
		Timer _restoreTimer = new Timer();

		protected override SoundContainer beamSound
		{
			get
			{
				if (_beamSound == null)
				{
					_beamSound = new SoundContainer("SNDC_TeleportFlash");
					_beamSound.AddSound("SND_BE_Teleporting_Ray0");
					_beamSound.AddSound("SND_BE_Teleporting_Ray1");
				}

				return _beamSound;
			}
		}

		public bool used
		{
			get;
			private set;
		}

		protected override void Awake()
		{
			base.Awake();

			SetLineThickness(0.05f);
		}

		protected override void Update()
		{
			base.Update();

			// used is cleared through _restoreTimer after the restore time stored by the last
			// successful teleport.
			_restoreTimer.Delay(_restoreTime, () => {
				used = false;
			});
		}

		public void Teleport(EnemyUnit _unit, float _range, float _restoreTime)
		{
			// There is no null check, so _unit must not be null.
			_unit.Teleport(_range, () => {
				this._restoreTime = _restoreTime;

				used = true;
				Shoot(_unit);

				if (beamSound != null)
					beamSound.PlayRandom();
			});
		}
	}
}
