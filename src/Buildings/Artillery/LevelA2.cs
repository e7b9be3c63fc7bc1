/*
 * Level 1 shell with a wider radius and slow-down values; it appears when charging starts and
 * rises into place.
 */
using UnityEngine;

namespace Buildings.Artillery
{
	public class LevelA2 : BallisticProjectile
	{
		protected override void Awake ()
		{
			base.Awake ();
			
			this.hitRadius = 0.185f;
			this.flightTime = 1.5f;
			this.slowDownPercents = 0.95f;
			this.slowDownRestoreTime = 2f;

			this.level = 1;
		}

		protected override void OnChargeStarted()
		{
			base.OnChargeStarted ();
			
			SetActive(true);
		}
		
		public override void Charge (float _normalizedTime)
		{
			base.Charge (_normalizedTime);

			var localPosition = this.spawn.position;

			// As normalized time goes from 0 to 1, the shell rises from 0.07 below the spawn to
			// the spawn and the clip y falls from 1 to 0; at 0.5 it sits 0.035 below.
			localPosition.y -= 0.07f * (1 - _normalizedTime);
			ClipSprite(1 - _normalizedTime);
			this.projectile.position = localPosition;
		}
	}
}
