using UnityEngine;

namespace NewUnits
{
    /// <summary>
    /// Enemy with stats from config; its behaviour is the EnemyUnit default. Stats are set before
    /// base.Awake.
    /// </summary>
    public class Cold : EnemyUnit
    {
        protected override void Awake()
        {
            lives = Global.Config.Units.Cold.lives;
            attack = Global.Config.Units.Cold.attack;
            defense = Global.Config.Units.Cold.defense;
            teleportWeight = Global.Config.Units.Cold.teleportWeight;
            speed = Global.Config.Units.Cold.speed;
            oxygenAddition = Global.Config.Units.Cold.oxygenAddition;
            livesAttack = Global.Config.Units.Cold.livesAttack;
            base.Awake();
        }
    }
}
