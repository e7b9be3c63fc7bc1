/*
 * Enemy unit that only loads lives, attack, defense, teleport weight, speed, oxygen addition and
 * lives attack from its config entry before calling base Awake.
 */
using UnityEngine;

namespace NewUnits
{
    public class Angina : EnemyUnit
    {
        protected override void Awake()
        {
            lives = Global.Config.Units.Angina.lives;
            attack = Global.Config.Units.Angina.attack;
            defense = Global.Config.Units.Angina.defense;
            teleportWeight = Global.Config.Units.Angina.teleportWeight;
            speed = Global.Config.Units.Angina.speed;
            oxygenAddition = Global.Config.Units.Angina.oxygenAddition;
            livesAttack = Global.Config.Units.Angina.livesAttack;
            base.Awake();
        }
    }
}
