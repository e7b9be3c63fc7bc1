/*
 * Controls a player-directed hero. Every 0.5 s an idle hero looks for the nearest eligible enemy.
 * After more than 3 s of idling away from the last chosen point, it walks back there. When
 * selected, it moves to a clicked point that lies on the path. The chosen point is kept per type
 * name in HeroesController and clamped inside the screen. On spawn the hero walks from the end of
 * the path to that point, or to a randomly chosen point that then becomes the chosen point. Death
 * and silent kill both queue a respawn after respawnRate. HeroExpable adds experience members and
 * forwards gained experience to HeroesController.
 */
using MelleNex.ZeroOverhead;
using Bonuses;
using MoreLinq;
using System;
using System.Linq;
using System.Collections.Generic;
using UI.Heroes;
using UnityEngine;

namespace NewUnits
{
    public class Hero : DefensiveUnit
    {

        public tk2dUIItem uiItem;

		/// <summary>
		/// Delay handed to HeroesController.EnqueueRespawn whenever the hero dies or is killed
		/// silently.
		/// </summary>
		public float respawnRate = 3;

        protected Vector2 moveFromEndOfPathRadiusRange = new Vector2(0.7f, 1.3f);
        /// <summary>
        /// Every read returns a new random value between the range's x and y.
        /// </summary>
        protected virtual float moveFromEndOfPathRadius { get { return UnityEngine.Random.Range(moveFromEndOfPathRadiusRange.x, moveFromEndOfPathRadiusRange.y); } }

        protected bool isSelected;
        /// <summary>
        /// This is the controller's whole enemy list; filtering by visibility and state happens in
        /// GetClosestEnemyUnit.
        /// </summary>
        protected List<EnemyUnit> unitsInRadius { get { return unitsController.enemyUnits; } }


        float _stayTimer = 0, _enemySearchTimer = 0, _screenCheckTimer = 0;
        protected HeroesController heroController { get { return MonoSingleton<HeroesController>.GetInstance(); } }

        protected BoxCollider uiItemCollider { get { return uiItem == null ? null : uiItem.collider as BoxCollider; } }

        protected HeroesController heroesController { get { return MonoSingleton<HeroesController>.Instance; } }
        protected virtual Vector2? lastClickedPosition { 
            get { 
                // The getter reads the stored point for this type. The setter needs a non-null
                // value, and a click at viewport x 0.99 is stored at 0.95.
                return heroesController.GetLastClickedPosition(typeName); }
            set
            {
                // Keep the position inside the screen
                Vector2 viewpoint = Camera.main.WorldToViewportPoint(value.Value);
                viewpoint.x = Mathf.Clamp(viewpoint.x, 0.05f, 0.95f);
                viewpoint.y = Mathf.Clamp(viewpoint.y, 0.05f, 0.95f);
                Vector2 viewToWorldPoint = Camera.main.ViewportToWorldPoint (viewpoint);
                heroesController.SetLastClickedPosition(typeName, viewToWorldPoint);  
            }
        }

        protected override void Awake()
        {
            base.Awake();

            Assert.IsAssigned(uiItem);
            // Clicking the hero's UI item is how it becomes selected.
            uiItem.OnClick += OnSelect;

        }
        protected override void Start()
        {
            base.Start();

            // OnSpawn runs from Start, so registration and the first walk from the end of the path
            // happen on activation.
            OnSpawn();

        }
        public override void Man_Update()
        {
            base.Man_Update();

            UpdateHero();
            UpdateOutOfScreenCheck();
        }

        protected virtual void UpdateHero()
        {
            // The enemy search is throttled to every 0.5 s using the UnitsController frame time.
            if (_enemySearchTimer < 0.5f)
                _enemySearchTimer += ZeroOverheadUpdateSingleton<UnitsController>.deltaTime;
            else
            {
                _enemySearchTimer = 0;
                UpdateAI();
            }

            if (state == UnitState.Idle)
            {
				if (lastClickedPosition != null) 
				{
					// Counts idle time only while the hero is more than 0.12 units from its stored
					// point. At 3 s it walks back without leaving combat first, because the flag
					// passed is false.
					if (Vector2.Distance(lastClickedPosition.Value, position) > 0.12f) {
						if (_stayTimer < 3) {
							_stayTimer += Time.deltaTime;
						} else {

							MoveTo (lastClickedPosition.Value, false);
							_stayTimer = 0;
						}
					}
				}
            }
            else
            {
                _stayTimer = 0;

            }

            if (isSelected && Input.GetMouseButtonDown(0))
            {
                Vector3 worldPosition = MonoSingletonPersistent<Libs.MouseController>.Instance.worldPosition;

                // A click is accepted only when no tk2d UI item is pressed, no bonus is active,
                // and the point lies on the path. The stored point is clamped, but the move uses
                // the raw world point.
                if (tk2dUIManager.Instance.PressedUIItem == null &&
                    !MonoSingleton<BonusController>.GetInstance().bonusActive &&
                    WayPointPathNavigation.Path.GetInstance().IsAtPath(worldPosition))
                {
					lastClickedPosition = (Vector2)worldPosition;
                    MoveTo(worldPosition);
                    OnUnselect();
                }
            }
        }

        protected virtual void UpdateOutOfScreenCheck()
        {
            // Runs only for an idle hero and checks every 1.5 s.
            if (state != UnitState.Idle)
                return;

            if (_screenCheckTimer < 1.5f)
                _screenCheckTimer += ZeroOverheadUpdateSingleton<UnitsController>.deltaTime;
            else
            {
                _screenCheckTimer = 0;
                CheckIfIsOutOfScreen();
            }
        }

        /// <summary>
        /// Calls OnNoneEnemyForAttack as a side effect when no enemies are listed.
        /// </summary>
        bool AreThereAnyUnitsForAttack()
        {
            if (unitsInRadius == null || unitsInRadius.Count < 1)
            {
                OnNoneEnemyForAttack();
                return false;
            }

            return true;
        }

        void UpdateAI()
        {
            // Only the Idle state triggers a search, so a moving or fighting hero keeps its
            // current action.
            switch (state)
            {
                case UnitState.Idle:
                    {
                        var closestUnit = GetClosestEnemyUnit();
                        if (closestUnit != null)
                            MoveToEnemy(closestUnit);

                        break;
                    }    
            }
        }

        EnemyUnit GetClosestEnemyUnit(Unit _ignoredUnit = null)
        {
            // Keeps enemies that are visible within range, alive, fully visible, attackable by
            // defensive units and not already fought by this hero. MinBy then picks the nearest.
            List<EnemyUnit> availableUnits = unitsInRadius.FindAll((EnemyUnit _enemyUnit) =>
            {
                return _enemyUnit != null &&
                        _enemyUnit != _ignoredUnit &&
                        IsInVisibleRadius(_enemyUnit) &&
                        _enemyUnit.state != UnitState.Dead &&
                        _enemyUnit.IsAttackedByDefensiveUnit(this) == false &&
                        _enemyUnit.visibility == Visibility.VisibleAll &&
                        !(_enemyUnit.attackState == AttackState.NotAtackableByDefensiveUnit);
            });

            if (availableUnits == null || availableUnits.Count < 1)
                return null;

            return availableUnits.MinBy((EnemyUnit _newEnemy) =>
            {
                return _newEnemy.DistanceTo(position.ToVector2());
            });

        }

        public override void OnSpawn()
        {
            base.OnSpawn();

            UseDepthSort();

            // The hero is parented under the units' parent and given its own depth-sort layer
            // range before registering.
            parent = unitsController.unitsParent.transform;
            depthSorter.layerRange = -30;
            depthSorter.layerStart = 1;

            isReadyToFight = true;

            unitsController.RegisterUnit(this);
            // The walk from the end of the path starts only after registration.
            MoveFromEndOfPath();
        }
        /// <summary>
        /// Empty override: selection comes through the uiItem click handler.
        /// </summary>
        protected override void CheckIfSelected()
        {
        }

        public override void OnSelect()
        {
            base.OnSelect();

            isSelected = true;
        }

        public bool IsMineUIItem(tk2dUIItem item)
        {
            // True when the item's parent object is this hero's game object.
            return item != null && item.parent != null && item.parent.gameObject == gameObject;
        }

        public override void OnStopAttackOnEnemyUnit()
        {
            base.OnStopAttackOnEnemyUnit();

            if (attackedUnit != null)
            {
                // The attacked enemy is also told to drop this hero, which sends it back to
                // MoveOnPath.
                attackedUnit.OnStopAttackOnUnit(this);                
            }
        }

        public override void OnUnselect()
        {
            base.OnUnselect();
            isSelected = false;
        }

        public override void OnDeath()
        {
            base.OnDeath();
            if(attackedUnit != null)
            {
                // The enemy is released only when this hero is its sole attacker; with other
                // attackers present it stays in combat.
                if( attackedUnit.attackers.Count == 1 && attackedUnit.attackers.Contains(this)) 
                {
                    attackedUnit.OnStopAttackOnUnit(this);
                }

            }

            OnEnqueueDeath();
        }

		public override void KillSilently ()
		{
			base.KillSilently ();
			OnEnqueueDeath ();
		}

		protected virtual void OnEnqueueDeath()
		{
			heroController.EnqueueRespawn(respawnRate);
		}

        void MoveTo(Vector2 _position, bool callOnStopAttackOnEnemyUnit = true)
        {
            // Order: Idle, optionally leave combat, MoveToFeet, revoke queued actions, build a
            // path to the point, then register OnPlayerSetPosition, which sets Idle again.
            SetState(UnitState.Idle);

            if (callOnStopAttackOnEnemyUnit)
                OnStopAttackOnEnemyUnit();
            
            action.SetState(UnitState.MoveToFeet);
            action.RevokeActions();
            action.GeneratePath(_position);

            action.SetAction(OnPlayerSetPosition);
        }

        void OnPlayerSetPosition()
        {
            SetState(UnitState.Idle);
        }



        protected virtual void MoveFromEndOfPath()
        {
            action.SetState(UnitState.MoveOnPath);

			// A stored point gives a path from the end of the path to it. Otherwise a random
			// radius is used and the returned point is stored, passing through the clamping
			// setter.
			if (lastClickedPosition != null) {
				action.GeneratePathFromEndOfPathTo (lastClickedPosition.Value);
			} else {
				lastClickedPosition = action.GeneratePathFromEndOfPath (moveFromEndOfPathRadius);
			}
        }

        void CheckIfIsOutOfScreen()
        {


            if (uiItemCollider == null)
                return;


            // Samples the position and the points offset by half the collider size along +x, +y
            // and both. If the right half crosses the screen edge, points 1 and 3 fall outside.
            var points = new Vector3[4];
            points[0] = position;
            points[1] = position + new Vector3(uiItemCollider.size.x * 0.5f, 0, 0);
            points[2] = position + new Vector3(0, uiItemCollider.size.y * 0.5f, 0);
            points[3] = position + new Vector3(uiItemCollider.size.x * 0.5f, uiItemCollider.size.y * 0.5f, 0);


            int badPoints = 0;
            foreach(var point in points)
            {
                var viewpoint = Camera.main.WorldToViewportPoint(point);
                if (!(viewpoint.x >= 0 && viewpoint.x <= 1 && viewpoint.y >= 0 && viewpoint.y <= 1))
                    ++badPoints;
            }

            // if two or more verticies are outside the screen, move back, because unit IS outside the screen
            if(badPoints >= 2)
                MoveTo(lastClickedPosition.Value);
        }
    }

	public abstract class HeroExpable : Hero
	{
		protected HeroExpable()
		{

		}

        /// <summary>
        /// Copies the inspector values into maxLives, initLives and initSpeed before base setup, so
        /// Reset-style restores use them.
        /// </summary>
        protected override void Awake()
        {
            maxLives = initLives = lives;
            initSpeed = speed;
            base.Awake();
        }

        protected HeroesController heroesController { get { return HeroesController.Instance; } }
        public abstract int expLevel { get; set; }
		public abstract float expLevelProgress { get; }
		public abstract float expEarnedPoints { get; set; }
		public abstract float expTotalEarnedPoints { get; set; }

        public override float lives
        {
            get
            {
                return base.lives;
            }
            set
            {
                // Writes the backing field _lives directly instead of going through base.lives.
                _lives = value;
            }
        }


        public override void OnEnemyUnitDied(Unit _enemyUnit)
        {
            base.OnEnemyUnitDied(_enemyUnit);
        }
		/// <summary>
		/// Experience is forwarded to HeroesController.AddExpsFromUnit rather than kept on the
		/// hero.
		/// </summary>
		protected override void OnGainExps(float xp)
		{
			heroesController.AddExpsFromUnit (xp);
		}
	}
}
