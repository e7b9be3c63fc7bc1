/*
 * Drives an enemy unit that walks a path and fights back. On spawn it is placed at the first node
 * of a path from the shared path service and set moving. Defensive units register as its
 * attackers. While in the Attack state it strikes the nearest of them, and it goes back to moving
 * on the path once none are left. The attacker list lives on the unit's action object;
 * attackerUnit holds the chosen target and lastAttackerUnit holds the value it replaced. Reaching
 * the end of the path costs the player livesAttack once, and dying grants oxygen. Reset returns a
 * pooled unit to its initial stats and empties its tracking collections so the recycler can hand
 * it out again.
 */
using System;
using System.Collections.Generic;
using Buildings.ShootingBuildings;
using CasualBubbles;
using Levels.Level9;
using UI.Heroes;
using UnityEngine;
using WayPointPathNavigation;
using Bonuses;

namespace NewUnits
{
    public class EnemyUnit : Unit
    {
        /// <summary>
        /// Player lives removed when the unit reaches the end of its path. It is taken at most once
        /// per life cycle, because _livesDecreased guards it until Reset.
        /// </summary>
        public int      livesAttack    = 1;
        public tk2dSprite healedRadius;
        /// <summary>
        /// Multiplier applied to every requested teleport range. A weight of 0 or below turns
        /// Teleport into a no-op, because the scaled range is then not positive. Example: a range
        /// of 2 with a weight of 0.5 teleports over 1.
        /// </summary>
        public float teleportWeight = 1;
        public ParticleSystem healingParticleSystem;
        /// <summary>
        /// Reset clears this set and the next one, so a recycled unit starts with both empty.
        /// </summary>
        public HashSet<Cholesterol> cholesterolsInRadius = new HashSet<Cholesterol>();
		public HashSet<Pneumococcus> pneumococcusesInRadius = new HashSet<Pneumococcus>();
        public ElectricShock electricShock;
		[HideInInspector]
		public float hitScale = 1.0f;
        /// <summary>
        /// Null when the unit has no health indicator, so callers must check the result.
        /// </summary>
        public tk2dSprite targetUnit { get { return healthIndicator == null ? null : healthIndicator.targetUnitSprite; } }
        /// <summary>
        /// Oxygen paid to the player on death. The static upgrade value is a fraction added on top:
        /// 10 with 0.2 gives 10 + 10*0.2 = 12.
        /// </summary>
        public float oxygenAddition { get; set; }
        public static float oxygenAdditionUpgradePercents { get; set; }
        public SpeedingTurnstile speedingTurnstile { get; set; }
        public tk2dSprite shieldSprite;

        /// <summary>
        /// Returns the action object's own list. Clearing or editing it here changes the action's
        /// attackers directly, as Reset does.
        /// </summary>
        public List<Unit> attackers
        {
            get
            {
                return action.attackers;
            }
        }

        protected CriticalAttackBubblesController CABubbles
        {
            get
            {
                return MonoSingleton<CriticalAttackBubblesController>.GetInstance();
            }
        }
        protected Buildings.BuildingsController buildingsController
        {
            get
            {
                return MonoSingleton<Buildings.BuildingsController>.Instance;
            }
        } 

        /// <summary>
        /// Cached once from the Player singleton and used only for the end-of-path life loss.
        /// </summary>
        Player _player = Singleton<Player>.GetInstance();
        /// <summary>
        /// Kept up to date by CheckIfUnitIsInRadius, so the enter and exit callbacks fire once per
        /// transition.
        /// </summary>
        protected List<EnemyUnit> allyUnitsInRadius = new List<EnemyUnit>();
        protected List<DefensiveUnit> enemyUnitsInRadius = new List<DefensiveUnit>();
        protected Buildings.ShootingBuildings.Projectile projectile;
        private Unit _attackerUnit;
        /// <summary>
        /// Every assignment moves the previous value into lastAttackerUnit, even when the new value
        /// is the same unit or null. FindBestAttacker can assign more than once in a single scan
        /// when a closer attacker follows a farther one.
        /// </summary>
        protected Unit attackerUnit
        {
            get
            {
                return this._attackerUnit;
            }
            set
            {
                this.lastAttackerUnit = this._attackerUnit;
                this._attackerUnit = value;
            }
        }
        public Unit lastAttackerUnit;

        /// <summary>
        /// Set after the first life loss so a repeated end-of-path call cannot charge the player
        /// twice; only Reset clears it.
        /// </summary>
        bool _livesDecreased = false;
        /// <summary>
        /// Frame time summed between the dead-attacker checks made while waiting for attack.
        /// </summary>
        float  _deadAttackersTimer;

        /// <summary>
        /// Layer, hidden healing radius and shield, depth sorting, and the speed and teleport
        /// helpers are all prepared before base.Awake, so they already exist when base
        /// initialization runs.
        /// </summary>
        protected override void Awake()
        {
            SetLayer(10);
            SetHealingRadiusActive(false);
            SetShieldActive(false);

            UseDepthSort();
            SetupSlowDown();
            SetupTeleport();

            base.Awake();

        }

		protected override void Start()
		{
			base.Start();
			PrewarmElectricShock();
		}

		/// <summary>
		/// The teleport helper is advanced after the base update on every managed tick.
		/// </summary>
		public override void Man_Update()
        {
            base.Man_Update();
            UpdateTeleport();
        }
        public override void UseDepthSort()
        {
            base.UseDepthSort();
        }
        protected override void SetupHealthIndicator()
        {

            base.SetupHealthIndicator();
            // Puts the indicator slightly in front of the unit; depth writes only the z of its
            // localPosition.
            healthIndicator.depth = -0.05f;
        }
        
        public void SetupTeleport()
        {
            teleport = new Teleport(this);
        }
        public void SetupSlowDown()
        {
            speedManipulator = new SpeedManipulator(this);
        }

        void UpdateTeleport()
        {
            if (teleport == null)
                return;

            teleport.Update();
        }
        /// <summary>
        /// The current target is read first, because OnStopAttackOnUnit reruns FindBestAttacker and
        /// can replace attackerUnit. That call also accepts null, and only a non-null defensive
        /// unit is told to stop attacking.
        /// </summary>
        protected override void OnTeleported()
        {
            DefensiveUnit unit = attackerUnit as DefensiveUnit;
            
            OnStopAttackOnUnit(unit);
            if (unit != null)
                unit.OnStopAttackOnEnemyUnit();
        }
        public override void Teleport(float _range, System.Action _onSuccess)
        {
            // Example: a range of 3 with a weight of 0 becomes 0, and the method returns without
            // teleporting.
            _range *= teleportWeight;

            if (_range <= 0)
                return;

            base.Teleport(_range, _onSuccess);
        }
        protected override void OnMoveToEnemyState()
        {
            OnMoveOnPathState(); 
        }
        protected override void OnAttackState()
        {
            // The target has to exist, be alive and be within the visible radius. Otherwise
            // OnNoneEnemyForAttack runs, and it resumes the path only when no attackers remain.
            if (attackerUnit == null || attackerUnit.state == UnitState.Dead || !IsInVisibleRadius(attackerUnit))
            {
                OnNoneEnemyForAttack();
                return;
            }

            LookAt(attackerUnit);
        }
        public override void GeneratePath()
        {
            path = Path.GetInstance();

            if (path == null)
            {
                UnityEngine.Debug.Log("Error, unable to get path " + pathIndex + " for unit " + name);
                return;
            }

			// The cache is switched on just for this lookup and switched off again afterwards. If
			// FindPath returns null, pathContainer becomes null and SetOnStart later returns
			// early.
			path.useCache = true;

            pathContainer = path.FindPath(pathIndex, true);

			path.useCache = false;

			if (pathContainer == null)
			{
				UnityEngine.Debug.Log("Error, unable generate path to end of level!");
				return;
			}
		}
        public virtual void SetOnStart()
        {
            if (pathContainer == null)
                return;

            // The unit is placed on the first node and node indexing restarts from zero.
            SetPosition(pathContainer.firstNode);

            nodeIndex = 0;

            // For 0.3 s nodes count as reached from four times farther away: a radius of 0.1
            // becomes 0.4, and the delayed callback scales it back to 0.1.
            nodeSwitchRadius *= 4;
            
            Timer.DelayAsync(0.3f, delegate {
                nodeSwitchRadius *= 0.25f;
            });
        }
        /// <summary>
        /// Resumes walking only while the unit is alive and no defensive unit is registered against
        /// it. ForceContinueOnPath skips the attacker check.
        /// </summary>
        public virtual void ContinueOnPath()
        {
            if (state == UnitState.Dead || attackers.Count > 0)
                return;

            SetState(UnitState.MoveOnPath);
        }
        public virtual void ForceContinueOnPath()
        {
            if (state == UnitState.Dead)
                return;

            SetState(UnitState.MoveOnPath);
        }

        public override void OnStay()
        {
            base.OnStay();
            // While the unit waits for attack, each stay tick drives the throttled dead-attacker
            // check.
            if (state == UnitState.WaitingForAttack)
                OnWaitingForAttack();
        }

        public override void OnSpawn()
        {
            base.OnSpawn();
            
            // The shock effect is hidden, then the unit is placed at the path start, then
            // MoveOnPath is forced regardless of the current state.
            HideElectricShock();
            SetOnStart();
            ForceSetState(UnitState.MoveOnPath);
        }

        protected override void OnUnitAtEndOfPath()
        {
            if (!_livesDecreased)
            {
                // The player loses lives at most once before Reset; the unit is then removed
                // through KillSilently.
                _player.lives -= livesAttack;
                sound.Play("SND_Life_Lost");
                _livesDecreased = true;
            }

            KillSilently();               
        }

        protected virtual void FindNearbyAllyUnits()
        {
            // Returns without action when the controller or its enemy list is missing.
            if (unitsController == null ||  unitsController.enemyUnits == null)
                return;

            FindNearbyUnits<EnemyUnit>(unitsController.enemyUnits, OnAllyInRadius, OnAllyOutRadius, ref allyUnitsInRadius, visibilityRadius);
        }
        protected virtual void FindNearbyEnemyUnits()
        {
            if (unitsController == null ||  unitsController.defensiveUnits == null)
                return;

            FindNearbyUnits<DefensiveUnit>(unitsController.defensiveUnits, OnEnemyInRadius, OnEnemyOutRadius, ref enemyUnitsInRadius, visibilityRadius);
        }
        protected virtual void FindNearbyUnits<T>(List<T> unitsArray, System.Action<T> _OnUnitInRadius, System.Action<T> _OnUnitOutRadius, ref List<T> unitsInRadius, float thisRadius) where T : Unit
        {
            if (unitsArray == null || unitsInRadius == null)
                return;

            // Walks the candidate list from the last element to the first, updating membership and
            // firing callbacks per unit.
            for (int i = unitsArray.Count - 1; i >= 0; i--)
                CheckIfUnitIsInRadius(unitsArray[i], _OnUnitInRadius, _OnUnitOutRadius, ref unitsInRadius, thisRadius);

        }
        protected virtual bool CheckIfUnitIsInRadius<T>(T unit, System.Action<T> _OnUnitInRadius, System.Action<T> _OnUnitOutRadius, ref List<T> unitsInRadius, float thisRadius) where T : Unit
        {
            // Null entries and the unit itself return false and leave the list untouched.
            if (unit == null || unit == this)
                return false;

            // A dead unit counts as out of radius, so a unit that dies inside the radius fires the
            // exit callback and is dropped.
            bool isInRadius = unit.state != UnitState.Dead && IsInRadius(unit, 0.00001f, thisRadius);

            if (isInRadius)
            {
                if (!unitsInRadius.Contains(unit))
                {
                    // The enter callback runs before the unit is added, and the exit callback runs
                    // only when Remove really removed it, so each transition fires once.
                    if (_OnUnitInRadius != null)
                        _OnUnitInRadius(unit);

                    unitsInRadius.Add(unit);
                }
            }
            else if (unitsInRadius.Remove(unit))
            {
                if (_OnUnitOutRadius != null)
                    _OnUnitOutRadius(unit);
            }


            return isInRadius;
        }

        /// <summary>
        /// Empty hooks for subclasses; this one and the next three do nothing here.
        /// </summary>
        protected virtual void OnAllyInRadius(EnemyUnit _allyUnit)
        {
        }
        protected virtual void OnAllyOutRadius(EnemyUnit _allyUnit)
        {
        }

        protected virtual void OnEnemyInRadius(DefensiveUnit _enemyUnit)
        {
        }
        protected virtual void OnEnemyOutRadius(DefensiveUnit _enemyUnit)
        {
        }

        public virtual void OnRegisteredForAttack(DefensiveUnit _defensiveUnit)
        {
            if(state == UnitState.Dead)
            {
                return;
            }
            

            // A unit already waiting or attacking keeps its state; any other living unit switches
            // to RegisteredForAttack. In every living case the attacker is added.
            if(state != UnitState.WaitingForAttack && state != UnitState.Attack)
            {
                action.SetState(UnitState.RegisteredForAttack);
            }

            action.AddAttacker(_defensiveUnit);
        }
        public virtual void OnWaitingForAttack()
        {
            // Time builds up until it reaches 0.2 s, then the check runs and the timer restarts at
            // zero. At 0.05 s per frame the check runs about every fifth call.
            if (_deadAttackersTimer < 0.2f)
            {
                _deadAttackersTimer += MelleNex.ZeroOverhead.ZeroOverheadUpdateSingleton<UnitsController>.deltaTime;
                return;
            }

            UpdateDeadAttackers();
            _deadAttackersTimer = 0;
        }

        public override void OnStartAttack(Unit _enemyUnit)
        {
            if (state == UnitState.Dead)
            {
                return;
            }
            
            SetState(UnitState.Attack);
        }

        protected override void OnAttack()
        {
            // An empty attacker list, or a scan that leaves no target, hands control to
            // OnNoneEnemyForAttack.
            if (attackers.Count < 1)
            {
                OnNoneEnemyForAttack();
                return;
            }

            this.FindBestAttacker();

            if (attackerUnit == null)
            {
                OnNoneEnemyForAttack();
                return;
            }

            // The nearest attacker takes this unit's attack, adjusted by its defense. If that
            // leaves it at zero or fewer lives, it is treated as dead.
            attackerUnit.HitWithDefense(attack, this);

            if (attackerUnit.lives <= 0)
                this.OnDefensiveUnitDied(this.attackerUnit);
        }

        /// <summary>
        /// Linear scan for the attacker closest in 2D. The strict comparison keeps the first of
        /// equal distances, so attackers at distances 3, 1 and 1 select the second. If every entry
        /// is null, attackerUnit keeps its previous value.
        /// </summary>
        private void FindBestAttacker()
        {
            if (this.attackers == null || this.attackers.Count < 1)
            {
                this.attackerUnit = null;
                return;
            }
            float minDis = float.PositiveInfinity;
            foreach (Unit unit in this.attackers)
            {
                if (unit == null)
                    continue;

                float dis = UnityEngine.Vector2.Distance(unit.position, this.position);
                if (dis < minDis)
                {
                    this.attackerUnit = unit;
                    minDis = dis;
                }
            }
        }

        protected virtual void OnDefensiveUnitDied(Unit _defensiveUnit)
        {
            // if do not attacker to anyone - move
            if (state != UnitState.Dead && attackers.Count < 1)
            {
                action.SetState(UnitState.MoveOnPath);
            }

            action.RemoveAttacker(_defensiveUnit);
        }


        /// <summary>
        /// Goes through ContinueOnPath, so the unit stays put while any attacker is still
        /// registered.
        /// </summary>
        public override void OnNoneEnemyForAttack()
        {
            ContinueOnPath();
        }

        /// <summary>
        /// Same order as the death handler: rescan, switch to MoveOnPath only if the list was
        /// already empty, then remove the given unit.
        /// </summary>
        public virtual void OnChangedUnitForAttack(DefensiveUnit _defensiveUnit)
        {
            this.FindBestAttacker();


            if (state != UnitState.Dead && attackers.Count < 1)
            {
                action.SetState(UnitState.MoveOnPath);
            }

            action.RemoveAttacker(_defensiveUnit);
        }

        public virtual void OnStopAttackOnUnit(DefensiveUnit _defensiveUnit)
        {
            // The rescan runs while the stopping unit is still listed, so it may be picked again.
            // The switch to MoveOnPath happens even if other attackers remain.
            this.FindBestAttacker();

            action.SetState(UnitState.MoveOnPath);


            if (_defensiveUnit != null)
            {
                action.RemoveAttacker(_defensiveUnit);
            }
        }

        public override void OnDeath()
        {
            base.OnDeath();

			if (this.attackerUnit != null)
			{
				// Lets the current target react to this unit's death before the oxygen reward is
				// paid.
				this.attackerUnit.OnEnemyUnitDied(this);
			}

            Singleton<Player>.GetInstance().AddOxygen(oxygenAddition + oxygenAddition * oxygenAdditionUpgradePercents);

            // Clears the buildings' target selection when it points at this unit.
            if (buildingsController != null && buildingsController.targetedUnit == this)
            {
                buildingsController.TargetEnemy(null);
            }
        }

        public virtual void SetWaitingForAttack()
        {
            // Returns early so a fight already in progress is not downgraded to waiting.
            if (state == UnitState.Attack || state == UnitState.WaitingForAttack)
                return;

            SetState(UnitState.WaitingForAttack);
        }

        public bool IsAttackedByDefensiveUnit(DefensiveUnit _defensiveUnit)
        {
       
            // Compares references against the attacker list and returns false for null input.
            if(_defensiveUnit == null || attackers == null)
                return false;

            for (int i = 0; i < attackers.Count; i++)
            {
                if (attackers[i] == _defensiveUnit)
                    return true;
            }

            return false;
        }


        void UpdateDeadAttackers()
        {

            // Prunes dead attackers first, so ContinueOnPath succeeds only if none remain.
            action.CheckDeadAttackers();
            ContinueOnPath();
        }

		void HideElectricShock()
		{
			if (electricShock != null)
			{
                electricShock.ForceHide();
			}
		}

		void PrewarmElectricShock()
		{
			if (electricShock != null)
			{
				electricShock.Prewarm();
			}
		}

        public virtual void HitByElectricShock(float _duration, float _damage, Bonus _shock)
		{
            // Shows the effect for the given duration when one is assigned. Damage then goes
            // through the overridable OnHitByElectricShock, which by default calls HitByBonus.
            if (electricShock != null)
			{
                electricShock.Show(_duration);
			}

            OnHitByElectricShock(_damage, _shock);
		}

        protected virtual void OnHitByElectricShock(float _damage, Bonus _shock)
		{
            HitByBonus(_damage, _shock);
		}

        public void OnCriticalHit()
		{
            // The bubble gets a value scaled by Time.timeScale, is parented to this unit at local
            // z -3, and is rotated by the x of the facing direction.
            var bubble = CABubbles.ShowBubble(0.1f*Time.timeScale);

            if (bubble != null)
			{
				bubble.parent = transform;
                bubble.localPosition = new Vector3(0, 0, -3);
				bubble.Rotate(direction.x);
			}
		}
		public override void Hit(float _damage)
		{
			base.Hit(_damage * hitScale);
		}
        public void SetHealingRadiusActive(bool _active)
        {
            if (healedRadius == null) return;

            // The tint is set only when enabling; disabling just hides the sprite.
            if (_active)
            {
                healedRadius.color = new Color(1, 0.62f, 0.15f, 1);           
            }
            healedRadius.SetActive(_active);
        }
        public void Heal(float healAmount)
        {
            // Does nothing at full health; otherwise it adds and clamps to maxLives. Example: 90
            // of 100 healed by 25 ends at 100, and the particles play for every applied heal.
            if (lives >= maxLives) return;
            lives += healAmount;
            if (lives > maxLives)
            {
                lives = maxLives; 
            }
            if(healingParticleSystem != null)
            {
                healingParticleSystem.Play();
            }

        }
        public virtual void OnSpeededBySpeedingTurnstile(SpeedingTurnstile _speedingTurnstile)
		{
		}

        public virtual void SetShieldActive(bool _active)
        {
            if (shieldSprite == null) return;
            
            shieldSprite.SetActive(_active);
        }
        public override void SetState(UnitState _state)
        {
            base.SetState(_state);
        }

        public virtual void Reset()
        {
            // Restores initial lives, speed, attack and full visibility, and re-shows the unit
            // with its radius and shield hidden.
            lives = initLives;
            speed = initSpeed;
			attack = initAttack;

            visibility = Visibility.VisibleAll;

            SetAlpha("Death", 1);
            SetHealthIndicatorHidden(false);
            SetHealingRadiusActive(false);
            SetShieldActive(false);

            OnUnselect();
            OnUnTargeted();
            Activate();

            _livesDecreased = false;

            cholesterolsInRadius.Clear();
			pneumococcusesInRadius.Clear();

            allyUnitsInRadius.Clear();
            enemyUnitsInRadius.Clear();
            attackers.Clear();

            // attackerUnit is cleared before lastAttackerUnit, because its setter copies the old
            // target into lastAttackerUnit; the next line then clears that copy.
            attackerUnit = null;
            lastAttackerUnit = null;
        }
    }

}
