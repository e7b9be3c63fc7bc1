/*
 * Hideable enemy whose combat stats are copied from the Nicotine config block in Awake, before
 * base.Awake runs. Its rehide and hidden timings replace the base defaults in Start, after
 * base.Start.
 */
using MelleNex;
using MelleNex.ZeroOverhead;
using UnityEngine;

namespace NewUnits
{
    public class Nicotine : HideableUnit
    {
        protected override void Awake()
        {
            lives = Global.Config.Units.Nicotine.lives;
            attack = Global.Config.Units.Nicotine.attack;
            defense = Global.Config.Units.Nicotine.defense;
            teleportWeight = Global.Config.Units.Nicotine.teleportWeight;
            speed = Global.Config.Units.Nicotine.speed;
            oxygenAddition = Global.Config.Units.Nicotine.oxygenAddition;
            livesAttack = Global.Config.Units.Nicotine.livesAttack;

            base.Awake();
        }

        protected override void Start()
        {
            base.Start();

            // These are set in Start, so any hide that happens before Start uses the base
            // defaults.
            rehideTime = Global.Config.Units.Nicotine.rehideTime;
            hiddenTime = Global.Config.Units.Nicotine.hiddenTime;
        }
    }
}
