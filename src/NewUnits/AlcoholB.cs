/*
 * Enemy unit that only loads its stats from its config entry; an AlcoholA that finds it in radius
 * merges with it into an Alcohol.
 */
using UnityEngine;

namespace NewUnits
{
    public class AlcoholB : EnemyUnit
    {
        protected override void Awake()
        {
            lives = Global.Config.Units.AlcoholB.lives;
            attack = Global.Config.Units.AlcoholB.attack;
            defense = Global.Config.Units.AlcoholB.defense;
            teleportWeight = Global.Config.Units.AlcoholB.teleportWeight;
            speed = Global.Config.Units.AlcoholB.speed;
            oxygenAddition = Global.Config.Units.AlcoholB.oxygenAddition;
            livesAttack = Global.Config.Units.AlcoholB.livesAttack;
            base.Awake();
        }
    }
}
