/*
 * Defines a hero with config-driven stats that stores its last clicked position itself.
 */
using UnityEngine;

namespace NewUnits
{
    public class Golem : Hero
    {
        /// <summary>
        /// Null means no position has been clicked.
        /// </summary>
        private Vector2? _lastClickedPosition;

        public Golem()
        {
        }

        protected override Vector2? lastClickedPosition
        {
            get { return _lastClickedPosition; }
            set { _lastClickedPosition = value; }
        }

        protected override void Awake()
        {
            lives = Global.Config.Units.Golem.lives;
            attack = Global.Config.Units.Golem.attack;
            defense = Global.Config.Units.Golem.defense;
            speed = Global.Config.Units.Golem.speed;
            base.Awake();
        }

        /// <summary>
        /// Empty so that the base death queueing does not run for this hero.
        /// </summary>
        protected override void OnEnqueueDeath()
        {
        }
    }
}
