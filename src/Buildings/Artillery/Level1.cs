/*
 * Level 0 shell with hit radius 0.175, a 1.5 second flight and no slow-down; it stays hidden until
 * fired and is never rotated.
 */
using UnityEngine;

namespace Buildings.Artillery
{
	public class Level1 : BallisticProjectile
	{
		protected override void Awake ()
		{
			base.Awake ();
			
			this.hitRadius = 0.175f;
			this.flightTime = 1.5f;
			this.slowDownPercents = 0;
			this.slowDownRestoreTime = 0;
			this.level = 0;
			
			SetActive(false);
		}
		
		public override void RotateByDirection ()
		{
		}
	}
}
