/*
 * Defines a virus enemy that splits into two FluSmall units when it dies. A kill is forced when
 * its lives fall to 2% or below. The split happens when the death animation ends, unless the unit
 * had already reached the end of its path. Reset clears both flags for reuse.
 */
namespace NewUnits
{
    public class Flu : EnemyUnit
    {
        private bool _smallUnitsDetached;
        private bool _atEndOfPath;

        protected override void Awake()
        {
            lives = Global.Config.Units.Flu.lives;
            attack = Global.Config.Units.Flu.attack;
            defense = Global.Config.Units.Flu.defense;
            teleportWeight = Global.Config.Units.Flu.teleportWeight;
            speed = Global.Config.Units.Flu.speed;
            oxygenAddition = Global.Config.Units.Flu.oxygenAddition;
            livesAttack = Global.Config.Units.Flu.livesAttack;
            base.Awake();
        }

        protected override void OnHit()
        {
            base.OnHit();
            // The flag makes the forced kill happen only once, even when further hits arrive.
            if (normalizedLives <= 0.02f && !_smallUnitsDetached)
            {
                Kill();
                _smallUnitsDetached = true;
            }
        }

        /// <summary>
        /// Small units are spawned before the base handling of the animation end.
        /// </summary>
        public override void OnDeathAnimationEnd()
        {
            DetachSmallUnits();
            base.OnDeathAnimationEnd();
        }

        protected override void OnUnitAtEndOfPath()
        {
            _atEndOfPath = true;
            base.OnUnitAtEndOfPath();
        }

        private void DetachSmallUnits()
        {
            if (_atEndOfPath)
                return;
            // Runs for i equal to 1 and 2, spawning two units. Each one copies the parent's
            // animation, position and node index so it continues along the same path from the same
            // point.
            for (int i = 1; i < 3; i++)
            {
                var smallUnit = MonoSingleton<UnitsController>.GetInstance().GetEnemyUnitCached<FluSmall>("FluSmall", transform.parent, pathIndex, i);
                if (smallUnit != null)
                {
                    smallUnit.PlayAnimationOnUnit(currAnimationID);
                    smallUnit.SetPosition(position);
                    smallUnit.nodeIndex = nodeIndex;
                    smallUnit.OnSpawn();
                }
            }
        }

        public override void Reset()
        {
            base.Reset();
            _atEndOfPath = false;
            _smallUnitsDetached = false;
        }
    }
}
