/*
 * Defines a player hero whose attack, speed and experience are read from and written to the shared
 * Heroes.Hovercraft config entry. Awake copies lives, respawn rate, defense and healing power onto
 * the unit before base setup.
 */
using MelleNex.ZeroOverhead;
using Buildings;
using UnityEngine;

namespace NewUnits
{
    public class Hovercraft : HeroExpable
    {
        public Hovercraft()
        {
        }

        /// <summary>
        /// Reads always come from config and assignments are dropped.
        /// </summary>
        public override float attack
        {
            get { return Global.Config.Heroes.Hovercraft.attack; }
            set { }
        }

        public override float speed
        {
            get { return Global.Config.Heroes.Hovercraft.speed; }
            set { }
        }

        /// <summary>
        /// The level is written back to config, so it carries over between instances.
        /// </summary>
        public override int expLevel
        {
            get { return Global.Config.Heroes.Hovercraft.level; }
            set { Global.Config.Heroes.Hovercraft.level = value; }
        }

        public override float expLevelProgress
        {
            get { return Global.Config.Heroes.Hovercraft.levelProgress; }
        }

        public override float expEarnedPoints
        {
            get { return Global.Config.Heroes.Hovercraft.earnedPoints; }
            set { Global.Config.Heroes.Hovercraft.earnedPoints = value; }
        }

        public override float expTotalEarnedPoints
        {
            get { return Global.Config.Heroes.Hovercraft.totalEarnedPoints; }
            set { Global.Config.Heroes.Hovercraft.totalEarnedPoints = value; }
        }

        /// <summary>
        /// Speed is not copied here because its getter always reads config.
        /// </summary>
        protected override void Awake()
        {
            lives = Global.Config.Heroes.Hovercraft.lives;
            respawnRate = Global.Config.Heroes.Hovercraft.respawnRate;
            defense = Global.Config.Heroes.Hovercraft.defense;
            healingSpeed = Global.Config.Heroes.Hovercraft.healingPower;

            base.Awake();
        }
    }
}
