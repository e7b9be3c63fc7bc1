/*
 * Defines a player hero whose attack, speed and experience live in the shared
 * Heroes.BloodplateGeneral config entry rather than on the instance. The experience properties
 * write straight back to that entry, so progress persists across instances, while Awake copies the
 * remaining combat stats onto the unit before base setup runs.
 */
using UnityEngine;

namespace NewUnits
{
    public class BloodplateGeneral : HeroExpable
    {
        public BloodplateGeneral()
        {
        }

        /// <summary>
        /// The getter always reads the config value and the setter discards assignments, so attack
        /// can only be changed through the config.
        /// </summary>
        public override float attack
        {
            get { return Global.Config.Heroes.BloodplateGeneral.attack; }
            set { }
        }

        public override float speed
        {
            get { return Global.Config.Heroes.BloodplateGeneral.speed; }
            set { }
        }

        /// <summary>
        /// Setting the level writes through to the config, so every instance shares one level.
        /// </summary>
        public override int expLevel
        {
            get { return Global.Config.Heroes.BloodplateGeneral.level; }
            set { Global.Config.Heroes.BloodplateGeneral.level = value; }
        }

        public override float expLevelProgress
        {
            get { return Global.Config.Heroes.BloodplateGeneral.levelProgress; }
        }

        public override float expEarnedPoints
        {
            get { return Global.Config.Heroes.BloodplateGeneral.earnedPoints; }
            set { Global.Config.Heroes.BloodplateGeneral.earnedPoints = value; }
        }

        public override float expTotalEarnedPoints
        {
            get { return Global.Config.Heroes.BloodplateGeneral.totalEarnedPoints; }
            set { Global.Config.Heroes.BloodplateGeneral.totalEarnedPoints = value; }
        }

        /// <summary>
        /// Stats must be assigned before base.Awake, which may use them during setup; healingPower
        /// feeds healingSpeed.
        /// </summary>
        protected override void Awake()
        {
            lives = Global.Config.Heroes.BloodplateGeneral.lives;
            respawnRate = Global.Config.Heroes.BloodplateGeneral.respawnRate;
            speed = Global.Config.Heroes.BloodplateGeneral.speed;
            defense = Global.Config.Heroes.BloodplateGeneral.defense;
            healingSpeed = Global.Config.Heroes.BloodplateGeneral.healingPower;
            base.Awake();
        }
    }
}
