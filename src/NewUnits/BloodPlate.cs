/*
 * Defensive unit that works inside a UnitGroup. It walks a straight path out of a building to an
 * exit point, and its spawn callback joins the group. It leaves the group to chase a nearby enemy
 * and rejoins when the attack stops, the enemy leaves the building radius, or no enemy is left.
 * Sounds, healing speed and the selection-ring scale depend on level 0 to 3, and level 3 has its
 * own fight, fist-clash and death sounds. isReadyToFight gates most group joins and is set the
 * first time the group reports the unit in position.
 */
using UnityEngine;

namespace NewUnits
{
    public class BloodPlate : DefensiveUnit
    {
        public UnitGroup group{get;set;}
        /// <summary>
        /// Set to true by the exit-path callback in MoveToExitPoint, after OnSpawn.
        /// </summary>
        public bool outOfBuilding = false;
        public bool isInGroup;

        protected override SoundEffects.ISound attackSound
        {
            get
            {
                string _soundName = null;
                // Levels 0 to 2 share one fight sound and level 3 uses its own; any other level
                // leaves the name null, and that is passed to sound.Load as is.
                switch (level)
                {
                    case 0:
                        _soundName = "SND_BE_BloodPlate_Fight_1";
                        break;

                    case 1:
                        _soundName = "SND_BE_BloodPlate_Fight_1";
                        break;

                    case 2:
                        _soundName = "SND_BE_BloodPlate_Fight_1";
                        break;

                    case 3:
                        _soundName = "SND_BE_BloodPlate_Golem_Fight";
                        break;
                }
                return sound.Load(_soundName);
            }
        }
        
        protected override SoundEffects.ISound idleSound
        {
            get
            {
                return null;
            }
        }
        
        protected virtual SoundEffects.ISound clashFistsSound
        {
            // A fist-clash sound exists only above level 2; otherwise this is null, which
            // OnClashFists checks before playing.
            get { return level > 2 ? sound.Load("SND_BE_BloodPlate_Golem_Fists") : null; }
        }

        protected override SoundEffects.ISound deathSound
        {
            get
            {
                string _soundName = null;
                // Same level mapping as attackSound: levels 0 to 2 share one death sound, level 3
                // has its own.
                switch (level)
                {
                    case 0:
                        _soundName = "SND_BE_BloodPlate_Death_1";
                        break;

                    case 1:
                        _soundName = "SND_BE_BloodPlate_Death_1";
                        break;

                    case 2:
                        _soundName = "SND_BE_BloodPlate_Death_1";
                        break;

                    case 3:
                        _soundName = "SND_BE_BloodPlate_Golem_Death";
                        break;
                }
                return sound.Load(_soundName);
            }
        }

        protected override void Awake()
        {
            // Stats here are fixed literals rather than config values, and they are set before
            // base.Awake.
            lives     = 21f;
            attack    = 3f;
            defense   = 1f;
            base.Awake();
        }

        public override void Man_Update()
        {
            base.Man_Update();

            // In development builds, releasing Space kills each BloodPlate updated that frame.
            if (Debug.isDebugBuild && Input.GetKeyUp(KeyCode.Space))
            {
                Kill();
            }
        }

        public override void UseDepthSort()
        {
            base.UseDepthSort();

            // Assigned after base.UseDepthSort, so this layer start is the one kept.
            depthSorter.layerStart = -1.35f;
        }

        public override void MoveToEnemy(EnemyUnit _enemyUnit)
        {
            if (_enemyUnit == null)
            {
                return;
            }

            // The chase starts only if a path exists with at most 7 nodes; for example, an 8-node
            // path returns early, so the unit neither moves nor leaves its group.
            WayPointPathNavigation.PathContainer _path = path.FindPath (position, _enemyUnit.position);
            if (_path == null)
            {
                return;
            }

            if (_path.nodes == null)
            {
                return;
            }

            if (_path.nodes.Count > 7)
            {
                return;
            }

            base.MoveToEnemy(_enemyUnit);
            // The unit detaches from its group only after the chase has actually started.
            DetachFromGroup();
        }
        
        public virtual void MoveToExitPoint(Vector2 _exitPoint)
        {
            // The unit walks straight to the exit point; the action then spawns it, which joins
            // its group, and marks it as out of the building.
            UseDepthSort();
            action.SetState(UnitState.MoveOnPath);
            
            action.GenerateStraightPath(_exitPoint);
            action.SetAction(()=>
            {                
                OnSpawn();
                outOfBuilding = true;
            });            
        }
        
        public override void OnSpawn()
        {
            base.OnSpawn();
            // The flag true passed on this join marks it as coming from the exit.
            AttachToGroupFromExit();
        }

        public override void OnStay()
        {
            base.OnStay();
        }

        public override void OnAttackAnimation()
        {
            PlayAnimationOnUnit("Attack");
        }

        public override void OnAnimationEvent(string _eventInfo)
        {
            // The Golem_ClashFists event is handled here, and every other event goes to the base
            // class.
            if(_eventInfo == "Golem_ClashFists")
            {
                OnClashFists();
            }
            else base.OnAnimationEvent(_eventInfo);
        }

        void OnClashFists()
        {
            if(clashFistsSound != null)
            {
                clashFistsSound.Play();
            }
        }

        protected override void OnUpgrade(int _toLevel)
        {
            base.OnUpgrade(_toLevel);

            // Healing speed and ring scale depend on level: for example, level 1 heals at 0.6 with
            // the ring at 0.45. Levels 2 and 3 both heal at 0.8, and level 3 scales the ring to 1.
            switch (_toLevel)
            {
                case 0:
                    healingSpeed = 0.3f;
                    SetSelectedRadiusUniformScale(0.4f);
                    break;

                case 1:
                    healingSpeed = 0.6f;
                    SetSelectedRadiusUniformScale(0.45f);
                    break;

                case 2:
                    healingSpeed = 0.8f;
                    SetSelectedRadiusUniformScale(0.5f);
                    break;

                case 3:
                    healingSpeed = 0.8f;
                    SetSelectedRadiusUniformScale(1f);
                    break;
            }
        }

        public override void OnStopAttackOnEnemyUnit()
        {
            base.OnStopAttackOnEnemyUnit();

            AttachToGroup();
        }

        public override void OnNoneEnemyForAttack()
        {
            // Until the group has first placed the unit, an empty enemy search does not send it
            // back to the group.
            if (!isReadyToFight)
                return;

            AttachToGroup();
        }

        protected override void OnEnemyOutOfBuildingRadius ()
        {
            base.OnEnemyOutOfBuildingRadius ();
            AttachToGroup();
        }

        public void DetachFromGroup()
        {
            if (!isReadyToFight)
                return;

            if(group == null)
            {
                return;
            }

            group.DetachFromGroup(this);
        }

        public void AttachToGroup()
        {
            if (!isReadyToFight)
                return;
                
            haveBeenAtEnemyPosition = false;
            group.AttachToGroup(this);
        }

        public void AttachToGroupFromExit()
        {
            if(group == null)
            {
                return;
            }
            
            group.AttachToGroup(this, true);
        }

        public void OnGroupPosition()
        {
            // A unit that is chasing an enemy ignores the position report; otherwise the first
            // report marks it ready to fight, and it goes idle.
            if (state != UnitState.MoveToEnemy)
            {
                if (!isReadyToFight)
                    isReadyToFight = true;
                
                SetState(UnitState.Idle);
            }
        }

        public void OnGroupMoved()
        {
            // When the group moves, the unit currently under attack is told to stop attacking this
            // one.
            if(attackedUnit != null)
            {
                attackedUnit.OnStopAttackOnUnit(this);
            }
        }

        public override void Deactivate()
        {
            // Unity's overloaded null check is false for an already destroyed object, so Destroy
            // is skipped in that case.
            if (this != null)
            {
                Destroy(gameObject);
            }

        }

        private void SetSelectedRadiusUniformScale(float _scale)
        {
            // Returns early when no selection radius exists to scale.
            if (selectedRadius == null)
            {
                return;
            }

            selectedRadius.transform.localScale = Vector3.one * _scale;
        }
    }
}
