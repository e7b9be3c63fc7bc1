/*
 * Defines a worm enemy whose stats come from the DunaWorm_Pro config entry and which plays a
 * random movement sound at random intervals while it walks its path. A Timer fires the sound after
 * the current delay and each firing picks the next delay.
 */
using MelleNex.ZeroOverhead;
using Buildings;
using SoundEffects;
using UnityEngine;

namespace NewUnits
{
    public class DunaWorm_Pro : EnemyUnit
    {
        private float _randMoveSoundDelay = 2f;
        private readonly Timer _randMoveSoundTimer = new Timer();

        public DunaWorm_Pro()
        {
        }

        /// <summary>
        /// Builds a new container of four sounds, suffixes 0 to 3, on every read, so each access
        /// returns a fresh instance.
        /// </summary>
        protected override ISound moveSound
        {
            get
            {
                var sounds = new SoundContainer("SNDC_DunaWorm_Pro_Move");
                for (int i = 0; i < 4; i++)
                    sounds.AddSound(Sounds.Unit_DunaWorm_Pro_Move_Prefix + i);
                return sounds;
            }
        }

        protected override void Awake()
        {
            lives = Global.Config.Units.DunaWorm_Pro.lives;
            attack = Global.Config.Units.DunaWorm_Pro.attack;
            defense = Global.Config.Units.DunaWorm_Pro.defense;
            // teleportWeight comes from the DunaWorm_Pro entry, like every other stat here.
            teleportWeight = Global.Config.Units.DunaWorm_Pro.teleportWeight;
            speed = Global.Config.Units.DunaWorm_Pro.speed;
            oxygenAddition = Global.Config.Units.DunaWorm_Pro.oxygenAddition;
            livesAttack = Global.Config.Units.DunaWorm_Pro.livesAttack;
            base.Awake();
        }

        /// <summary>
        /// The first sound comes after 2 seconds. Each firing plays one random clip and draws the
        /// next delay between 0 and 10 seconds.
        /// </summary>
        protected override void OnMoveOnPathState()
        {
            base.OnMoveOnPathState();
            if (moveSound != null)
            {
                _randMoveSoundTimer.Delay(_randMoveSoundDelay, () =>
                {
                    ((SoundContainer) moveSound).PlayRandom();
                    _randMoveSoundDelay = Random.Range(0f, 10f);
                });
            }
        }
    }
}
