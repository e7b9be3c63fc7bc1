/*
 * Level 0 shell configured like Level1, with radius 0.175, a 1.5 second flight and no slow-down;
 * it is hidden until fired and unrotated.
 */
using UnityEngine;

namespace Buildings.Artillery
{
	public class LevelA1 : BallisticProjectile
	{
		protected override void Awake ()
		{
			base.Awake ();
			
			this.hitRadius = 0.175f;
			this.flightTime = 1.5f;
			this.slowDownPercents = 0;
			this.slowDownRestoreTime = 0;
			
			SetActive(false);

			this.level = 0;
		}
		
		public override void RotateByDirection ()
		{
		}
	}
}
