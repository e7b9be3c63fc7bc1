/*
 * Defines a ranged hero that attacks by shooting a firebolt projectile and keeps its stats and
 * experience in the Heroes.Nanobot config entry. Awake wires the projectile's hit handler, and
 * each OnAttack fires it at the current target.
 */
using MelleNex.ZeroOverhead;
using Buildings;
using UnityEngine;

namespace NewUnits
{
    public class Nanobot : HeroExpable
    {
        /// <summary>
        /// Must be assigned, because Awake dereferences it.
        /// </summary>
        public Firebolt firebolt;
        
        public Nanobot()
        {
        }

        /// <summary>
        /// Reads always come from config and assignments are dropped.
        /// </summary>
        public override float attack
        {
            get { return Global.Config.Heroes.Nanobot.attack; }
            set { }
        }

        public override float speed
        {
            get { return Global.Config.Heroes.Nanobot.speed; }
            set { }
        }

        public override int expLevel
        {
            get { return Global.Config.Heroes.Nanobot.level; }
            set { Global.Config.Heroes.Nanobot.level = value; }
        }

        public override float expLevelProgress
        {
            get { return Global.Config.Heroes.Nanobot.levelProgress; }
        }

        public override float expEarnedPoints
        {
            get { return Global.Config.Heroes.Nanobot.earnedPoints; }
            set { Global.Config.Heroes.Nanobot.earnedPoints = value; }
        }

        public override float expTotalEarnedPoints
        {
            get { return Global.Config.Heroes.Nanobot.totalEarnedPoints; }
            set { Global.Config.Heroes.Nanobot.totalEarnedPoints = value; }
        }

        /// <summary>
        /// The projectile is wired after base setup. The hit handler reads attack when the
        /// projectile lands, so config changes in flight apply.
        /// </summary>
        protected override void Awake()
        {
            lives = Global.Config.Heroes.Nanobot.lives;
            respawnRate = Global.Config.Heroes.Nanobot.respawnRate;
            defense = Global.Config.Heroes.Nanobot.defense;
            healingSpeed = Global.Config.Heroes.Nanobot.healingPower;

            base.Awake();
            
            firebolt.OnShoot = unit => { unit.HitWithDefense(attack, this); };
            firebolt.speed = 0.8f;
        }

        /// <summary>
        /// Damage is not dealt here; it happens through the OnShoot handler when the projectile
        /// reaches its target. With no target nothing is fired.
        /// </summary>
        protected override void OnAttack()
        {
            if (attackedUnit == null)
                return;


            firebolt.Shoot(attackedUnit, attack, 1f);
        }
    }
}
