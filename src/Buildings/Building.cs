/*
 * Abstract base for a placed building that shows one child GameObject per level from `levels`,
 * draws an elliptical range sprite, and drives an upgrade arrow and a sell sequence. Awake grabs
 * the click item, resets level to 0 and builds animations. Start then resolves the controllers,
 * sizes and hides the range sprite, wires control events and activates the current level. After a
 * 0.5 s delay it enables upgrade-arrow refreshes, which Man_LateUpdate performs about every 0.3 s.
 * Range, damage and speed are base values plus additive bonus fractions that bonus sources add and
 * remove, and subclasses supply info-table contents, per-level prices and sounds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GaldaLin.Analytics;
using GaldaLin.Analytics.Implementation;
using MelleNex.ZeroOverhead;
using System;
using NewUnits;
using Controls;
using Bonuses;
using InfoTables;
using Levels;
using Spartial;
using UI;
using UpgradeArrow = Buildings.UpgradeArrow;
using WayPointPathNavigation;
using SoundEffects;

namespace Buildings {

    /// <summary>
    /// Subclasses must implement SetAboutBuildingTableContents, PriceInLevel and SetupSounds; Start
    /// calls SetupSounds before anything else, so sound setup cannot rely on the controllers it
    /// resolves afterwards.
    /// </summary>
    public abstract class Building: ZOMonoBehaviourAG<Building, BuildingsController> { 
        [SerializeField]
        Vector2 _radius = new Vector2(0.5f, 0.35f);
        /// <summary>
        /// Next-level range preview, written only through SetNextLevelRangeRadius; it stays zero
        /// until something sets it.
        /// </summary>
        Vector2 _nextLevelRadius = Vector2.zero;

        /// <summary>
        /// Created lazily by the adrenaline getter, so each building gets one controller on first
        /// access.
        /// </summary>
        AdrenalineBuildingController _adrenaline;
        public tk2dSprite rangeRadiusSprite;
        public int vitamineBuildingUpgradeId;
        /// <summary>
        /// Set by Sell and cleared by OnRemoveBuilding; while true, Man_LateUpdate skips arrow
        /// refreshes so the arrow does not change mid-sale.
        /// </summary>
        public bool beingSold = false;

        /// <summary>
        /// Reads and writes cachedPosition from the base class; AdjustDepth and the collision test
        /// both go through this property.
        /// </summary>
        public Vector3 position {
            get { return cachedPosition; }
            set { this.cachedPosition = value; }
        }

        public System.Type type {
            get {
                return this.GetType();
            }
        }

        public bool prebuilt {
            get; set;
        }

        /// <summary>
        /// speedBonusPercentsWithoutAdrenaline reads this, so simply reading that value creates the
        /// controller.
        /// </summary>
        public Bonuses.AdrenalineBuildingController adrenaline {
            get {
                if (_adrenaline == null)
                    _adrenaline = new AdrenalineBuildingController(this);

                return _adrenaline;
            }
        }

        protected BuildingsController buildingController;
        protected UnitsController unitsController;
        /// <summary>
        /// Resolved when the component instance is constructed, not in Start.
        /// </summary>
        protected Player player = Singleton<Player>.GetInstance();

        /// <summary>
        /// Example: base (0.5, 0.35) with radiusBonusPercents 0.2 gives (0.6, 0.42). The setter
        /// stores a new base and rescales the range sprite.
        /// </summary>
        public Vector2 radius {
            get {
                return _radius + _radius * radiusBonusPercents;
            }
            protected set {
                _radius = value;
                RefreshRangeRadius();
            }
        }


        /// <summary>
        /// Scaled by the same bonus fraction as radius, so a preview with base (0.6, 0.4) and bonus
        /// 0.5 reads (0.9, 0.6).
        /// </summary>
        public Vector2 nextLevelRadius {
            get {
                return _nextLevelRadius + _nextLevelRadius * radiusBonusPercents;
            }
            private set {
                _nextLevelRadius = value;
            }
        }

        /// <summary>
        /// Bonus fractions (0.2 means +20%) accumulated by the AddUpgrade and Remove methods;
        /// damage and speed are clamped only when read through the Clamped properties, radius not
        /// at all.
        /// </summary>
        public float radiusBonusPercents;
        public float damageBonusPercents;
        public float speedBonusPercents;

       
        public AnimationController animation {
            get; set;
        }

        public Controller controls {
            get; set;
        }

        public PlaceController placeController {
            get; set;
        }


        /// <summary>
        /// Looked up from the singleton on every access rather than cached.
        /// </summary>
        protected QuadTree quadTree {
            get {
                return MonoSingleton<QuadTree>.GetInstance();
            }
        }

        protected UIAnimatedResourcesController animatedResources {
            get {
                return MonoSingleton<UIAnimatedResourcesController>.GetInstance();
            }
        }


        /// <summary>
        /// Null when no place controller is attached; Start hides it only if present.
        /// </summary>
        public VitamineBonusRadius vitamineBonusRadius {
            get {
                if (placeController == null)
                    return null;
                
                return placeController.vitamineBonusRadius;
            }
        }


        /// <summary>
        /// Zero when no place controller is attached.
        /// </summary>
        public int salePrice {
            get {
                if (placeController == null)
                    return 0;
                
                return placeController.salePrice;
            }
        }
       
        public GameObject[] levels;
        /// <summary>
        /// Last level seen by Man_Update, used to detect level changes.
        /// </summary>
        private int _oldLevel = 0;


        /// <summary>
        /// Caps the damage bonus to 0–70%: 0.9 reads as 0.7, and a negative total such as -0.1
        /// reads as 0.
        /// </summary>
        public float damageBonusPercentsClamped {
            get {
                return Mathf.Clamp(damageBonusPercents, 0f, 0.7f);
            }
        }

        /// <summary>
        /// Caps the speed bonus to 0–40%.
        /// </summary>
        public float speedBonusPercentsClamped {
            get {
                return Mathf.Clamp(speedBonusPercents, 0f, 0.4f);
            }
        }

        /// <summary>
        /// Removes the adrenaline share from the clamped speed bonus, floored at zero: bonus 0.5
        /// clamps to 0.4, and minus adrenaline 0.15 gives 0.25; adrenaline 0.5 would give 0.
        /// </summary>
        public float speedBonusPercentsWithoutAdrenaline {
            get {
                float _value = speedBonusPercentsClamped - adrenaline.percentBonus;
                if (_value < 0)
                    _value = 0;

                return _value;
            }
        }

        public CriticalAttack criticalAttack {
            get; set;
        }

        /// <summary>
        /// Null when level is outside the levels array.
        /// </summary>
        public GameObject currentLevel {
            get {
                if (level < 0 || level >= levels.Length)
                    return null;
                
                return levels[level];
            }
        }

        /// <summary>
        /// Null when level is out of range, its level object is missing, or that object has no
        /// BuildingBounds.
        /// </summary>
        public BuildingBounds currBounds {
            get {
                if (level < 0 || level >= levels.Length)
                    return null;

                GameObject _level = levels[level];

                if (_level == null)
                    return null;

                return _level.GetComponent<BuildingBounds>();
            }
        }

        /// <summary>
        /// Null when the component's collider is not a BoxCollider; SetLevel then skips collider
        /// resizing.
        /// </summary>
        public BoxCollider boxCollider {
            get {
                return collider as BoxCollider;
            }
        }

        /// <summary>
        /// Refilled by SetAboutBuildingTableContents each time ShowAboutInfoTable runs.
        /// </summary>
        public InfoTableContent aboutBuildingTableContent = new InfoTableContent();

        /// <summary>
        /// Once level reaches this value, CanPerformAction returns false and the upgrade arrow
        /// shows Disabled.
        /// </summary>
        protected int maxLevelInternal = 20;

        protected SoundManager sound {
            get {
                return SoundManager.GetInstance();
            }
        }

        /// <summary>
        /// Index into levels. Upgrade and SetLevel write it, and Man_Update reacts to changes.
        /// </summary>
        public int level {
            get; set;
        }

        public EnemiesInBuildingRange buildingRange;

        /// <summary>
        /// Null until AddEnemyTrigger creates buildingRange.
        /// </summary>
        public List<Unit> unitsInRadius {
            get {
                if (buildingRange == null)
                    return null;
                
                return buildingRange.unitsInRadius;
            }
        }

        public Path closestPath {
            get;
            set;
        }

        public Vector3 closestPoint {
            get;
            set;
        }

        private tk2dUIItem _uiItem;
        public int pathIndex;

        public Action<Building> OnLoaded;
        /// <summary>
        /// Unity runs Awake before the first OnEnable, so _uiItem is set by then; subscribing here
        /// and unsubscribing in OnDisable keeps one click handler across disable/enable cycles.
        /// </summary>
        protected override void OnEnable() {
            base.OnEnable();

            if (_uiItem != null)
                _uiItem.OnClickUIItem += OnClick;
        }

        protected override  void OnDisable() {
            base.OnDisable();

            if (_uiItem != null)
                _uiItem.OnClickUIItem -= OnClick;
        }

        /// <summary>
        /// SetAnimations reads levels, so levels must be assigned before Awake, in the inspector or
        /// prefab.
        /// </summary>
        protected virtual void Awake() {   
            _uiItem = GetComponent<tk2dUIItem>();
            level = 0;

            SetAnimations();
            SetUpgradeArrowState(UpgradeArrow.State.Disabled);
        }

        /// <summary>
        /// The order matters: the range sprite is sized before it is hidden, and controls are wired
        /// before Upgrade(level) activates the level object. Arrow refreshes stay off until the
        /// delayed callback sets _canUpdateUpgradeArrow.
        /// </summary>
        protected virtual void Start() {
            SetupSounds();
            buildingController = MonoSingleton<BuildingsController>.GetInstance();
            unitsController = MonoSingleton<UnitsController>.GetInstance();

            if (vitamineBonusRadius != null)
                vitamineBonusRadius.SetActive(false);

            SetRangeRadius(radius);
            SetRangeRadiusActive(false);
            SetControls();
            Upgrade(level);

            Timer.DelayAsync(0.5f, () => {
                controls.UpdateDisabledButtons();
                _canUpdateUpgradeArrow = true;
            });

            sound.Load("SND_Sell_Building");
            AdjustDepth();
            SelectQuadrant();
        }


        /// <summary>
        /// Compares once per update, so several level changes within one frame produce a single
        /// OnUpgradeLevelChanged call.
        /// </summary>
        public override void Man_Update() {
            base.Man_Update();

            if (level != _oldLevel) {
                OnUpgradeLevelChanged();
                _oldLevel = level;
            }
                
        }

		public override void Man_FixedUpdate ()
		{
			base.Man_FixedUpdate();
		}

        /// <summary>
        /// Accumulates frame time until it reaches 0.3 s, then refreshes and resets. The refreshing
        /// frame adds no time, so the period is slightly over 0.3 s, e.g. about 19 frames at 60
        /// fps.
        /// </summary>
        public override void Man_LateUpdate() {
            base.Man_LateUpdate();

            
            if (_arrowUpgradeTimer < UPGRADE_ARROW_UPDATE_FREQUENCY) {
                _arrowUpgradeTimer += ZeroOverheadUpdateSingleton<BuildingsController>.deltaTime;    
            } else {
                if(!beingSold && _canUpdateUpgradeArrow)
                    UpdateUpgradeArrow();
                
                _arrowUpgradeTimer = 0;
            }
        }

        /// <summary>
        /// Moves only the z coordinate to the depth-sort value, keeping x and y; without a place
        /// controller or depth sort the position is left as is.
        /// </summary>
        private void AdjustDepth() {
            if(placeController == null || placeController.depthSort == null)
                return;
            
            Vector3 targetPosition = position;
            targetPosition.z = placeController.depthSort.depth;
            position = targetPosition;


        }

        protected const float UPGRADE_ARROW_UPDATE_FREQUENCY = 0.3f;
        private float _arrowUpgradeTimer = 0;
        private bool _canUpdateUpgradeArrow;

        [SerializeField]
        protected UpgradeArrow upgradeArrow;

        /// <summary>
        /// The handlers added here are removed in OnSell before the building is removed.
        /// </summary>
        public virtual void SetControls() {
            if (controls == null)
                return;
            
            controls.OnShow += OnControlsShow;
            controls.OnShown += OnControlsShown;
            controls.OnHidden += OnControlsHidden;
        }

        /// <summary>
        /// Maps sanity.characteristic to a damage factor: 1 gives 1.0, 0.5 gives 1.75, and 0 gives
        /// 2.5.
        /// </summary>
        public float damageMultiplier {
            get {
                return (100f + (1.0f - player.sanity.characteristic) * 150f)/100f;
            }
        }


        /// <summary>
        /// Advances a caller-owned upgrade counter by ref. Example: counter 2 with max 3 becomes 3,
        /// runs the callback, refreshes the info table and marks the button finished. At or above
        /// max, or with a null button, nothing happens.
        /// </summary>
        protected virtual void ExpToLevel(ref int _level, ControlButton _controlButton, Action _onUpgrade, int _maxUpgradeLevel) {
            if (_controlButton == null)
                return;
            
            if (_level < _maxUpgradeLevel) {
                _controlButton.IncreaseIndicatorLevel();
                _level++;

                if (_onUpgrade != null)
                    _onUpgrade();
                
                ShowAboutInfoTable();

                if (_level >= _maxUpgradeLevel) {
                    _controlButton.SetEndUpgrade();
                }
            }
        }


        /// <summary>
        /// Same as above with a cap of three upgrades.
        /// </summary>
        protected void ExpToLevel(ref int _level, ControlButton _controlButton,  Action _onUpgrade) {
            ExpToLevel(ref _level, _controlButton, _onUpgrade, 3);
        }

        /// <summary>
        /// Ignores a null levels array and any out-of-range target, leaving the current level
        /// unchanged.
        /// </summary>
        public virtual void Upgrade(int _toLevel) {
            if (levels == null)
                return;
            
            if (_toLevel >= 0 && _toLevel < levels.Length) {
                level = _toLevel;
                SetLevel(_toLevel);
            }
        }
            
        /// <summary>
        /// Only checks that oxygen covers the price and does not deduct it: oxygen 100 and price
        /// 120 logs an error without running the action. A null action also logs.
        /// </summary>
        protected virtual void OnUpgrade(int _toLevel, int _price, Action _action) {
            if (_action != null && player.oxygen - _price >= 0) {
                sound.Play("SND_Building_Up");
                _action();
            }
            else
                Debug.Log("Error, cannot upgrade to level " + _toLevel);
        }

        /// <summary>
        /// Wraps Upgrade(_toLevel) in the oxygen check and upgrade sound of OnUpgrade.
        /// </summary>
        protected virtual void TryUpgrade(int _toLevel, int _price) {
            OnUpgrade(_toLevel, _price, () => {
                Upgrade(_toLevel);
            });
        }


        /// <summary>
        /// buildingLevel is built from the current level property, for example "L2", together with
        /// the level name and the player's pill and diamond counts.
        /// </summary>
        protected void LogBuildingUpgrade(object _level) {
            var _buildingTypeName = type.Name;
            var _levelName = MonoSingleton<LevelController>.Instance.levelName;

            var _event = new AnalyticsEvent("buildingUpgrade", new DeltaDNA.EventBuilder()
                .AddParam("levelName", _levelName)
                .AddParam("buildingType", _buildingTypeName)
                .AddParam("buildingLevel", "L" +  level)
                .AddParam("userTablets", Singleton<Player>.GetInstance().pills)
                .AddParam("userDiamonds", Singleton<Player>.GetInstance().diamonds));

            AGAnalytics.Instance.PushEvent(_event);
        }

        protected void UpdateUpgradeArrow() {
            if(upgradeArrow == null)
                return;
            
            // A building at End state or at maxLevelInternal shows a disabled arrow. Otherwise the
            // arrow is Active when the controls are Active, and Inactive for any other state.
            if (controls != null && controls.state != Control.State.End && CanPerformAction()) {
                SetUpgradeArrowState((controls.state == Control.State.Active) ? 
                UpgradeArrow.State.Active : UpgradeArrow.State.Inactive);
            } else
                SetUpgradeArrowState(UpgradeArrow.State.Disabled);
        }

        /// <summary>
        /// A missing arrow reference makes every state change a no-op.
        /// </summary>
        protected void SetUpgradeArrowState(UpgradeArrow.State state) {
            if(upgradeArrow == null)
                return;

            upgradeArrow.SetState(state);
        }
            
		[SerializeField] Unit _targetedUnit;

        /// <summary>
        /// Adds the range-detection component that feeds unitsInRadius and routes enter and leave
        /// events to the virtual hooks below. Base Start does not call it, so until it runs
        /// buildingRange is null.
        /// </summary>
        protected virtual void AddEnemyTrigger() {
            buildingRange = this.AddComponent<EnemiesInBuildingRange>();
            buildingRange.Setup(this);
            buildingRange.AddTriggerLayer(10);
            buildingRange.OnEnemyInBuildingRadius += OnEnemyInBuildingRadius;
            buildingRange.OnEnemyLeftBuildingRadius += OnEnemyLeftBuildingRadius;
        }

        public void SetRangeRadius(Vector2 _radius) {
            this.radius = _radius;
        }
            
        protected void SetNextLevelRangeRadius(Vector2 _radius) {
            this.nextLevelRadius = _radius;
        }

        /// <summary>
        /// Sets the tk2d sprite scale to the bonused radius; called whenever the base radius or the
        /// radius bonus changes.
        /// </summary>
        void RefreshRangeRadius() {
            if (rangeRadiusSprite == null)
                return;
            
            rangeRadiusSprite.scale = new Vector3(radius.x, radius.y, 1);
        }

        /// <summary>
        /// Places the sprite at local z equal to the negative of the building's z and resets its
        /// transform scale before toggling it, separately from the sprite scale set in
        /// RefreshRangeRadius.
        /// </summary>
        public void SetRangeRadiusActive(bool _active) {
            if (rangeRadiusSprite == null)
                return;

            Vector3 _localPosition = rangeRadiusSprite.localPosition;
            _localPosition.z = -position.z;
            rangeRadiusSprite.localPosition = _localPosition;

            rangeRadiusSprite.localScale = new Vector3(0.079f, 0.079f, 1);

            rangeRadiusSprite.SetActive(_active);
        }

        /// <summary>
        /// Deactivates every level object and then activates only the chosen one, so exactly one
        /// non-null level shows. The box collider is then resized to that level's bounds enlarged
        /// by 10%.
        /// </summary>
        public virtual void SetLevel(int _level) {
            if (_level < 0 || _level >= levels.Length)
                return;

            this.level = _level;

            OnLevelChild((_id, _levelGO) => {
                _levelGO.SetActive(false);
            });

            levels[_level].SetActive(true);

            if (boxCollider != null && currBounds != null) {
                currBounds.SetColliderProperties(boxCollider, Vector3.one * 1.1f);
            }
        }

        /// <summary>
        /// Hides controls and resets them to the "basic_buy" set before the sell coroutine starts.
        /// </summary>
        public virtual void Sell() {
            beingSold = true;
            controls.Hide();
            controls.SetLevel("basic_buy");

            StartCoroutine(OnSell());
        }

        /// <summary>
        /// Waits until the particle system passes 90% of its duration, e.g. 1.8 s of a 2 s effect.
        /// Without a particle system the building is removed immediately.
        /// </summary>
        protected virtual IEnumerator OnSell() {
            sound.Play("SND_Sell_Building");
            placeController.SetAdrenalineGlowActive(false);

            var _sellPS = placeController.sellBuildingParticleSystem;
            // With no sell particle system the building is removed without waiting.
            if(_sellPS != null) {
                _sellPS.Play();

                while(_sellPS.time < (_sellPS.duration - _sellPS.duration * 0.1f))
                    yield return null;
            }

            controls.OnShow -= OnControlsShow;
            controls.OnShown -= OnControlsShown;
            controls.OnHidden -= OnControlsHidden;
            OnRemoveBuilding();
        }

        /// <summary>
        /// Unfreezes the camera, removes the building through the controller, and reactivates all
        /// control buttons.
        /// </summary>
        protected virtual void OnRemoveBuilding() {
            beingSold = false;
            MonoSingleton<Camera2D>.GetInstance().freezed = false;
            buildingController.RemoveBuilding(this);
            controls.SetAllButtonsActive(true);
        }

        /// <summary>
        /// Passes null entries too; the index advances only when an action is given.
        /// </summary>
        public void OnLevelChild(Action<int, GameObject> _action) {
            var _index = 0;
            foreach(var _levelGO in levels) {
                if(_action != null)
                    _action(_index++, _levelGO);
            }
            
        }

        /// <summary>
        /// The getter returns null once the stored unit leaves the range or is not fully visible,
        /// but the field keeps the reference, so the unit counts again if it returns.
        /// </summary>
        protected Unit targetedUnit {
			get {
				if (!IsValidUnitForTarget (_targetedUnit)) return null;
				return _targetedUnit;
			}
			set {
				_targetedUnit = value;
			}
		}

		/// <summary>
		/// Treats the unit as a sphere of its fightRadius and tests it against the range ellipse.
		/// </summary>
		protected bool IsUnitInBuildingRadius(Unit unit) {
			return unit != null && IsSphereInBuildingRadius (unit.position, unit.fightRadius);
		}

		protected bool IsValidUnitForTarget(Unit unit) {
			return IsUnitInBuildingRadius(unit) && unit.visibility == Visibility.VisibleAll;
		}

		public virtual void TargetEnemy(Unit enemyUnit) {
			targetedUnit = enemyUnit;
		}

        public virtual void OnUpgradeLevelChanged() {
            
        }

        public virtual void OnAction(ControlContent _action) {
            
        }

        public virtual void OnHoverOver(ControlContent _action) {
            
        }

        public virtual void OnHoverOut(ControlContent _action) {
            
        }

        /// <summary>
        /// True while level is below maxLevelInternal (default 20).
        /// </summary>
        public virtual bool CanPerformAction() {
            return level < maxLevelInternal;
        }

        public virtual void OnClick(tk2dUIItem _item) {
            if(placeController == null)
                return;
            
            placeController.OnClick(_item);
        }

        /// <summary>
        /// Collects animation containers only from non-null level objects that have one. The
        /// callback hooks each animator's frame events, skipping null frames, and completion events
        /// to the virtual handlers.
        /// </summary>
        public virtual void SetAnimations() {
            var _list = new List<SpriteAnimationContainer>();

            foreach(var _gameObject in levels) {
                if(_gameObject == null)
                    continue;
                
                var _animationContainer = _gameObject.GetComponent<SpriteAnimationContainer>();

                if(_animationContainer == null)
                    continue;

                _list.Add(_animationContainer);
            }
            

            animation = new AnimationController(_list.ToArray(), (_event) => {
                var _animator = _event.animation;

                if (_animator != null) {
                    _animator.AnimationEventTriggered += (_caller, _clip, _index) => {
                        tk2dSpriteAnimationFrame _frame = _clip.frames[_index];

                        if (_frame == null)
                            return;

                        OnAnimationEvent(_event, _frame);
                    };

                    _animator.AnimationCompleted  += OnAnimationCompleted;
                }
            });
        }

        public virtual void OnAnimationEvent(SpriteAnimatorEvent _event, tk2dSpriteAnimationFrame _frame) {
        }

        public virtual void OnAnimationCompleted(tk2dSpriteAnimator _animator, tk2dSpriteAnimationClip _clip) {

        }

        /// <summary>
        /// Plays the clip for the current level; no-op before SetAnimations has run.
        /// </summary>
        public virtual void PlayAnimation(string _id) {
            if (animation == null)
                return;

            animation.Play(_id, level);
        }

        public virtual void PlayAnimationOnce(string _id) {
            if (animation == null)
                return;

            animation.PlayOnce(_id, level);
        }

        protected virtual void OnEnemyInBuildingRadius(Unit _enemyUnit) {

        }

        protected virtual void OnEnemyLeftBuildingRadius(Unit _enemyUnit) {

        }

        protected virtual void OnControlsShow() {
            if (controls == null)
                return;
            
            ShowAboutInfoTable();
        }

        protected virtual void OnControlsShown() {

        }

        protected virtual void OnControlsHidden() {
            
        }

        protected abstract void SetAboutBuildingTableContents();

        public abstract int PriceInLevel(int _level);

        /// <summary>
        /// Tests the range ellipse at position, with the bonused radius, against a sphere through
        /// the shared collision singleton.
        /// </summary>
        public bool IsSphereInBuildingRadius(Vector3 _center, float _radius) {
            return EllipseCollisionTestSingleton.GetInstance().collision.CollideWithSphere(position, radius, _center, _radius);
        }

        /// <summary>
        /// Rebuilds the table contents first so the shown info reflects current stats; requires
        /// controls to be set.
        /// </summary>
        protected void ShowAboutInfoTable() {
            SetAboutBuildingTableContents();
            controls.ShowAboutInfoTable(aboutBuildingTableContent);
        }

        protected abstract void SetupSounds();

        /// <summary>
        /// Bonuses are additive, so adding and later removing the same percent restores the
        /// original value; radius changes also rescale the sprite.
        /// </summary>
        public virtual void AddUpgradeRadius(float _percents) {
            radiusBonusPercents += _percents;
            RefreshRangeRadius();
        }

        public virtual void AddUpgradeDamage(float _percents) {
            damageBonusPercents += _percents;
        }

        public virtual void AddUpgradeSpeed(float _percents) {
            speedBonusPercents += _percents;
        }

        public virtual void RemoveRadiusUpgrade(float _percents) {
            radiusBonusPercents -= _percents;
            RefreshRangeRadius();
        }

        public virtual void RemoveDamageUpgrade(float _percents) {
            damageBonusPercents -= _percents;
        }

        public virtual void RemoveSpeedUpgrade(float _percents) {
            speedBonusPercents -= _percents;
        }

        /// <summary>
        /// Uses the Path singleton, not the closestPath property, and stores only the point.
        /// </summary>
        public virtual void FindClosestPointOnPath() {
            closestPoint = Singleton<Path>.GetInstance().GetClosestPoint(position, false);
        }


        public virtual void OnAdrenalineAdded(float _percents) {
            
        }

        public virtual void OnAdrenalineRemoved(float _percents) {

        }

        /// <summary>
        /// Creates the critical-attack object once and hooks OnCriticalHit; later calls only update
        /// chance and multiplier.
        /// </summary>
        public void SetCriticalAttack(float _chance, float _multiplier) {
            if (criticalAttack == null) {
                criticalAttack = new CriticalAttack();
                criticalAttack.OnCriticalHit =  OnCriticalHit;
            }
            criticalAttack.Set(_chance, _multiplier);
        }

        protected virtual void OnCriticalHit() {
            
        }

        /// <summary>
        /// No effect unless AddEnemyTrigger ran before Start calls this.
        /// </summary>
        protected void SelectQuadrant() {
            if(buildingRange != null)
                buildingRange.SelectQuadrant();
        }
    }
}
