/*
 * Level 2 shell with radius 0.25, a 2 second flight and full slow-down for 3 seconds; it appears
 * when charging starts.
 */
using UnityEngine;

namespace Buildings.Artillery
{
	public class LevelA3 : BallisticProjectile
	{
		protected override void Awake ()
		{
			base.Awake ();
			
			this.hitRadius = 0.25f;
			this.flightTime = 2;
			this.slowDownPercents = 1f;
			this.slowDownRestoreTime = 3f;

			this.level = 2;
		}
		
		protected override void OnChargeStarted()
		{
			SetActive(true);
		}
		
		public override void Charge (float _normalizedTime)
		{
			base.Charge (_normalizedTime);
			
			var localPosition = this.spawn.position;
			
			// The shell rises from 0.1 below the spawn as charging completes; at half charge it
			// sits 0.05 below.
			localPosition.y -= 0.1f * (1 - _normalizedTime);
			this.ClipSprite(1 - _normalizedTime);
			this.projectile.position = localPosition;
		}
	}
}
