using UnityEngine;

namespace NewUnits
{
    /// <summary>
    /// Stronger variant with its own config block. Stats are set before base.Awake, as in Cold.
    /// </summary>
    public class Cold_Pro : EnemyUnit
    {
        protected override void Awake()
        {
            lives = Global.Config.Units.Cold_Pro.lives;
            attack = Global.Config.Units.Cold_Pro.attack;
            defense = Global.Config.Units.Cold_Pro.defense;
            teleportWeight = Global.Config.Units.Cold_Pro.teleportWeight;
            speed = Global.Config.Units.Cold_Pro.speed;
            oxygenAddition = Global.Config.Units.Cold_Pro.oxygenAddition;
            livesAttack = Global.Config.Units.Cold_Pro.livesAttack;
            base.Awake();
        }
    }
}
