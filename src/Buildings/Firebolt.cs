/*
 * Animated projectile that, when it hits its unit, raises OnShoot with that target, plays a plasma
 * explosion sound, then begins its fade-out deactivation.
 */
using UnityEngine;
using NewUnits;
using SoundEffects;

namespace Buildings 
{
    public class Firebolt : ProjectileAnimated 
	{
		public System.Action<EnemyUnit> OnShoot;

		protected SoundManager sound {
			get {
				return SoundManager.GetInstance();
			}
		}

        protected override void HitUnit ()
        {
			if (OnShoot != null)
				OnShoot(unitToAttack);

			sound.Play("SND_SB_CannonA4_Plasma_Explosion");
			Deactivate();
        }
    }
}
