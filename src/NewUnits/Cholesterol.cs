/*
 * Enemy that shields other enemy units within its config range. Each update while alive, it scans
 * allies. An ally entering range gets the config hit scale, is raised to this unit's speed if
 * slower, and has its shield turned on. When the ally leaves range, or this unit dies, this unit
 * is removed from the ally's cholesterolsInRadius list. Hit scale, speed and shield are restored
 * only once that list is empty. Being sped up by a SpeedingTurnstile unshields every ally in
 * radius.
 */
using Levels.Level9;
using UnityEngine;

namespace NewUnits
{
    public class Cholesterol : EnemyUnit
    {
        /// <summary>
        /// The same range is used for both the ally scan and the enemy scan.
        /// </summary>
        public float defendRange { get { return Global.Config.Units.Cholesterol.range; } }

        int _idleID = 0;

        protected override void Awake()
        {
            lives = Global.Config.Units.Cholesterol.lives;
            attack = Global.Config.Units.Cholesterol.attack;
            defense = Global.Config.Units.Cholesterol.defense;
            speed = Global.Config.Units.Cholesterol.speed;
            teleportWeight = Global.Config.Units.Cholesterol.teleportWeight;
            oxygenAddition = Global.Config.Units.Cholesterol.oxygenAddition;
            livesAttack = Global.Config.Units.Cholesterol.livesAttack;
            base.Awake();
        }

        public override void Man_Update()
        {
            base.Man_Update();
            if (state != UnitState.Dead)
                FindNearbyAllyUnits();
        }

        public override void OnStop()
        {
            base.OnStop();

            _idleID = UnityEngine.Random.Range(0, 1);
        }

        protected override void FindNearbyAllyUnits()
        {
            if (unitsController == null || unitsController.enemyUnits == null)
            {
                return;
            }

            // Scans the enemy list with defendRange instead of the default radius, keeping the
            // in-range set in allyUnitsInRadius.
            FindNearbyUnits<EnemyUnit>(unitsController.enemyUnits, OnAllyInRadius, OnAllyOutRadius,
                ref allyUnitsInRadius, defendRange);
        }

        protected override void FindNearbyEnemyUnits()
        {
            if (unitsController == null || unitsController.defensiveUnits == null)
            {
                return;
            }

            FindNearbyUnits<DefensiveUnit>(unitsController.defensiveUnits, OnEnemyInRadius, OnEnemyOutRadius,
                ref enemyUnitsInRadius, defendRange);
        }

        protected override void OnAllyInRadius(EnemyUnit _allyUnit)
        {
            OnSetShielded(_allyUnit);
        }

        protected override void OnAllyOutRadius(EnemyUnit _allyUnit)
        {
            OnSetUnshielded(_allyUnit);
        }

        protected virtual void OnSetShielded(EnemyUnit _allyUnit)
        {
            if (state == UnitState.Dead)
            {
                return;
            }

            _allyUnit.hitScale = Global.Config.Units.Cholesterol.hitScale;

            // The count is checked before this unit is added, so only the first Cholesterol
            // covering an ally turns its shield on.
            if (_allyUnit.cholesterolsInRadius.Count < 1)
            {
                _allyUnit.SetShieldActive(true);
            }

            // Skipped while this unit has a speeding turnstile set. For example, an ally with
            // initSpeed 1 near a Cholesterol with speed 1.5 moves at 1.5.
            if (_allyUnit.initSpeed < this.speed && speedingTurnstile == null)
            {
                _allyUnit.speed = this.speed;
            }

            _allyUnit.cholesterolsInRadius.Add(this);
        }

        protected virtual void OnSetUnshielded(EnemyUnit _allyUnit)
        {
            if (state == UnitState.Dead)
            {
                return;
            }

            // Removal happens before the count check. With two Cholesterols covering an ally, the
            // first to leave keeps the shield up, and the second restores the ally.
            _allyUnit.cholesterolsInRadius.Remove(this);

            if (_allyUnit.cholesterolsInRadius.Count < 1)
            {
                _allyUnit.hitScale = 1f;
                _allyUnit.speed = _allyUnit.initSpeed;
                _allyUnit.SetShieldActive(false);
            }
        }

        public override void OnSpeededBySpeedingTurnstile(SpeedingTurnstile _speedingTurnstile)
        {
            base.OnSpeededBySpeedingTurnstile(_speedingTurnstile);

            if (allyUnitsInRadius == null || allyUnitsInRadius.Count < 1)
            {
                return;
            }
            // Each ally in radius is unshielded as if it had left range.
            foreach (var allyUnitInRadius in allyUnitsInRadius)
            {
                if(allyUnitInRadius != null)
                    OnSetUnshielded(allyUnitInRadius);
            }
        }

        public override void OnDeath()
        {
            // On death, an ally's shield, hit scale and speed are reset only when no other Cholesterol still covers it.
            // This runs before base.OnDeath.
            if (allyUnitsInRadius != null && allyUnitsInRadius.Count > 0)
            {
                foreach (var allyUnitInRadius in allyUnitsInRadius)
                {
                    if (allyUnitInRadius == null)
                    {
                        continue;
                    }
                    allyUnitInRadius.cholesterolsInRadius.Remove(this);
                    if (allyUnitInRadius.cholesterolsInRadius.Count > 0)
                    {
                        continue;
                    }
                    allyUnitInRadius.hitScale = 1f;
                    allyUnitInRadius.speed = allyUnitInRadius.initSpeed;
                    allyUnitInRadius.SetShieldActive(false);
                }
            }

            base.OnDeath();
        }

        public override void OnStartAnimation()
        {
            PlayRandomIdle();
        }

        public override void OnStayAnimation()
        {
            PlayRandomIdle();
        }

        public void PlayRandomIdle()
        {
            // The animation name is "Idle" followed by _idleID, for example "Idle0".
            PlayAnimationOnUnit("Idle" + _idleID);
        }
    }
}
