/*
 * Boss unit that follows the prioritized cyclic path with index 4 and plays dramatic music, but
 * only on the three Heart level configs. Each update it scans for defensive units; any that enters
 * its radius is killed, and the boss continues on its path. Registering it for attack does
 * nothing. While it moves on its path, a random move sound is scheduled after a delay, and the
 * delay is re-drawn between 2 and 10 seconds each time a sound plays.
 */
using Levels.Level5;
using UnityEngine;
using System;

namespace NewUnits
{
    public class CancerBoss : BossUnit
    {
        BossController _bossController = null;
        float _randMoveSoundDelay = 2f;
        Timer _randMoveSoundTimer = new Timer();
        protected override bool shouldGenerateCyclicPath
        {
            get
            {
                return MonoSingleton<Levels.LevelController>.GetInstance().levelName == "LevelConfig_14_Heart" ||
                       MonoSingleton<Levels.LevelController>.GetInstance().levelName == "LevelConfig_14_Heart_Medium" ||
                       MonoSingleton<Levels.LevelController>.GetInstance().levelName == "LevelConfig_14_Heart_Hard";
            }
        }

        protected override int cyclicPathIndex { get { return 4; } }
        protected override SoundEffects.ISound moveSound
        {
            get
            {            
                // A new container holding the prefix sounds 0, 1 and 2 is built on every access.
                var _container = new SoundEffects.SoundContainer("SNDC_CancerBoss_Move");
                for (int i = 0; i < 3; i++)
                {
                    _container.AddSound(SoundEffects.Sounds.Unit_CancerBoss_Move_Prefix + i);
                }                
                return _container;
            }
        }

        protected bool shouldPlayMusic
        {
            get
            {
                return MonoSingleton<Levels.LevelController>.GetInstance().levelName == "LevelConfig_14_Heart" ||
                       MonoSingleton<Levels.LevelController>.GetInstance().levelName == "LevelConfig_14_Heart_Medium" ||
                       MonoSingleton<Levels.LevelController>.GetInstance().levelName == "LevelConfig_14_Heart_Hard";
            }
        }


        protected override void Awake()
        {
            lives = Global.Config.Units.CancerBoss.lives;
            attack = Global.Config.Units.CancerBoss.attack;
            defense = Global.Config.Units.CancerBoss.defense;
            teleportWeight = Global.Config.Units.CancerBoss.teleportWeight;
            speed = Global.Config.Units.CancerBoss.speed;
            oxygenAddition = Global.Config.Units.CancerBoss.oxygenAddition;
            livesAttack = Global.Config.Units.CancerBoss.livesAttack;
            base.Awake();
        }

        protected override void Start()
        {
            if (shouldPlayMusic)
            {
                // Music starts before base.Start runs.
                sound.PlayDramaticGameMusic();
            }
            
            base.Start();
        }

        public override void Man_Update()
        {
            base.Man_Update();

            FindNearbyEnemyUnits();
        }

        public override void OnRegisteredForAttack(DefensiveUnit _defensiveUnit)
        {
            // Overridden as empty, so the base handling for being registered for attack is
            // skipped.
            return;
        }


        protected override void OnEnemyInRadius(DefensiveUnit _enemyUnit)
        {
            base.OnEnemyInRadius(_enemyUnit);
            // The entering defensive unit is killed outright, and then ContinueOnPath resumes
            // movement.
            _enemyUnit.Kill();
            ContinueOnPath();
        }

        protected override void SetupHealthIndicator()
        {
            base.SetupHealthIndicator();
            // Health indicator depth is set to -1 after the base setup, as in RockyBoss.
            healthIndicator.depth = -1f;
        }

        protected override void OnMoveOnPathState()
        {
            base.OnMoveOnPathState();
            if (moveSound != null)
            {
                // The delay is read when the timer is scheduled, so a newly drawn value applies
                // the next time this state schedules the sound; moveSound is cast back to its
                // container type to play a random entry.
                _randMoveSoundTimer.Delay(_randMoveSoundDelay, delegate
                {
                    ((SoundEffects.SoundContainer) moveSound).PlayRandom();
                    _randMoveSoundDelay = UnityEngine.Random.Range(2f, 10f);
                });
            }
        }
    }
}
