/*
 * Boss that, on the three Kidney level configs, uses the prioritized cyclic path with index 2 and,
 * after base.Start, hands itself to the level BossController through LaunchBoss. On other levels
 * it uses the base path and is not launched.
 */
using Levels;
using Levels.Level5;
using UnityEngine;
using WayPointPathNavigation;

namespace NewUnits
{
    public class RockyBoss : BossUnit
    {
        protected override bool shouldGenerateCyclicPath
        {
            get
            {
                return MonoSingleton<Levels.LevelController>.GetInstance().levelName == "LevelConfig_5_Kidney" ||
                       MonoSingleton<Levels.LevelController>.GetInstance().levelName == "LevelConfig_5_Kidney_Medium" ||
                       MonoSingleton<Levels.LevelController>.GetInstance().levelName == "LevelConfig_5_Kidney_Hard";
            }
        }

        protected override int cyclicPathIndex { get { return 2; } }

        protected override void Awake()
        {
            lives       = Global.Config.Units.RockyBoss.lives;
            attack      = Global.Config.Units.RockyBoss.attack;
            defense     = Global.Config.Units.RockyBoss.defense;
            teleportWeight  = Global.Config.Units.RockyBoss.teleportWeight;
            speed       = Global.Config.Units.RockyBoss.speed;
            oxygenAddition = Global.Config.Units.RockyBoss.oxygenAddition;
            livesAttack = Global.Config.Units.RockyBoss.livesAttack;
            base.Awake();
        }


        protected override void Start()
        {
            base.Start();
            // The launch uses the same level check as path generation.
            if (shouldGenerateCyclicPath)
            {
                MonoSingleton<Levels.Level5.BossController>.GetInstance().LaunchBoss(this);
            }
        }

        protected override void SetupHealthIndicator()
        {
            base.SetupHealthIndicator();

            // Depth is set after the base setup, so this value replaces the default.
            healthIndicator.depth = -1f;
        }
    }
}
