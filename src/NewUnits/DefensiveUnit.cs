/*
 * Implements a player-side fighter that picks an enemy, walks to it, holds it in a waiting state,
 * then attacks it each tick until it dies or leaves range. MoveToEnemy registers the target and
 * queues a path. IsEnemyCloseToMoveTowards, run while moving, flips the enemy into waiting. The
 * queued action then calls AttackEnemy, which starts both sides' attack states. While idle the
 * unit slowly heals. The isReadyToFight flag gates movement, attack and retarget handlers, so a
 * unit that is not ready ignores them.
 */
using UnityEngine;
using MelleNex.ZeroOverhead;

namespace NewUnits
{
    public class DefensiveUnit : Unit
    {
        /// <summary>
        /// Accumulates delta time between heal ticks; a heal is applied once it reaches 0.1
        /// seconds, then it restarts from zero.
        /// </summary>
        private float _healingTimer = 0.0f;
        /// <summary>
        /// Makes the "enemy already waiting or attacking" shortcut fire only once per MoveToEnemy
        /// call; MoveToEnemy clears it.
        /// </summary>
        protected bool haveBeenAtEnemyPosition = false;
        private EnemyUnit _attackedUnit;
        public bool isReadyToFight = false;
        public float healingSpeed = 0.3f;

        public DefensiveUnit()
        {
        }

        public EnemyUnit lastAttackedUnit { get; set; }

        /// <summary>
        /// Every assignment, including null, shifts the previous target into lastAttackedUnit.
        /// </summary>
        public EnemyUnit attackedUnit
        {
            get { return _attackedUnit; }
            set
            {
                lastAttackedUnit = _attackedUnit;
                _attackedUnit = value;
            }
        }

        public Buildings.Building building { get; set; }

        /// <summary>
        /// With no target this reports true. Otherwise it compares the distance with half the sum
        /// of both visibility radii: radii 2 and 4 give a threshold of 3.
        /// </summary>
        public bool isEnemyUnitOutHalfOfVisibilityRadius
        {
            get
            {
                if (attackedUnit == null)
                    return true;
                var _dist = Vector2.Distance(attackedUnit.position.ToVector2(), position.ToVector2());
                return _dist > (visibilityRadius + attackedUnit.visibilityRadius)*0.5f;
            }
        }

        protected override void Awake()
        {
            SetLayer((int) MapLayerMask.Heroes);
            base.Awake();
        }

        /// <summary>
        /// While heading to the enemy, the unit follows its path and then checks whether the enemy
        /// should be switched to waiting.
        /// </summary>
        protected override void OnMoveToEnemyState()
        {
            if (!isReadyToFight)
                return;

            OnMoveOnPathState();
            IsEnemyCloseToMoveTowards();
        }

        /// <summary>
        /// Drops to idle if the target is gone, dead or outside visibility, or if the unit is tied
        /// to a building and the target's fight sphere leaves that building's radius. Otherwise it
        /// only faces the target; damage is dealt in OnAttack.
        /// </summary>
        protected override void OnAttackState()
        {
            if (!isReadyToFight)
                return;
            if (attackedUnit == null || attackedUnit.state == UnitState.Dead || !IsInVisibleRadius(attackedUnit))
            {
                OnNoneEnemyForAttack();
                return;
            }

            if (building != null && !building.IsSphereInBuildingRadius(attackedUnit.position, attackedUnit.fightRadius))
            {
                OnEnemyOutOfBuildingRadius();
                return;
            }

            LookAt(attackedUnit);
        }

        /// <summary>
        /// Left empty so that paths come only from action.GeneratePathToEnemy.
        /// </summary>
        public override void GeneratePath()
        {
        }

        /// <summary>
        /// A null enemy sends the unit idle. Otherwise the old target is told it lost this attacker
        /// before the new one registers it. Pending actions are revoked after the path is
        /// generated, so older queued attacks cannot fire.
        /// </summary>
        public virtual void MoveToEnemy(EnemyUnit _enemyUnit)
        {
            if (_enemyUnit == null)
            {
                OnNoneEnemyForAttack();
                return;
            }
            haveBeenAtEnemyPosition = false;
            if (attackedUnit != null)
                attackedUnit.OnChangedUnitForAttack(this);

            attackedUnit = _enemyUnit;

            _enemyUnit.OnRegisteredForAttack(this);

            action.SetState(UnitState.MoveToEnemy);
            action.GeneratePathToEnemy(_enemyUnit);
            action.RevokeActions();
            SetState(UnitState.MoveToEnemy);
        }

        /// <summary>
        /// Switches the target to waiting in two cases. The first is on the first check after
        /// retargeting, if the enemy is already waiting or attacking. The second is while the enemy
        /// is only registered and both units lie within 70% of their visibility radii, e.g. radii 2
        /// and 3 become 1.4 and 2.1.
        /// </summary>
        protected virtual void IsEnemyCloseToMoveTowards()
        {
            if (attackedUnit == null)
                return;

            if (attackedUnit.state == UnitState.WaitingForAttack || attackedUnit.state == UnitState.Attack)
            {
                if (!haveBeenAtEnemyPosition)
                {
                    haveBeenAtEnemyPosition = true;
                    OnSetEnemyWaitingForAttack(attackedUnit);
                    return;
                }
            }

            if (attackedUnit.state != UnitState.RegisteredForAttack)
                return;
            if (!IsInRadius(attackedUnit, attackedUnit.visibilityRadius*0.7f, visibilityRadius*0.7f))
                return;
            OnSetEnemyWaitingForAttack(attackedUnit);
        }

        public virtual void AttackEnemy(EnemyUnit _enemyUnit)
        {
            // The reach is 1.25 times the enemy's fight radius, so a fight radius of 0.4 allows
            // 0.5. Out of reach or null sends the unit idle.
            if (_enemyUnit == null || !IsInRadius(_enemyUnit, _enemyUnit.fightRadius*1.25f, visibilityRadius))
            {
                OnNoneEnemyForAttack();
                return;
            }
            _enemyUnit.OnStartAttack(this);
            OnStartAttack(_enemyUnit);
        }

        /// <summary>
        /// Heals in steps of healingSpeed every 0.1 seconds and clamps to maxLives. With maxLives
        /// 10, lives 9.8 and healingSpeed 0.3, the step lands on 10, not 10.1. The tick that heals
        /// does not add delta time.
        /// </summary>
        protected virtual void Heal()
        {
            if (lives >= maxLives) return; 
            
            if (_healingTimer < 0.1f)
                _healingTimer += ZeroOverheadUpdateSingleton<Buildings.BuildingsController>.deltaTime;
            else
            {
                if (lives < maxLives)
                {
                    if (lives + healingSpeed > maxLives)
                        lives = maxLives;
                    else
                        lives += healingSpeed;
                }
                _healingTimer = 0.0f;
            }
        }

        /// <summary>
        /// Marks the current target as waiting, re-paths to the given enemy and queues AttackEnemy
        /// to run when the move action completes.
        /// </summary>
        protected virtual void OnSetEnemyWaitingForAttack(EnemyUnit _enemyUnit)
        {
            if (!isReadyToFight)
                return;

            attackedUnit.SetWaitingForAttack();
            
            action.SetState(UnitState.MoveToEnemy);
            action.GeneratePathToEnemy(_enemyUnit);
            action.SetAction(() =>
            {
                AttackEnemy(_enemyUnit);
            });
        }

        public override void OnStartAttack(Unit _enemyUnit)
        {
            SetState(UnitState.Attack);
        }

        /// <summary>
        /// Deals attack reduced by the enemy's defense handling, then goes idle once the enemy's
        /// lives reach zero or below.
        /// </summary>
        protected override void OnAttack()
        {
            attackedUnit.HitWithDefense(attack, this);
            if (attackedUnit.lives <= 0)
                OnNoneEnemyForAttack();
        }

        /// <summary>
        /// Ignored when the unit is not ready or already dead; otherwise it releases the current
        /// target and moves to the new one.
        /// </summary>
        public virtual void OnChangedUnitForAttack(EnemyUnit _enemyUnit)
        {
            if (!isReadyToFight)
                return;

            if (state == UnitState.Dead)
            {
                return;
            }

            if (attackedUnit != null)
                attackedUnit.OnChangedUnitForAttack(this);
            MoveToEnemy(_enemyUnit);
        }

        protected virtual void OnEnemyOutOfBuildingRadius()
        {
            OnNoneEnemyForAttack();
        }

        public virtual void OnStopAttackOnEnemyUnit()
        {
        }

        public override void OnNoneEnemyForAttack()
        {
            SetState(UnitState.Idle);
        }

        /// <summary>
        /// The unit is killed first, then its target is told to stop counting it.
        /// </summary>
        public virtual void OnSell()
        {
            Kill();
            if (attackedUnit != null)
                attackedUnit.OnStopAttackOnUnit(this);
        }

        public override void OnStay()
        {
            base.OnStay();
            Heal();
        }

        /// <summary>
        /// The target is released only when it has no attackers left in its list.
        /// </summary>
        public override void OnDeath()
        {
            base.OnDeath();
            if (attackedUnit != null && attackedUnit.attackers.Count < 1)
            {
                attackedUnit.OnStopAttackOnUnit(this);
            }
        }

        public override void SetState(UnitState _state)
        {
            base.SetState(_state);
        }
    }
}
