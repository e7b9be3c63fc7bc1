/*
 * Defines the small split-off Flu with its own config stats and a tight node switch radius.
 */
namespace NewUnits
{
    public class FluSmall : EnemyUnit
    {
        protected override void Awake()
        {
            lives = Global.Config.Units.FluSmall.lives;
            attack = Global.Config.Units.FluSmall.attack;
            defense = Global.Config.Units.FluSmall.defense;
            teleportWeight = Global.Config.Units.FluSmall.teleportWeight;
            speed = Global.Config.Units.FluSmall.speed;
            oxygenAddition = Global.Config.Units.FluSmall.oxygenAddition;
            nodeSwitchRadius = 0.03f;
            base.Awake();
        }

        /// <summary>
        /// Left empty so that base start logic does not run for these spawned units.
        /// </summary>
        public override void SetOnStart()
        {
        }

        /// <summary>
        /// Doubles the radius for 0.3 seconds after spawning, 0.03 to 0.06, then halves it back to
        /// 0.03.
        /// </summary>
        public override void OnSpawn()
        {
            base.OnSpawn();
            nodeSwitchRadius *= 2;
            Timer.DelayAsync(0.3f, () => { nodeSwitchRadius *= 0.5f; });
        }
    }
}
