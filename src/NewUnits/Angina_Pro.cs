/*
 * Enemy unit that only copies its lives, attack, defense, teleport weight, speed, oxygen addition
 * and lives attack from its own config entry before base Awake.
 */
using UnityEngine;

namespace NewUnits
{
    public class Angina_Pro : EnemyUnit
    {
        protected override void Awake()
        {
            lives = Global.Config.Units.Angina_Pro.lives;
            attack = Global.Config.Units.Angina_Pro.attack;
            defense = Global.Config.Units.Angina_Pro.defense;
            teleportWeight = Global.Config.Units.Angina_Pro.teleportWeight;
            speed = Global.Config.Units.Angina_Pro.speed;
            oxygenAddition = Global.Config.Units.Angina_Pro.oxygenAddition;
            livesAttack = Global.Config.Units.Angina_Pro.livesAttack;
            base.Awake();
        }
    }
}
