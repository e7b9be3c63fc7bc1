/*
 * Makes a level's bridge a stationary enemy unit that can be attacked and collapses once its lives
 * reach zero. Destroy swaps the sprites, plays the destruction animation, unregisters the unit,
 * cuts the path links of the listed nodes and kills units standing on the bridge collider.
 * OnBridgeDamaged marks the bridge destroyed when that animation completes. The destroying and
 * destroyed flags make Destroy do its work only once. Movement, pathing and attack overrides are
 * empty, so the bridge never moves or strikes.
 */
using UnityEngine;

namespace Levels.Level12 {
    public class Bridge : NewUnits.EnemyUnit 
    {
        public tk2dSprite undamagedSprite;
        public tk2dSprite damagedSprite;
        public tk2dSpriteAnimator destroyAnimation;
        /// <summary>
        /// Nodes whose neighbor lists are emptied when the bridge falls, so later paths cannot lead
        /// across it.
        /// </summary>
        public WayPointPathNavigation.PathNode[] affectedNodes;

        public bool destroyed
        {
            get;
            private set;
        }
        public MeshCollider meshCollider;

        public bool destroying
        {
            get;
            private set;
        }

        protected override void Awake() 
        {
            base.Awake();

            Assert.IsAssigned(damagedSprite);
            Assert.IsAssigned(undamagedSprite);
            Assert.IsAssigned(destroyAnimation);
            Assert.IsAssigned(affectedNodes);

            // Registering puts the bridge in the units controller like any other unit; Destroy
            // unregisters it.
            NewUnits.UnitsController.GetInstance().RegisterUnit(this);
            
            attackPriority = 0;
            triggerRadius = fightRadius = 0.4f;
            lives = 3500f;
            attack = 5;
            defense = 0.5f;
            speed = 0.1f;

            damagedSprite.SetActive(false);
            destroyAnimation.SetActive(false);

            visibility = NewUnits.Visibility.Invisible;

            // The bridge stays invisible until the first wave is launched.
            Waves.WaveController.GetInstance().OnFirstWaveLaunchedEvent += delegate(){
                visibility = NewUnits.Visibility.VisibleAll;
            };
        }

        protected override void Start()
        {
            base.Start();
            // The quad tree is updated once here; the bridge never moves afterwards.
            UpdateQuadTree();
        }

        public override void Man_Update()
        {
            base.Man_Update();
            //debug
            if (lives <= 0 || Debug.isDebugBuild && Input.GetKeyUp(KeyCode.A))
            {
                // Reached every frame while lives are at or below zero, and in debug builds on the
                // A key; the guard in Destroy makes later calls return at once.
                Destroy();
            }
        }

        public override void UseDepthSort(){}

        public override void Destroy()
        {
            // Returns both while the animation plays and after it has finished.
            if (destroying || destroyed)
            {
                return;
            }
            destroying = true;
            damagedSprite.SetActive(true);
            undamagedSprite.SetActive(false);
            destroyAnimation.SetActive(true);
            // OnBridgeDamaged runs when the clip ends and sets destroyed.
            destroyAnimation.AnimationCompleted += new System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip>(OnBridgeDamaged);
            destroyAnimation.Play();

            healthIndicator.SetActive(false);

            unitsController.UnregisterUnit(this);
            sound.Play("SND_Level_13_Bridge_Destroy");
            // Cached paths are flushed before the node links are cut.
            path.cache.Flush();
            foreach (WayPointPathNavigation.PathNode item in affectedNodes)
            {
                if (item == null)
                {
                    continue;
                }
                for (int i = 0; i < item.neighbors.Count; i++)
                {
                    var node = item.neighbors[i];
                    if (node == item)
                    {
                        item.neighbors[i] = null;
                    }
                }
                // Replacing the list with a new empty one removes every outgoing link from this
                // node.
                item.neighbors = new System.Collections.Generic.List<WayPointPathNavigation.PathNode>();
            }

            if (unitsController.enemyUnits != null)
            {
                // Iterating from the end keeps the loop valid if a kill removes the unit from the
                // list.
                for (int i = unitsController.enemyUnits.Count - 1; i >= 0; i--)
                {
                    var enemy = unitsController.enemyUnits[i];
                    if (enemy == null)
                    {
                        continue;
                    }
                    // Only enemies whose fight radius overlaps the bridge's own collider are
                    // killed.
                    bool withinRange = System.Array.IndexOf(Physics.OverlapSphere(enemy.position, enemy.fightRadius), meshCollider) >= 0;
                    if (withinRange)
                    {
                        enemy.KillSilently();
                    }
                    else if (enemy.nodeIndex < 110)
                    {
                        // Enemies out of range get a new path only when their nodeIndex is below
                        // 110; those at 110 or above keep their current path.
                        enemy.GeneratePath();
                    }
                }
            }
            if (unitsController.defensiveUnits != null)
            {
                for (int i = unitsController.defensiveUnits.Count - 1; i >= 0; i--)
                {
                    var defensiveUnit = unitsController.defensiveUnits[i];
                    // Only heroes among the defensive units are checked.
                    if (defensiveUnit == null || !(defensiveUnit is NewUnits.Hero))
                    {
                        continue;
                    }
                    // A sphere of radius 0.04 around the hero tests whether the hero stands on the
                    // bridge collider.
                    var colliders = Physics.OverlapSphere(defensiveUnit.position, 0.04f);
                    if (colliders != null)
                    {
                        for (int j = 0; j < colliders.Length; j++)
                        {
                            if (colliders[j] != meshCollider)
                            {
                                continue;
                            }
                            defensiveUnit.KillSilently();
                        }
                    }
                }
            }
        }

        protected virtual void OnBridgeDamaged(tk2dSpriteAnimator _animator,tk2dSpriteAnimationClip _clip)
        {
            damagedSprite.SetActive(true);
            destroyAnimation.SetActive(false);
            destroying = false;
            destroyed = true;
        }

        public override void OnSpawn(){ }

        protected override void UpdateStateMachine(){ }

        public override void Move(Vector3 _to){ }

        public override void GeneratePath() { }

        protected override void OnMoveToEnemyState(){ }

        public override void OnStartAttack(NewUnits.Unit _enemyUnit){ }

        protected override void OnAttack(){ }

        public override void OnNoneEnemyForAttack() { }
    }	
}
