/*
 * Hideable enemy whose combat stats are copied from the Nicotine_Pro config block in Awake, before
 * base.Awake runs. Its rehide and hidden timings replace the base defaults in Start, after
 * base.Start.
 */
using MelleNex;
using MelleNex.ZeroOverhead;
using UnityEngine;

namespace NewUnits
{
    public class Nicotine_Pro : HideableUnit
    {
        protected override void Awake()
        {
            lives = Global.Config.Units.Nicotine_Pro.lives;
            attack = Global.Config.Units.Nicotine_Pro.attack;
            defense = Global.Config.Units.Nicotine_Pro.defense;
            teleportWeight = Global.Config.Units.Nicotine_Pro.teleportWeight;
            speed = Global.Config.Units.Nicotine_Pro.speed;
            oxygenAddition = Global.Config.Units.Nicotine_Pro.oxygenAddition;
            livesAttack = Global.Config.Units.Nicotine_Pro.livesAttack;
            
            base.Awake();
        }

        protected override void Start()
        {
            base.Start();

			// These are set only in Start, so until then the base defaults of 18 and 9999 apply.
			rehideTime = Global.Config.Units.Nicotine_Pro.rehideTime;
            hiddenTime = Global.Config.Units.Nicotine_Pro.hiddenTime;
        }
    }
}
