/*
 * Abstract base for game units that a central controller drives through Man_Update and
 * Man_FixedUpdate. Each fixed step moves a simulated position (lastPosition to currPosition) along
 * smoothed path nodes. Each frame draws the unit at a point blended between those two positions,
 * and also plays animations, refreshes the health bar, depth sorting, quad tree and click
 * selection. The current state lives in a UnitAction; OnStateChanged maps each state to an
 * animation. Damage reduces lives through Hit or HitWithDefense, then Kill, the death animation, a
 * fade, and finally unregistering and deactivation. Awake must call SetAnimations before SetLevel
 * and OnStartAnimation, because both of those go through the animation controller.
 */
using UnityEngine;
using MelleNex.ZeroOverhead;
using MelleNex.Mathf;
using System.Collections.Generic;
using System.Linq;
using HUD;
using Libs;
using Spartial;
using SoundEffects;
using WayPointPathNavigation;

namespace NewUnits
{
    /// <summary>
    /// Subclasses must supply GeneratePath, OnMoveToEnemyState, OnStartAttack and
    /// OnNoneEnemyForAttack; every other hook has a default body here.
    /// </summary>
    public abstract class Unit : ZOMonoBehaviourAG<Unit, UnitsController>
    {        
        /// <summary>
        /// lives, defense and speed here equal the initialisers of the _lives, defense and _speed
        /// fields below.
        /// </summary>
        public static class Constants
        {
            public const float lives = 10;
            public const float attack = 5;
            public const float defense = 1;
            public const float speed = 0.1f;
			public const float healingSpeed = 0.3f;
        }

        /// <summary>
        /// Plain delegates rather than C# events; every place that raises one checks it for null
        /// first.
        /// </summary>
        public System.Action OnStart;
		public System.Action OnSpawned;
		public System.Action OnUnitDeathAnimationEnded;
        public System.Action OnUnitDied;
        /// <summary>
        /// Raised at the end of SetLevel with this unit and the level it switched to.
        /// </summary>
        public System.Action<Unit, int> OnUnitUpgraded;
        /// <summary>
        /// Receives the negated sign of the horizontal direction Rotate was given, so moving right
        /// (+1) reports -1.
        /// </summary>
        public System.Action<float> OnRotated;
		public GridColumn gridColumn { get; set; }
		protected QuadTree quadTree { get { return MonoSingleton<QuadTree>.GetInstance(); } }
		/// <summary>
		/// lastPosition and currPosition are the simulated positions at the previous and current
		/// fixed step; changedPosition is true while they differ.
		/// </summary>
		public Vector3 lastPosition { get; set; }
		public Vector3 currPosition { get; set; }
		public bool    changedPosition { get { return currPosition != lastPosition; } }
		/// <summary>
		/// The drawn position: interpolated each frame in moving states, or set directly by
		/// SetPosition and UseDepthSort.
		/// </summary>
		public Vector3 position { get { return cachedPosition; } protected set { cachedPosition = value; } }

		#region Sounds

		/// <summary>
		/// Looked up on each access, not cached.
		/// </summary>
		protected SoundManager sound { get { return SoundManager.GetInstance(); } }
		/// <summary>
		/// idleSound, attackSound and moveSound have private setters and are not assigned in this
		/// class, so they are null unless a subclass overrides the getter; null means the matching
		/// Play call is skipped.
		/// </summary>
		protected virtual ISound idleSound { get; private set; }
		private SoundContainer _deathSoundCT;
		/// <summary>
		/// Built lazily on first read as a container of eight clips, Units_Death0 through
		/// Units_Death7; Start reads it so the container exists before the first death.
		/// </summary>
		protected virtual ISound deathSound {
			get {
				if (_deathSoundCT == null) {
					_deathSoundCT = new SoundContainer("SNDC_Unit_Death");
					for (int i = 0; i < 8; i++) {
						_deathSoundCT.AddSound("Units_Death"+i);
					}
				}
				return _deathSoundCT;
			}
		}
		protected virtual ISound attackSound { get; private set; }
		private SoundContainer _hitSoundCT;
		/// <summary>
		/// Lazily built container of six clips, Units_Hit0 through Units_Hit5, reused for every
		/// later hit.
		/// </summary>
		protected virtual ISound hitSound {
			get {
				if (_hitSoundCT == null) {
					_hitSoundCT = new SoundContainer("SNDC_Unit_Hit");
					for (int i = 0; i < 6; i++) {
						_hitSoundCT.AddSound("Units_Hit"+i);
					}
				}
				return _hitSoundCT;
			}
		}
		protected virtual ISound moveSound { get; private set; }

		#endregion

		private string _typeName;
		public System.Type type { get { return GetType(); } }
        /// <summary>
        /// Runtime type name, computed once and cached, so subclasses report their own class name.
        /// </summary>
        public string typeName { get { if (_typeName == null) { _typeName = type.Name; } return _typeName; } }

        /// <summary>
        /// The setter keeps maxLives as the highest value ever set and records initLives on the
        /// first assignment only. Example: set 10 gives max 10 and init 10; heal to 12 gives max
        /// 12; damage to 4 leaves max at 12.
        /// </summary>
        public virtual float lives { 
			get { return _lives; }
			set { 
				_lives = value;
				if (maxLives < _lives) {
					maxLives = _lives;
				}
				if (!_firstTimeLivesSet) {
					initLives = _lives;
					_firstTimeLivesSet = true;
				}
			}
		}
		public float maxLives { get; protected set; }
		public float initLives { get; set; }
        /// <summary>
        /// Guards against division by zero, then clamps to 0..1. Example: lives 3 with maxLives 12
        /// gives 0.25.
        /// </summary>
        public float normalizedLives { get { return maxLives == 0 ? 0 : Mathf.Clamp01(lives / maxLives); } }
        public enum AttackState {
            None,
            NotAtackableByDefensiveUnit
        }
        public AttackState attackState { get; protected set; }
        public virtual float attack { get; set; }
        public float initAttack { get; set; }
		/// <summary>
		/// Set to defaultAttackPriority (100) in Awake.
		/// </summary>
		public int    attackPriority { get; protected set; }
		
		/// <summary>
		/// World-space distance (0.04) within which a mouse release counts as clicking this unit in
		/// CheckIfSelected.
		/// </summary>
		protected float clickRadius = 4f / 100f;
		
		private bool _firstTimeLivesSet = false;
		[SerializeField]
		protected float _lives = 10;
		public float triggerRadius = 2f / 1000f;
		public float fightRadius { get; protected set; }
		public virtual float visibilityRadius { get; protected set; }
		/// <summary>
		/// Threshold for the random roll in HitWithDefense: a hit lands only when a roll in 0..1 is
		/// at least this value, so 0 lets every hit through and 0.3 blocks about 30 percent.
		/// </summary>
		public float defense = 1;
		[SerializeField]
		public float _speed = 0.1f;
		private bool _initSpeedFirstSet = false;
		/// <summary>
		/// Writes through speedOnly, so the value is clamped; the first assignment also becomes
		/// initSpeed, the base that percentage changes and normalizedSpeed measure against.
		/// </summary>
		public virtual float speed { 
			get { return speedOnly; }
			set { 
				speedOnly = value;
				if (!_initSpeedFirstSet) {
					initSpeed = speedOnly;
					_initSpeedFirstSet = true;
				}
			}
		}
		/// <summary>
		/// Value of speedOnly when the animation speed was last updated; Man_Update compares
		/// against it so UpdateAnimationSpeed runs only after a speed change.
		/// </summary>
		private float _lastSpeedOnly;
		/// <summary>
		/// Every write is clamped to 0..Global.ConfigBase.maxUnitSpeed, so speed-up and slow-down
		/// effects cannot make speed negative or exceed the cap.
		/// </summary>
		public virtual float speedOnly { 
			get { return _speed; }
			set { 
				_speed = Mathf.Clamp(value, 0, Global.ConfigBase.maxUnitSpeed);
			}
		}
        /// <summary>
        /// Current speed relative to initSpeed in the four moving states, 1 in all other states,
        /// and 0 if initSpeed is 0. Example: initSpeed 0.1 slowed to 0.05 while MoveOnPath gives
        /// 0.5, which UpdateAnimationSpeed uses to scale the clip FPS.
        /// </summary>
        public float normalizedSpeed { get { return initSpeed == 0 ? 0 : (state == UnitState.MoveOnPath || state == UnitState.MoveToEnemy || state == UnitState.MoveToFeet || state == UnitState.MoveToGroup ? speed / initSpeed : 1); } }
		public float initSpeed;
		public Visibility visibility;

		#region Animations

		/// <summary>
		/// Picks the animation controller for the current level and returns null when level is
		/// outside the array; skin and AIProperties below pass that null along.
		/// </summary>
		public UnitSpriteAnimationController currAnimation { get { if (level < 0 || level >= animations.Length) { return null; } return animations[level]; } }
        public UnitSkinLevel skin { get { if (currAnimation == null) { return null; } return currAnimation.skin; } }
        public UnitAIProperties AIProperties { get { if (skin == null) { return null; } return skin.AIProperties; } }
        public UnitAttackPoint attackPoint { get; private set; }
        private HealthIndicator _healthIndicator;
        /// <summary>
        /// Cached from the current skin on first access; the level setter clears the cache so the
        /// next read picks up the new level's indicator.
        /// </summary>
        public HealthIndicator healthIndicator { get { if (_healthIndicator == null && skin != null) { _healthIndicator = skin.healthIndicator; } return _healthIndicator; } }

        #endregion

        public UnitAction action;

		#region Paths

		public WayPointPathNavigation.PathContainer pathContainer;
		/// <summary>
		/// Taken from the global Path singleton when the object is created.
		/// </summary>
		public WayPointPathNavigation.Path path = Singleton<WayPointPathNavigation.Path>.GetInstance();
		[SerializeField]
		private int _nodeIndex;
		[SerializeField]
		private float _nodeSwitchRadius = 25f / 1000f;
		/// <summary>
		/// Target of the current fixed step: the active node plus pathOffset.
		/// </summary>
		private Vector3 _toNodePosition;
		/// <summary>
		/// The final node plus offset, recorded when the unit reaches the last stretch; MoveOn
		/// measures end-of-path arrival against it.
		/// </summary>
		private Vector2 _lastNode;
		public UnitState state { get { return action.state; } }
		public SpeedManipulator speedManipulator { get; protected set; }
		public Teleport teleport { get; protected set; }

		/// <summary>
		/// maxNodeIndex follows the highest index reached, and setting the index back to 0 resets
		/// it as well.
		/// </summary>
		public int nodeIndex { get { return _nodeIndex; } set { _nodeIndex = value; if (_nodeIndex > maxNodeIndex) { maxNodeIndex = _nodeIndex; } if (_nodeIndex == 0) { maxNodeIndex = 0; } } }
		/// <summary>
		/// Sideways offset of 0.05 perpendicular to the travel direction for positionIndex 1 and 2;
		/// other indices walk the centre line. Example: direction (1,0) gives (0,0.05) for index 1
		/// and (0,-0.05) for index 2.
		/// </summary>
		public Vector2 pathOffset { get {
				Vector2 p = Vector2.zero;
				float 	offset = 50f / 1000f;
				switch (positionIndex) {
				case 1: 	p = new Vector3(-offset * direction.y, offset * direction.x, 0); break;
				case 2: 	p = new Vector3( offset * direction.y, -offset * direction.x, 0); break;
				}
				return p;
			}
		}
		public float nodeSwitchRadius { get { return _nodeSwitchRadius; } set { _nodeSwitchRadius = value; } }
		public int maxNodeIndex { get; set; }
		public int pathIndex { get; set; }
		public int positionIndex { get; set; }
		public int layer { get { return gameObject.layer; } }

		#endregion

		public abstract void GeneratePath();

		#region Constructor

		public Vector3 initPos { get; set; }
		public Vector3 localInitPos { get; set; }

		/// <summary>
		/// Snapshots the starting values as Awake configured them; it runs before UnitAction
		/// exists.
		/// </summary>
		protected virtual void SetInitialValues() {
            localInitPos = localPosition;
            initPos = position;
            initLives = lives;
            initSpeed = speed;
            initAttack = attack;
        }

        #endregion

        /// <summary>
        /// State lives in UnitAction; these only forward the request to it.
        /// </summary>
        public virtual void SetState(UnitState _state) {
			action.SetState(_state);
		}
		public virtual void ForceSetState(UnitState _state) {
			action.ForceSetState(_state);
		}

		/// <summary>
		/// Sets the simulated and drawn positions to the same point, so the unit jumps without
		/// interpolation and changedPosition becomes false.
		/// </summary>
		public void SetPosition(Vector3 p) {
			Vector3 newPosition = p;
			lastPosition = newPosition;
			currPosition = newPosition;
			position = newPosition;
		}

        #region MonoBehaviour Behaviors

        public bool spawned { get; private set; }

        /// <summary>
        /// Order matters: SetAnimations creates the controller that SetLevel and OnStartAnimation
        /// use, and SetInitialValues runs before the action is created.
        /// </summary>
        protected virtual void Awake() {
            attackPriority = defaultAttackPriority;
            SetSelectedRadiusActive(false);
            SetAnimations();
            SetInitialValues();
			action = new UnitAction(this);

			unitsController = MonoSingleton<UnitsController>.GetInstance();
            SetLevel(level);
            OnStartAnimation();
        }

        public const int defaultAttackPriority = 100;
        public Vector2 direction { get; set; }

        /// <summary>
        /// The three sound reads only force lazy construction at start; their values are discarded.
        /// </summary>
        protected virtual void Start() {
            if (OnStart != null) {
                OnStart();
            }
            ISound _ds = deathSound;
            _ds = idleSound;
            _ds = attackSound;
        }

        /// <summary>
        /// Per-frame work: state logic, health bar, depth sort, animation FPS (only when speedOnly
        /// changed since the last frame) and click selection.
        /// </summary>
        public override void Man_Update() {
			base.Man_Update();
            UpdateStateMachine();
            UpdateHealthIndicator();
            UpdateSorter();
            if (_lastSpeedOnly != speedOnly) {
                UpdateAnimationSpeed();
                _lastSpeedOnly = speedOnly;
            }
            CheckIfSelected();
        }

        /// <summary>
        /// Fixed-rate work: movement for the moving states is advanced here, separately from the
        /// per-frame interpolation.
        /// </summary>
        public override void Man_FixedUpdate() {
            base.Man_FixedUpdate();
            UpdateStateMachineFixedStep();
        }

        #endregion

        #region Unit Behaviors

        protected Timer rotationTimer = new Timer();
        /// <summary>
        /// -32 is outside the values sign can take, so the first call never counts as a repeat.
        /// </summary>
        private float _lastSign = -32;
        /// <summary>
        /// Flips the sprite horizontally by setting localScale.x to -|x| times the sign. Repeated
        /// calls with the same sign are ignored until 0.3 s of fixed time builds up; then the flip
        /// is applied again and the timer restarts. A change of sign applies at once.
        /// </summary>
        public void Rotate(float _dir) {
            float     sign = Mathf.Sign(_dir);
            if (sign == _lastSign) {
                if (_setRotationTimer < 0.3f) {
                    _setRotationTimer += ZeroOverheadUpdateSingleton<UnitsController>.fixedDeltaTime;
                    return;
                }else {
                    _setRotationTimer = 0;
                }
            }
            if (sign == 0) {
                return;
            }
            _lastSign = sign;
            Vector3 rotation = localScale;
            rotation.x = -Mathf.Abs(rotation.x) * sign;
            localScale = rotation;
            if (OnRotated != null) {
                OnRotated(-sign);
			}
		}

		protected UnitsController unitsController { get; set; }

		/// <summary>
		/// Turns toward the other unit's horizontal side only; a null unit is ignored.
		/// </summary>
		protected virtual void LookAt(Unit _unit) {
			if (_unit == null) {
				return;
			}
			Rotate(_unit.position.x - position.x);
		}

		private Vector3 _velocity;
		/// <summary>
		/// Reads as zero while Idle or WaitingForAttack, whatever was stored; the setter discards z
		/// so motion stays in the plane.
		/// </summary>
		public Vector3 velocity { get { return (state == UnitState.Idle || state == UnitState.WaitingForAttack) ? Vector3.zero : _velocity; } set { _velocity = value; _velocity.z = 0; } }
		/// <summary>
		/// Advances the simulation one fixed step toward _to: the old currPosition becomes
		/// lastPosition, the sprite faces the movement direction, and speed × direction ×
		/// fixedDeltaTime is added. Example: speed 0.1 with a 0.02 s step moves 0.002.
		/// </summary>
		public virtual void Move(Vector3 _to) {			
			lastPosition = currPosition;
			direction = Vector2Fast.Normalize(_to - lastPosition);
			#region Rotate
			Rotate(direction.x);
			#endregion
			velocity =  speed * direction * ZeroOverheadUpdateSingleton<UnitsController>.fixedDeltaTime;
			currPosition += velocity;
		}

        /// <summary>
        /// Walks pathContainer's smoothed nodes one fixed step at a time and calls
        /// OnUnitAtEndOfPath once the final node is reached.
        /// </summary>
        public void MoveOn() {
			if (pathContainer == null) {
				return;
			}
			List<Vector2> _nodes = pathContainer.smoothNodes;
			if (_nodes == null) {
				return;
			}
			int _nodesCount = pathContainer.smoothNodesCount;
            if (_nodes == null || _nodesCount < 1) {
                return;
            }
			if (nodeIndex < _nodesCount) {
				_toNodePosition = _nodes[nodeIndex] + pathOffset;
				// Uses factor 15 when the frame took longer than 0.03 s, otherwise 10. The reach
				// distance is nodeSwitchRadius × speed × factor; example: 0.025 × 0.1 × 10 =
				// 0.025, or 0.0375 on slow frames.
				float onFrameUnitSpeed = ZeroOverheadUpdateSingleton<UnitsController>.unscaledDeltaTime > 0.03 ? 15 : 10;
				float onFrameMaxUnitSpeed = speed * onFrameUnitSpeed;
				// Nodes skipped per reach: the truncated global multiplier (3 skips three nodes).
				// When speed exceeds 0.15, any value below 2 is set to 1, so a truncated 0 still
				// advances.
				int nodeIndexUpTo = (int)SpeedMultiplier.multiplier;
				if (speed > 0.15f && nodeIndexUpTo < 2) {
					nodeIndexUpTo = 1;
				}
				if (Vector2Fast.IsInDistance(position, _toNodePosition, nodeSwitchRadius * onFrameMaxUnitSpeed)) {
					nodeIndex += nodeIndexUpTo;
				}
				// From the second-last index onward the target stays on the final node, and
				// _lastNode records it; a multi-node jump can push nodeIndex past the count, which
				// routes later calls to the branch below.
				int _loopNodesCount = _nodesCount - 1;
				if (nodeIndex >= _loopNodesCount) {
					_toNodePosition = _lastNode = _nodes[_loopNodesCount] + pathOffset;
				}
			}else if (nodeIndex >= _nodesCount) {
				if (Vector2Fast.IsInDistance(_lastNode, position, 0.12f)) {
					OnUnitAtEndOfPath();
					return;
				}
			}
			Move(_toNodePosition);
		}

        /// <summary>
        /// Per-frame part of the state machine. In moving states the drawn position blends the two
        /// simulated positions. Example: factor 0.25 draws 25 percent of the way from lastPosition
        /// to currPosition. The quad tree is updated at most every 0.2 s of frame time while the
        /// position keeps changing.
        /// </summary>
        protected virtual void UpdateStateMachine() {
            switch (state) {
                case UnitState.Idle:
                case UnitState.WaitingForAttack:
                    OnStayAnimation();
                    OnStay();
                    break;
                case UnitState.Attack: OnAttackState(); break;
                case UnitState.RegisteredForAttack:
                case UnitState.MoveToEnemy:
                case UnitState.MoveOnPath:
                case UnitState.MoveToFeet:
                case UnitState.MoveToGroup:
					float interpolationFactor = unitsController.interpolationFactor;
					position = currPosition * interpolationFactor + lastPosition * (1f - interpolationFactor);
					if (changedPosition) {
						if (_quadTreeUpdateTimer < 0.2f) {
							_quadTreeUpdateTimer += ZeroOverheadUpdateSingleton<UnitsController>.deltaTime;
						}else {
							UpdateQuadTree();
							_quadTreeUpdateTimer = 0;
						}
					}
                    break;
            }
        }

        private float _setRotationTimer = 0;
        private float _quadTreeUpdateTimer;

        /// <summary>
        /// RegisteredForAttack defaults to the same behaviour as MoveToEnemy; the three
        /// path-following states share OnMoveOnPathState.
        /// </summary>
        private void UpdateStateMachineFixedStep() {
			switch (state) {
				case UnitState.RegisteredForAttack: OnRegisteredForAttackState(); break;
				case UnitState.MoveToEnemy: OnMoveToEnemyState(); break;
				case UnitState.MoveOnPath:
				case UnitState.MoveToFeet:
				case UnitState.MoveToGroup:
					OnMoveOnPathState();
					break;
			}
		}

        protected DepthSortByAxis depthSorter;
        /// <summary>
        /// Runs only once per unit; z is zeroed before the sorter is created.
        /// </summary>
        public virtual void UseDepthSort() {
            if (depthSorter != null) {
                return;
            }
            Vector3 _p = position;
            _p.z = 0;
            position = _p;
            depthSorter = new DepthSortByAxis(this);
            depthSorter.layerRange = -30;
            depthSorter.layerStart = 0;
        }

        private void UpdateSorter() {
            if (depthSorter != null) {
                depthSorter.Sort();
            }
        }

        protected virtual void UpdateQuadTree() {
            quadTree.Move(this);
        }

        protected virtual void OnRegisteredForAttackState() {
            OnMoveToEnemyState();
        }

        protected virtual void OnAttackState() {

        }

        /// <summary>
        /// Without a generated path the unit logs and falls back to Idle instead of moving.
        /// </summary>
        protected virtual void OnMoveOnPathState() {
            if (pathContainer == null) {
                Debug.Log("Error, unable to move on path which is not generated!");
                SetState(UnitState.Idle);
                return;
            }
            MoveOn();
        }

        public tk2dSprite selectedRadius;
        public void SetSelectedRadiusActive(bool _active) {
            if (selectedRadius == null) {
                return;
            }
            selectedRadius.SetActive(_active);
        }
        private int _level = 0;
        /// <summary>
        /// Changing level here only clears the health indicator cache; SetLevel also switches
        /// animations and AI radii.
        /// </summary>
        public int level { get { return _level; } set { _level = value; _healthIndicator = null; } }

        #endregion

        #region Animation Behaviours
        
        public UnitSpriteAnimationController[] animations;
        
        protected AnimationController animation;
        public SpriteAnimatorEvent currAnimationClip { get; private set; }
        protected string currAnimationID { get; set; }
        /// <summary>
        /// For each animator the controller passes in, frame events forward their eventInfo to
        /// OnAnimationEvent. Clip completion passes the name of the animator's parent object to
        /// OnAnimationEnd, so the death flow depends on that parent name containing "Death".
        /// </summary>
        private void SetAnimations() {
            animation = new AnimationController(animations, (_event) => {
                tk2dSpriteAnimator _animator = _event.animation;
                if (_animator != null) {
                    _animator.AnimationEventTriggered += (_caller, _clip, _index) => {
                        tk2dSpriteAnimationFrame _frame = _clip.frames[_index];
                        if (_frame == null) { return; }
                        OnAnimationEvent(_frame.eventInfo);
                    };
                    _animator.AnimationCompleted += (_caller, _clip) => {
                        if (_caller != null) {
                            Transform _parent = _caller.transform.parent;
                            if (_parent != null) {
                                OnAnimationEnd(_parent.name);
                            }
                        }
                    };
                }
            });
        }

        /// <summary>
        /// Remembers the id so SetLevel can replay it at a new level and death can fade it; an
        /// empty id or a missing controller is logged and ignored.
        /// </summary>
        public virtual void PlayAnimationOnUnit(string _id) {
            if (_id == string.Empty || animation == null) { Debug.Log("Error, unable to play null animation!"); return; }
            currAnimationID = _id;
            currAnimationClip = animation.PlayOnce(_id, level);
        }

        public virtual bool IsAnimationPlayingOnUnit(string _id) {
            if (animation == null) { return false; }
            return animation.IsPlaying(_id, level);
        }

        public virtual void SetAlpha(float _alpha) {
            if (animation == null) { return; }
            animation.SetAlpha(_alpha);
        }

        /// <summary>
        /// The level is appended to the id, so "Death" at level 2 addresses "Death2".
        /// </summary>
        public virtual void SetAlpha(string _id, float _alpha) {
            if (animation == null) { return; }
            animation.SetAlpha(_id + level, _alpha);
        }

        public virtual void Fade(string _id, float _start, float _end, float _time, EaseType _easeType, System.Action _onFadeOut = null) {
            if (animation == null) { return; }
            animation.Fade(_id + level, _start, _end, _time, _easeType, _onFadeOut);
        }

        /// <summary>
        /// Scales the clip FPS by normalizedSpeed so walk cycles match slowed or sped-up movement.
        /// </summary>
        public virtual void UpdateAnimationSpeed() {
            if (currAnimationClip != null) {
                currAnimationClip.AdjustFPSBySpeed(normalizedSpeed);
            }
        }

        /// <summary>
        /// OnAttack is timed by the "AttackEvent" frame of the clip and is skipped if the unit has
        /// left the Attack state by then.
        /// </summary>
        public virtual void OnAnimationEvent(string _eventInfo) {
            switch (_eventInfo) {
                case "AttackEvent": {
                        if (state == UnitState.Attack) {
                            OnAttack();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Matches by substring of the parent object name, so any name containing "Death" ends the
        /// death sequence.
        /// </summary>
        public virtual void OnAnimationEnd(string _animationName) {
            if (_animationName.Contains("Death")) {
                OnDeathAnimationEnd();
            }else if (_animationName.Contains("Attack")) {

            }
        }

        public virtual void OnStartAnimation() {
            PlayAnimationOnUnit("Idle");
        }

        public virtual void OnAttackAnimation() {
            PlayAnimationOnUnit("Attack");
        }

        /// <summary>
        /// Death callbacks and sound fire before the Death clip starts.
        /// </summary>
        public virtual void OnDeathAnimation() {
            OnDeath();
            PlayAnimationOnUnit("Death");
        }

        /// <summary>
        /// Last stage of a normal death: raise the event, fade the current clip from 1 to 0 over
        /// 0.5 s, then unregister and deactivate. The null check uses Unity's destroyed-object
        /// equality, so nothing happens if the object was destroyed during the fade.
        /// </summary>
        public virtual void OnDeathAnimationEnd() {
			if (OnUnitDeathAnimationEnded != null) {
				OnUnitDeathAnimationEnded();
			}
			Fade(currAnimationID, 1, 0, 0.5f, EaseType.Out, delegate {
                if (this != null) {
					unitsController.UnregisterUnit(this);
					Deactivate();
                }
            });
        }

        private float _onStayAnimationDelayTimer = 0;
        private float _onStayAnimationDelayTime = 0;
        /// <summary>
        /// Called every frame while idle. While Idle was the last clip played it waits a random 0
        /// to 3 s before replaying it; example: a delay of 1.7 replays Idle after about 1.7 s. Any
        /// other last clip makes Idle play at once.
        /// </summary>
        public virtual void OnStayAnimation() {
            if (animation == null) { return; }
            string _ID = "Idle";
            if (_onStayAnimationDelayTimer < _onStayAnimationDelayTime && _ID == animation.lastPlayingAnimationID) {
                _onStayAnimationDelayTimer += ZeroOverheadUpdateSingleton<UnitsController>.deltaTime;
            }else {
                PlayAnimationOnUnit(_ID);
                _onStayAnimationDelayTime = UnityEngine.Random.Range(0, 3f);
                _onStayAnimationDelayTimer = 0;
            }
        }

        public virtual void OnMoveAnimation() {
            PlayAnimationOnUnit("Running");
        }

        #endregion

        #region HealthIndicator

        protected virtual void SetupHealthIndicator() {
            if (healthIndicator == null) { return; }
            healthIndicator.Setup(this);
        }
        protected virtual void SetHealthIndicatorHidden(bool _hidden) {
            if (healthIndicator == null) { return; }
            healthIndicator.SetHidden(_hidden);
        }
        /// <summary>
        /// Runs every frame from Man_Update and pushes normalizedLives to the bar.
        /// </summary>
        public void UpdateHealthIndicator() {
            if (healthIndicator == null) { return; }
            healthIndicator.SetPercents(normalizedLives);
		}

		#endregion
		
		#region Actions
		
		/// <summary>
		/// Amount removed by the most recent SlowDownByPercents; RestoreSpeedFromSlowDown adds back
		/// only this value.
		/// </summary>
		private float lastSlowDownSpeed;

		#endregion

		#region OnEvent

		protected virtual void OnUpgrade(int _toLevel) {
            
        }

        protected abstract void OnMoveToEnemyState();

        /// <summary>
        /// A SoundContainer plays a random clip; any other sound plays directly.
        /// </summary>
        protected virtual void OnAttack() {
            if (attackSound != null) {
                if (attackSound is SoundContainer) {
                    (attackSound as SoundContainer).PlayRandom();
                }else {
                    attackSound.Play();
                }
            }
        }

        protected virtual void OnHit() {
            
        }

        /// <summary>
        /// HitWithDefense calls this before the defense roll, so blocked hits still make a sound.
        /// </summary>
        protected void OnHitByUnit() {
            if (hitSound != null) {
                if (hitSound is SoundContainer) {
                    (hitSound as SoundContainer).PlayRandom();
                }else {
                    hitSound.Play();
                }
            }
        }

        /// <summary>
        /// The path is generated before OnSpawned fires, so listeners can rely on it; spawned
        /// becomes true last.
        /// </summary>
        public virtual void OnSpawn() {
			GeneratePath();
			if (OnSpawned != null) {
				OnSpawned();
			}
			spawned = true;
		}

		public virtual void OnStop() {

        }

        public virtual void OnStay() {
            if (idleSound != null) {
                if (idleSound is SoundContainer) {
                    (idleSound as SoundContainer).PlayRandom();
                }else {
                    idleSound.Play();
                }
            }
        }

        public abstract void OnStartAttack(Unit _enemyUnit);
        public abstract void OnNoneEnemyForAttack();

        /// <summary>
        /// Units arriving while attacking or on the path return to Idle; MoveToFeet and MoveToGroup
        /// keep their state. InvokeAction runs in every case.
        /// </summary>
        protected virtual void OnUnitAtEndOfPath() {
            switch (state) {
                case UnitState.RegisteredForAttack:
                case UnitState.MoveToEnemy:
                case UnitState.MoveOnPath:
                    SetState(UnitState.Idle);
                    break;
            }
            action.InvokeAction();
        }

        /// <summary>
        /// Maps each state to an animation; Idle and WaitingForAttack also call OnStop.
        /// </summary>
        public virtual void OnStateChanged(UnitState _state) {
            switch (_state) {
                case UnitState.Attack: OnAttackAnimation(); break;
                case UnitState.MoveOnPath:
                case UnitState.MoveToFeet:
                case UnitState.MoveToGroup:
                case UnitState.MoveToEnemy: OnMoveAnimation(); break;
                case UnitState.Idle:
                case UnitState.WaitingForAttack: OnStayAnimation(); OnStop(); break;
            }
        }

		protected virtual void OnTeleported() {
		}

		#endregion

		#region default units methods

		protected virtual void OnUnregisterUnit() {
			unitsController.UnregisterUnit(this);
        }

		/// <summary>
		/// Applies the full damage with no defense roll; Kill ignores a unit that is already Dead,
		/// so repeated lethal hits are harmless.
		/// </summary>
		public virtual void Hit(float _damage) {
			lives -= _damage;
            OnHit();
			if (lives <= 0) {
				Kill();
			}
		}

        /// <summary>
        /// The hit lands only when the roll is at least defense. The attacker gains the damage as
        /// experience, or only the lives the target had left if the hit kills. Example: lives 3 and
        /// damage 5 give the attacker 3.
        /// </summary>
        public virtual void HitWithDefense(float _damage, Unit attackerUnit)
        {
            float randomTest = UnityEngine.Random.Range(0, 100f) * 0.01f;

            OnHitByUnit();

            if (randomTest >= defense)
            {
                float realDamage = _damage;
                float killXP = lives;

                lives -= _damage;

                OnHit();
				
                if (lives <= 0)
                {
                    realDamage = killXP;
                    Kill();
                }

                if (attackerUnit != null) {
                    attackerUnit.OnGainExps(realDamage);
                }
			}
		}

        protected virtual void OnGainExps(float xp) { }

		public virtual void HitByBuilding(float _damage, Buildings.Building _building) {
			Hit(_damage);
		}

        public virtual void HitByBonus(float _damage, Bonuses.Bonus _bonus) {
            Hit(_damage);
		}
		
		#region Radius methods

		/// <summary>
		/// Sums both radii: the other unit's visibility radius plus this unit's scaled by
		/// multiplier. Example: 0.5 + 1 × 2 means within 2.5.
		/// </summary>
		public bool IsInVisibleRadius(NewUnits.Unit _unit, float multiplier) {
			if (_unit == null) {
				return false;
            }
            return IsInRadius(_unit, _unit.visibilityRadius, visibilityRadius * multiplier);
        }

		public bool IsInVisibleRadius(NewUnits.Unit _unit) {
			return IsInVisibleRadius(_unit, 1);
        }

		/// <summary>
		/// Two units are in fight range when their distance is at most the sum of their fight
		/// radii.
		/// </summary>
		public bool IsInFightRadius(NewUnits.Unit _unit) {
			if (_unit == null) {				
				return false;
			}
			return IsInRadius(_unit, _unit.fightRadius, fightRadius);
		}

		/// <summary>
		/// Compares squared planar distance with the squared radius sum, avoiding a square root; z
		/// is ignored.
		/// </summary>
		public virtual bool IsInRadius(NewUnits.Unit _testedUnit, float _testedUnitRadius, float _inRadius) {
			if (_testedUnit == null) {
				return false;
			}
			return GetSqrDistance(_testedUnit) <= Mathf.Pow(_testedUnitRadius + _inRadius, 2);
        }

        public virtual bool IsInRadius(Vector3 _position, float _radius)
        {
            Vector2 _selfVector = new Vector2(position.x, position.y);
            Vector2 _otherVector = new Vector2(_position.x, _position.y);
            return (_otherVector - _selfVector).sqrMagnitude <= Mathf.Pow(_radius, 2);
        }

		/// <summary>
		/// Infinity for a null unit makes every radius test fail.
		/// </summary>
		public virtual float GetSqrDistance(NewUnits.Unit _testedUnit) {
			if (_testedUnit == null) {
				return float.PositiveInfinity;
			}
			Vector2 _otherVector = new Vector2(_testedUnit.position.x, _testedUnit.position.y);
			Vector2 _selfVector = new Vector2(position.x, position.y);
			return (_otherVector - _selfVector).sqrMagnitude;
		}

		public float DistanceTo(Unit _unit) {
			if (_unit == null) {
				return float.PositiveInfinity;
			}
			return Vector2.Distance(_unit.position.ToVector2(), position.ToVector2());
		}

		public float DistanceTo(Vector2 _point) {
			return Vector2.Distance(_point, position.ToVector2());
		}
		
		#endregion

		/// <summary>
		/// Activates only the controller for the new level and replays the current clip there. It
		/// then rebinds the health indicator and copies the visibility radius, fight radius and
		/// attack point from the level's AIProperties before the upgrade hooks run. AIProperties
		/// must exist for the chosen level.
		/// </summary>
		public void SetLevel(int _level) {
            level = _level;
            for (int i = 0; i < animations.Length; i++) {
                UnitSpriteAnimationController _item = animations[i];
                if (_item == null) {
                    continue;
                }
                _item.SetActive(i == _level);
            }
            currAnimationClip = animation.Play(currAnimationID, level);
            SetupHealthIndicator();
            visibilityRadius = AIProperties.visibilityRadius;
            fightRadius = AIProperties.fightRadius;
            attackPoint = AIProperties.attackPoint;
            OnUpgrade(level);
            if (OnUnitUpgraded != null) {
                OnUnitUpgraded(this, level);
            }
        }

        #region Speed

        /// <summary>
        /// These three forward to speedManipulator and do nothing when it is not set.
        /// </summary>
        public void SlowDownToSpeedForSeconds(float _speed, float _toSeconds, System.Action _onSuccess) {
            if (speedManipulator == null) {
                return;
            }
            speedManipulator.SlowDownForSeconds(_speed, _toSeconds, _onSuccess);
        }

        public void SlowDownByPercentsForSeconds(float _percents, float _toSeconds, System.Action _onSuccess = null, bool _limitToActivity = true) {
            if (speedManipulator == null) {
                return;
            }
            speedManipulator.SlowDownByPercentsForSeconds(_percents, _toSeconds, _onSuccess, _limitToActivity);
		}

		public void SpeedUpByPercentsForSeconds(float _percents, float _toSeconds, System.Action _onSuccess = null) {
			if (speedManipulator == null) {
				return;
			}
			speedManipulator.SpeedUpByPercentsForSeconds(_percents, _toSeconds, _onSuccess);
		}

		/// <summary>
		/// _percents is a fraction of initSpeed. Example: initSpeed 0.1 and 0.2 add 0.02, clamped
		/// by speedOnly.
		/// </summary>
		public void SpeedUpByPercents(float _percents) {
			speedOnly += initSpeed * _percents;
		}

		/// <summary>
		/// Never slows below half of initSpeed. Example with initSpeed 0.1: 0.3 from 0.1 removes
		/// 0.03, leaving 0.07; 0.3 again removes only 0.02, stopping at 0.05. Only that last amount
		/// is remembered.
		/// </summary>
		public void SlowDownByPercents(float _percents) {
			float v = (initSpeed * _percents);
			float minValue = initSpeed * 0.5f;
			if (speedOnly - v >= minValue) {
				lastSlowDownSpeed = v;
			}else {
				lastSlowDownSpeed = Mathf.Clamp(Mathf.Max(speedOnly - minValue, 0), 0, v);
			}
            speedOnly -= lastSlowDownSpeed;
		}

		/// <summary>
		/// lastSlowDownSpeed is left unchanged, so each call adds it again.
		/// </summary>
		public void RestoreSpeedFromSlowDown() {
			speedOnly += lastSlowDownSpeed;
		}

		#endregion

		/// <summary>
		/// OnTeleported runs before the teleport starts, and only when a teleport component exists.
		/// </summary>
		public virtual void Teleport(float _range, System.Action _onSuccess) {
			if (teleport == null) {
				return;
			}
			OnTeleported();
			teleport.TeleportMe(_range, _onSuccess);
        }

		public virtual void SetPath(int _pathIndex) {
			pathIndex = _pathIndex;
		}

		public virtual void SetPositionIndex(int _positionIndex) {
			positionIndex = _positionIndex;
		}

        /// <summary>
        /// Marks the unit Dead first, so later hits and kills return early, then starts the death
        /// sequence.
        /// </summary>
        public virtual void Kill() {
            if (state == UnitState.Dead) { return; }
            SetState(UnitState.Dead);
            OnDeathAnimation();
        }

        /// <summary>
        /// Skips the death sound, animation and fade: raises the animation-ended event directly,
        /// unregisters and deactivates. OnUnitDied is not raised on this path.
        /// </summary>
        public virtual void KillSilently() {
            if (state == UnitState.Dead) { return; }
            SetState(UnitState.Dead);
            if (OnUnitDeathAnimationEnded != null) {
                OnUnitDeathAnimationEnded();
            }
			OnUnregisterUnit();
            Deactivate();
        }

        /// <summary>
        /// The this == null checks use Unity's destroyed-object equality.
        /// </summary>
        public virtual void Activate() {
            if (this == null) {
                return;
            }
            SetActive(true);
        }

        public virtual void Deactivate() {
            if (this == null) {
                return;
            }
            SetActive(false);
        }

        /// <summary>
        /// Destroys the game object, then the depth sorter and speed manipulator helpers if they
        /// exist.
        /// </summary>
        public override void Destroy() {
            if (this != null) {
                Destroy(gameObject);
            }
            if (depthSorter != null) {
                depthSorter.Destroy();
            }
            if (speedManipulator != null) {
                speedManipulator.Destroy();
            }
        }

        #region Callbacks

        /// <summary>
        /// Raises OnUnitDied, clears the target marker and hides the health bar. It plays
        /// deathSound, then a random clip when deathSound is a SoundContainer, otherwise hitSound.
        /// </summary>
        public virtual void OnDeath() {
            if (OnUnitDied != null) {
                OnUnitDied();
            }
            OnUnTargeted();
            SetHealthIndicatorHidden(true);
            if (deathSound != null) {
                deathSound.Play();
            }
            if (deathSound != null) {
                if (deathSound is SoundContainer) {
                    (deathSound as SoundContainer).PlayRandom();
                }else {
                    hitSound.Play();
                }
            }
        }

		public virtual void OnEnemyUnitDied(Unit _enemyUnit) {
            
        }

        #endregion

        /// <summary>
        /// Each unit checks clicks itself: on left mouse release, when no UI item is pressed and no
        /// bonus is active, a click within clickRadius of the drawn position selects this unit.
        /// </summary>
        protected virtual void CheckIfSelected() {
            if (Input.GetMouseButtonUp(0)) {
                if (tk2dUIManager.Instance.PressedUIItem == null) {
                    if (!MonoSingleton<Bonuses.BonusController>.GetInstance().bonusActive) {
                        Vector3 clickPosition = MonoSingletonPersistent<MouseController>.Instance.worldPosition;
                        float tapToPositionRadius = Vector2.Distance(clickPosition, position);
                        if (tapToPositionRadius < clickRadius) {
                            OnSelect();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows this unit in the info panel and turns on its selection ring.
        /// </summary>
        public virtual void OnSelect() {
            MonoSingleton<UIAboutUnitPanel>.GetInstance().Show(this);
            SetSelectedRadiusActive(true);
        }

        public virtual void OnUnselect() {
            SetSelectedRadiusActive(false);
        }

        /// <summary>
        /// These two toggle the target marker on the health indicator and do nothing without one.
        /// </summary>
        public void OnTargeted() {
            if (healthIndicator == null) { return; }
            healthIndicator.SetTargetUnitSpriteActive(true);
        }

        public void OnUnTargeted() {
            if (healthIndicator == null) { return; }
            healthIndicator.SetTargetUnitSpriteActive(false);
        }

		#endregion
    }
}
