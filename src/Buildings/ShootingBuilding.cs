/*
 * Runs a defensive tower with an unupgraded level 0 and two upgrade branches. Levels 1 to 5 fire a
 * flash or firebolt projectile on an animation event. Level 0 and levels 6 to 10 turn a barrel
 * sprite toward a target and fire through a per-level barrel controller. Each frame picks a target
 * on a 0.25 s search timer, counts a shot timer up to shootRate, and on barrel levels steps the
 * barrel one frame toward the target. Menu actions advance _buildingUpgradeLevel, rewrite the next
 * button's preview and call TryUpgrade. Upgrade swaps the menu, sounds and attack animation, and
 * InitUpgrades sets that level's damage, rate and range, while _currUnit is the target shared by
 * search, shooting and critical-hit code.
 */
using System;
using System.Collections.Generic;
using MelleNex.ZeroOverhead;
using Buildings.ShootingBuildings;
using Controls;
using InfoTables;
using NewUnits;
using UnityEngine;

namespace Buildings
{
	public class ShootingBuilding : Building
	{
		/// <summary>
		/// Barrel branch steps: WaitingForAttack while the barrel turns toward a new target, Attack
		/// once it faces it and shots may fire.
		/// </summary>
		protected enum BarrelState
		{
			WaitingForAttack,
			Attack
		}
		
		/// <summary>
		/// Number of barrel frames in one full turn; the frame arithmetic below wraps by this count
		/// and treats a gap above half of it (18) as the long way round.
		/// </summary>
		private const int _barrelMaxRotationFrames = 36;
		
		/// <summary>
		/// Used as a plain 0.4 in two places: level 0's shot interval in InitUpgrades and how long
		/// the barrel waits for a turn before dropping its target in UpdateBarrelRotation.
		/// </summary>
		private const float _teslaDischargedDamageCoef = 0.4f;

		/// <summary>
		/// Hides the base field; Start copies it into maxLevelInternal before base.Start, and
		/// CanPerformAction compares against that copy.
		/// </summary>
		public static new int maxLevel = 10;
		
		public static new bool stopBuilding;
		
		/// <summary>
		/// Current target, read and written by both searches, both attack paths, OnHitUnitA and
		/// OnCriticalHit; picks are cast with as, so a unit that is not an EnemyUnit leaves it
		/// null.
		/// </summary>
		private EnemyUnit _currUnit;
		private EnemyUnit _oldUnit;
		
		[SerializeField]
		private float _shootRate = 1;
		/// <summary>
		/// Seconds between shots, since the shot timers count deltaTime up to this value, so lower
		/// is faster. The speed bonus subtracts a fraction of the level's base interval, adrenaline
		/// then scales the result, and it is floored at 0. Example: base 5.1 with bonus 0.2 gives
		/// 5.1 - 1.02 = 4.08, and adrenaline.percentBonus 0.5 makes it 2.04.
		/// </summary>
		public float shootRate
		{
			get
			{
				float _rate = _shootRate - initShootRate * speedBonusPercentsWithoutAdrenaline;

				if (adrenaline.percentBonus > 0f)
				{
					_rate *= adrenaline.percentBonus;
				}

				return Mathf.Max(0f, _rate);
			}
			// Writes only the stored interval; SetShootRate also writes initShootRate so bonuses
			// scale from the level's base.
			set => _shootRate = value;
		}
		
		[SerializeField]
		private float _shootDamage = 1;
		/// <summary>
		/// Stored damage plus the clamped bonus fraction of the level's base damage, passed through
		/// criticalAttack.GetValue. It is read when each hit is applied, so the critical result is
		/// taken per shot.
		/// </summary>
		public float shootDamage
		{
			get => criticalAttack.GetValue(_shootDamage + initShootDamage * damageBonusPercentsClamped);	
			set => _shootDamage = value;
		}

		/// <summary>
		/// Same sum without the critical step, so the stats table shows a steady number.
		/// </summary>
		public float shootDamageWithoutCriticalAttack => _shootDamage + initShootDamage * damageBonusPercentsClamped;

		/// <summary>
		/// Range bonus the next B5 step will apply; the first two steps apply the current value and
		/// then raise it, so it goes 0.05, 0.1, 0.15.
		/// </summary>
		private float _rangeBonusPercents = 0.05f;

		/// <summary>
		/// Size factor passed to firebolt.Shoot; A4 steps compound it, 1 to 1.1 to 1.32 to 1.716.
		/// </summary>
		private float _fireboltSize = 1;
		
		/// <summary>
		/// Base values of the current level, written together with the stored values by
		/// SetShootRate and SetDamage; the getters scale bonuses from these.
		/// </summary>
		public float initShootRate;
		public float initShootDamage;

		/// <summary>
		/// Step counters of the four sub-upgrades offered in the last two menus; their callbacks
		/// act on counts 1 to 3.
		/// </summary>
		private int _A4Level;
		
		private int _A5Level;
		
		private int _B6Level;
		
		private int _B5Level;
		
		public Flash		flash = null;
		
		protected SpriteAnimatorEvent currCannonAnimation;
		
		public BarrelsController[] barrels;
		/// <summary>
		/// Barrel for the current level, indexed directly by level; null when level lies outside
		/// levels or no array is set, and OnAttackB then does nothing.
		/// </summary>
		public BarrelsController barrel
		{
			get
			{
				if (level < 0 || level >= levels.Length || barrels == null)
				{
					return null;
				}

				return barrels[level];
			}
		}

		protected BarrelState barrelState;
		
		/// <summary>
		/// Target barrel frame; InterpolateToFrame may push it above 36 while turning across the
		/// wrap.
		/// </summary>
		private int _frameToInterpolate;
		
		/// <summary>
		/// Frame the barrel is stepping through, one frame per interpolation tick.
		/// </summary>
		private int _currInterpolatedFrame;
		
		/// <summary>
		/// Last frame applied by SetCannonFrame; Upgrade reapplies it so a new level's sprite faces
		/// the same way.
		/// </summary>
		private int _lastSetBarrelFrame;
		
		/// <summary>
		/// Frames still to turn; below 1 lets the barrel enter Attack.
		/// </summary>
		private int _remainingFrames;
		
		/// <summary>
		/// Lets SearchForEnemiesB run ResetUpgradeStates once after a failed search; set again when
		/// a target is found and on Upgrade.
		/// </summary>
		private bool _resetState = true;
		
		/// <summary>
		/// Reused buffer for SearchForEnemiesA, cleared after each pick so it does not grow across
		/// searches.
		/// </summary>
		private List<Unit> _foundUnits = new List<Unit>();
		
		/// <summary>
		/// Lookup from a 10-degree sector (index 0 to 35) to a barrel frame, used by
		/// SetFrameFromPointForInterpolate.
		/// </summary>
		private int[] _correctionTable = new[]
		                                 {
			                                 0, 2, 2, 3, 3, 4, 6, 8, 10, 10, 11, 12, 14, 16, 17, 18, 19, 
			                                 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 
			                                 35, 36, 36, 36
		                                 };

		/// <summary>
		/// Unscaled seconds toward the next barrel step.
		/// </summary>
		private float _interpolationTimer;
		
		/// <summary>
		/// Throttle of 0.25 s shared by both search paths.
		/// </summary>
		private float _enemySearchTimer;
		
		private float _shootTimer;
		
		/// <summary>
		/// Time spent waiting for the barrel to finish a turn, compared against 0.4 s.
		/// </summary>
		private float _waitTimer;
		
		private SoundEffects.SoundContainer _shootSound;
		/// <summary>
		/// Built on first read for the current level and cached; Upgrade clears the cache so the
		/// next read loads the new level's clips. Levels with no case (5 and 10) get a container
		/// with no clips added.
		/// </summary>
		protected SoundEffects.SoundContainer shootSound
		{
			get
			{
				if (_shootSound == null)
				{
					_shootSound = new SoundEffects.SoundContainer("SNDC_SB_ShootSound");
					
					switch (level)
					{
						case 0:
						{
							_shootSound.AddSound("SND_SB_Cannon0");
							_shootSound.AddSound("SND_SB_Cannon1");
							_shootSound.AddSound("SND_SB_Cannon2");
							_shootSound.AddSound("SND_SB_Cannon3");
						}
						break;
						
						case 1:
						case 2:
						case 3:
						{
							_shootSound.AddSound("SND_SB_CannonA0");
							_shootSound.AddSound("SND_SB_CannonA1");
							_shootSound.AddSound("SND_SB_CannonA2");
						}
						break;
						
						case 4:
						{
							_shootSound.AddSound("SND_SB_CannonA4_0");
							_shootSound.AddSound("SND_SB_CannonA4_1");
						}
						break;
						
						case 6:
						case 7:
						case 8:
						case 9:
						{
							_shootSound.AddSound("SND_SB_CannonB0");
							_shootSound.AddSound("SND_SB_CannonB1");
							_shootSound.AddSound("SND_SB_CannonB2");
							_shootSound.AddSound("SND_SB_CannonB3");
						}
						break;
					}
				}

				return _shootSound;
			}
		}

		public Firebolt firebolt;

		private int _buildingUpgradeLevel = 0;

		/// <summary>
		/// Levels 1 to 5 are branch A. Level 0 and levels 6 to 10 count as branch B, so the
		/// unupgraded tower already aims and fires through a barrel; values above 10 are neither.
		/// </summary>
		public bool isLevelA => _buildingUpgradeLevel > 0 && _buildingUpgradeLevel < 6;
		public bool isLevelB => _buildingUpgradeLevel == 0 || _buildingUpgradeLevel >= 6 && _buildingUpgradeLevel <= 10;

		protected override void Awake()
		{
			// The enemy trigger is added before base.Awake runs.
			AddEnemyTrigger();
			
			base.Awake();
		}

		protected override void Start()
		{
			// Set before base.Start so the limit is in place from the start.
			maxLevelInternal = maxLevel;
			
			base.Start();

			Assert.IsAssigned(firebolt);
			
			SetupProjectiles();
			
			// One hit handler shared by flash and firebolt; it reads shootDamage at hit time, so
			// current bonuses and a fresh critical result apply to each hit.
			System.Action<EnemyUnit> onShoot = (unit) =>
			                                   {
				                                   unit.HitByBuilding(shootDamage, this);
			                                   };

			flash.SetDuration(0.3f);
			flash.OnShoot += onShoot;
			flash.SetDepth(position.z);
			
			firebolt.OnShoot += onShoot;

			// Level stats are set before the base 0.025 critical chance is applied.
			InitUpgrades();
			
			SetCriticalAttack(0.025f, 4f);
			
			// Syncs the upgrade counter with the loaded level so later menu actions count from it.
			_buildingUpgradeLevel = level;
			
			// Also aims the barrel at the path, see FindClosestPointOnPath below.
			FindClosestPointOnPath();

			OnLoaded?.Invoke(this);

			this.LogBuildingUpgrade("0");
			
			var _shootSound = shootSound;// For init sound container on building start, not on shoot
		}

		/// <summary>
		/// Branch B shooting is driven from UpdateBarrelRotation rather than UpdateAttack, so it
		/// only runs on levels that turn a barrel.
		/// </summary>
		public override void Man_Update()
		{
			base.Man_Update();
			
			UpdateAttack();

			if (isLevelB)
			{
				UpdateBarrelRotation();
			}
		}

		public override void Man_FixedUpdate()
		{
			base.Man_FixedUpdate();
		}

		#region Overrides of Building
		
		/// <summary>
		/// Any animation event fires the branch A shot, so the projectile leaves on the event frame
		/// of the Attack clip started by OnAttackA.
		/// </summary>
		public override void OnAnimationEvent(SpriteAnimatorEvent _event, tk2dSpriteAnimationFrame _frame)
		{
			OnHitUnitA();
		}

		public override void OnAnimationCompleted(tk2dSpriteAnimator _animator, tk2dSpriteAnimationClip _clip)
		{
			// Returns to Idle after any clip ends, including Attack.
			PlayAnimationOnce("Idle");
		}

		/// <summary>
		/// Registers four menus: the branch choice between A1 and B1, a single upgrade button whose
		/// preview OnAction rewrites at each step, and the final A4/A5 and B5/B6 sub-upgrade menus.
		/// Slot numbers place buttons, prices are given as negative numbers, and each info table
		/// lists the stats the next level sets in InitUpgrades, e.g. A1 shows damage 10 and rate
		/// 5.1.
		/// </summary>
		public override void SetControls()
		{
			base.SetControls();

			ControlButton _cb;

			controls.AddLevel("sb_upgrade_A1_B1",
			                  "SH_2",
			                  (_control) =>
			                  {
								  _cb = _control.SetAction(Controls.ControlType.UpgradeButton,
														   0,
														  "UpgradeDamage",
														  "SH_C_A1", 
														  -110);
								  _cb.SetInfoTableContent("sb_level_A1",
														  (_info) =>
														  {
															  _info.SetColumn("damage", 10f);
															  _info.SetColumnWithSpeedUnits("shootrate", 5.1f);
														  });

								  _cb = _control.SetAction(Controls.ControlType.UpgradeButton,
														   1,
														  "UpgradeRange",
														  "SH_C_B1", 
														  -100);
								  _cb.SetInfoTableContent("sb_level_B1",
														  (_info) =>
														  {
															  _info.SetColumn("damage", 0.65f);
															  _info.SetColumnWithSpeedUnits("shootrate", 0.25f);
															  
														  });

								  _control.SetAction(Controls.ControlType.SellButton,
													 2,
													 "Sell",
													 "Sell");
			                  });
			
			// Button 0's icon, price and preview are overwritten by OnAction once a branch is
			// chosen.
			controls.AddLevel("sb_upgrade_to_A123_B123",
			                  "SH_1",
			                  (_control) =>
			                  {
								  _cb = _control.SetAction(Controls.ControlType.UpgradeButton,
														   0,
														  "UpgradeBuilding",
														  "SH_C_A2",
														  -180);

								  _control.SetAction(Controls.ControlType.SellButton,
													 1,
													 "Sell",
													 "Sell");
			                  });
			
			controls.AddLevel("sb_upgrade_to_A4_A5",
			                  "SH_3",
			                  (_control) =>
			                  {
								  _cb = _control.SetAction(Controls.ControlType.UpgradeButton,
														   0,
														  "UpgradeA4",
														  "SH_C_A4",
														  -300);
								  _cb.SetInfoTableContent("sb_level_A5");

								  _cb = _control.SetAction(Controls.ControlType.UpgradeButton,
														   1,
														  "UpgradeA5",
														  "SH_C_A5",
														  -320);
								  _cb.SetInfoTableContent("sb_level_A6",
														  (_info) =>
														  {
															  _info.SetColumnWithPercents("critical_attack", 0.05f);															  
														  });

								  _control.SetAction(Controls.ControlType.SellButton,
													 2,
													 "Sell",
													 "Sell");
			                  });

			controls.AddLevel("sb_upgrade_to_B4_B5",
			                  "SH_3",
			                  (_control) =>
			                  {
								  _cb = _control.SetAction(Controls.ControlType.UpgradeButton,
                                                           0,
                                                          "UpgradeB5",
                                                          "SH_C_B4",
                                                          -200);
								  // The lambda reads _rangeBonusPercents, which UpgradeB5 raises,
								  // so the preview uses the field's value when the table is
								  // filled.
								  _cb.SetInfoTableContent("sb_level_B5",
														  (_info) => 
														      _info.SetColumnWithPercents("range", _rangeBonusPercents));								  
															  
								  _cb = _control.SetAction(Controls.ControlType.UpgradeButton,
														   1,
														  "UpgradeB6",
														  "SH_C_B5",
														  -250);
                                   _cb.SetInfoTableContent("sb_level_B6", 
								                          (_info) => 
								                              _info.SetColumnWithPercents("critical_attack", 0.05f));

  		                         _control.SetAction(Controls.ControlType.SellButton,
                                                     2,
                                                    "Sell",
                                                    "Sell");
			                  });		

			// A new tower starts on the branch-choice menu.
			controls.SetLevelImmediately("sb_upgrade_A1_B1");
		}

		/// <summary>
		/// Range is shown only after a B5 step. Because the first two steps raise
		/// _rangeBonusPercents after applying it, below step 3 the applied bonus is the field minus
		/// 0.05: after step 1 the field is 0.1 and 0.05 is shown; after step 3 it stays 0.15 and
		/// 0.15 is shown.
		/// </summary>
		protected override void SetAboutBuildingTableContents()
		{
			aboutBuildingTableContent.SetColumn("damage", shootDamageWithoutCriticalAttack);
			aboutBuildingTableContent.SetColumnWithSpeedUnits("shootrate", shootRate);

			if (_B5Level > 0)
			{
				aboutBuildingTableContent.SetColumnWithPercents("range", _B5Level < 3 ? _rangeBonusPercents - 0.05f : _rangeBonusPercents);
			}

			if (_B6Level > 0 || _A5Level > 0)
			{
				aboutBuildingTableContent.SetColumnWithPercents("critical_attack", criticalAttack.attackChance);
			}
		}

		public override void OnAction(ControlContent _action)
		{
			base.OnAction(_action);

			ControlButton _cb = _action.controlButton;
			
			switch (_action.name)
			{
				// Advances one level on either branch (A 1 to 4, B 6 to 9), then, before
				// TryUpgrade, sets the same button to preview the step after. The first switch
				// holds the A cases, the second the B cases; levels 4 and 9 need no preview
				// because Upgrade moves to the final menus.
				case "UpgradeBuilding":
				{
					_buildingUpgradeLevel++;
					
					switch (_buildingUpgradeLevel)
					{
						case 2:
						{
							_cb.SetInfoTableContent("sb_level_A3",
													(_info) =>
													{
														_info.SetColumn("damage", 30f);
														_info.SetColumnWithSpeedUnits("shootrate", 5.1f);    
													});
							_cb.SetIcon("SH_C_A3");
							_cb.SetPrice(-260);
							
							this.LogBuildingUpgrade("A2");
						}
						break;
					
						case 3:
						{
							_cb.SetInfoTableContent("sb_level_A4",
													(_info) =>
													{
														_info.SetColumn("damage", 40f);
														_info.SetColumnWithSpeedUnits("shootrate", 5.1f);    
													});
							_cb.SetIcon("SH_C_A4");
							_cb.SetPrice(-350);
							
							this.LogBuildingUpgrade("A3");
						}
						break;
					}
					
					switch (_buildingUpgradeLevel)
					{
						case 7:
						{
							_cb.SetInfoTableContent("sb_level_B3",
													(_info) =>
													{
														_info.SetColumn("damage", 1.8f);
														_info.SetColumnWithSpeedUnits("shootrate", 0.25f);    
													});
							_cb.SetIcon("SH_C_B3");
							_cb.SetPrice(-250);
							
							this.LogBuildingUpgrade("B2");
						}
						break;
						
						case 8:
						{
							_cb.SetInfoTableContent("sb_level_B4",
													(_info) =>
													{
														_info.SetColumn("damage", 2.5f);
														_info.SetColumnWithSpeedUnits("shootrate", 0.25f);    
													});
							_cb.SetIcon("SH_C_B4");
							_cb.SetPrice(-350);

							this.LogBuildingUpgrade("B3");
						}
						break;
					}

					TryUpgrade(_buildingUpgradeLevel, _action.price);
				}
				break;
				
				case "UpgradeDamage":
				{
					// Only the branch-choice menu applies this; +1 puts the tower on level 1,
					// branch A.
					if (_action.control.name == "sb_upgrade_A1_B1")
					{
						_buildingUpgradeLevel += 1;
						
						// Primes the second menu's button to preview A2 before it is shown.
						controls.SetControl("sb_upgrade_to_A123_B123",
			                                (_control) =>
			                                {
							                    _control.UpdateAction(0,
			                                                          (_c) =>
			                                                          {
							                                              _c.SetInfoTableContent("sb_level_A2",
							                                                                     (_info) =>
							                                                                     {
							                                                                    	 _info.SetColumn("damage", 20f);
							                                                                         _info.SetColumnWithSpeedUnits("shootrate", 5.1f);
							                                                                     });
							                                              _c.SetIcon("SH_C_A2");
							                                              _c.SetPrice(-180);
			                                                          });   
			                                });
						
						this.LogBuildingUpgrade("A1");
						
						TryUpgrade(_buildingUpgradeLevel, _action.price);
					}
				}
				break;
							  
				case "UpgradeRange":
				{
					if (_action.control.name == "sb_upgrade_A1_B1")
					{
						// +6 jumps from level 0 to level 6, branch B, and the second menu's button
						// is primed to preview B2.
						_buildingUpgradeLevel += 6;
						
						controls.SetControl("sb_upgrade_to_A123_B123",
			                                (_control) =>
			                                {
							                    _control.UpdateAction(0,
			                                                          (_c) =>
			                                                          {
							                                              _c.SetInfoTableContent("sb_level_B2",
							                                                                     (_info) =>
							                                                                     {
							                                                                    	 _info.SetColumn("damage", 1.25f);
							                                                                         _info.SetColumnWithSpeedUnits("shootrate", 0.25f);
							                                                                     });
							                                              _c.SetIcon("SH_C_B2");
							                                              _c.SetPrice(-170);
			                                                          }); 
			                                });
						
						this.LogBuildingUpgrade("B1");
						
						TryUpgrade(_buildingUpgradeLevel, _action.price);
					}
				}
				break;
				
				case "UpgradeA4":
				{
					// Each step raises damage (42, 44, 46) and multiplies the firebolt size by its
					// factor on top of earlier steps; other counts change nothing but are still
					// logged.
					ExpToLevel(ref _A4Level, _action.controlButton, () =>
					                                                {
						                                                switch (_A4Level)
						                                                {
							                                                case 1:
							                                                {
								                                                SetDamage(42);
								                                                SetFireboltSize(_fireboltSize * 1.1f);
							                                                }
							                                                break;
							
							                                                case 2:
							                                                {
								                                                SetDamage(44);
								                                                SetFireboltSize(_fireboltSize * 1.2f);
							                                                }
							                                                break;
							
							                                                case 3:
							                                                {
								                                                SetDamage(46);
								                                                SetFireboltSize(_fireboltSize * 1.3f);
							                                                }
							                                                break;
						                                                }
						                                                
						                                                this.LogBuildingUpgrade("A4:" + _A4Level);
					                                                });
				}
				break;
				
				case "UpgradeA5":
				{
					// Steps set the critical chance to 0.05, 0.1 and 0.2 and switch the button to
					// preview the next step's chance; step 3 leaves the preview as it is.
					ExpToLevel(ref _A5Level, _action.controlButton, () =>
					                                                {
						                                                switch (_A5Level)
						                                                {
							                                                case 1:
							                                                {
								                                                SetCriticalAttack(0.05f, 4);
								                                                _cb.SetInfoTableContent("sb_level_A6",
                                                                                                        (_info) => 
																								        _info.SetColumnWithPercents("critical_attack", 0.1f));
																			}
							                                                break;

							                                                case 2:
							                                                {
								                                                SetCriticalAttack(0.1f, 4);
								                                                _cb.SetInfoTableContent("sb_level_A6",
                                                                                                        (_info) => 
																								        _info.SetColumnWithPercents("critical_attack", 0.2f));
																			}
							                                                break;

							                                                case 3:
							                                                {
								                                                SetCriticalAttack(0.2f, 4);
							                                                }
							                                                break;
						                                                }
						                                                
						                                                this.LogBuildingUpgrade("A5:" + _A5Level);
					                                                });
				}
				break;
							  
				case "UpgradeB6":
				{
					// Every step reasserts rate 0.25 and damage 2.5, and raises the critical
					// chance the same way as A5.
					ExpToLevel(ref _B6Level, _action.controlButton, () =>
					                                                 {
						                                                 switch (_B6Level)
						                                                 {
							                                                 case 1:
							                                                 {
								                                                 SetShootRate(0.25f);
								                                                 SetDamage(2.5f);
								                                                 SetCriticalAttack(0.05f, 4);
								                                                 _cb.SetInfoTableContent("sb_level_B6",
                                                                                                         (_info) =>
																										 
													  _info.SetColumnWithPercents("critical_attack", 0.1f));
							                                                 }
							                                                 break;

							                                                 case 2:
							                                                 {
							                                                 	SetShootRate(0.25f);
							                                                 	SetDamage(2.5f);
								                                                 SetCriticalAttack(0.1f, 4);
								                                                 _cb.SetInfoTableContent("sb_level_B6",
                                                                                                         (_info) =>
																										 
													  _info.SetColumnWithPercents("critical_attack", 0.2f));
							                                                 }
							                                                 break;

							                                                 case 3:
							                                                 {
							                                                 	 SetShootRate(0.25f);
							                                                 	 SetDamage(2.5f);
								                                                 SetCriticalAttack(0.2f, 4);
							                                                 }
							                                                 break;
						                                                 }
						                                                
						                                                 this.LogBuildingUpgrade("B6:" + _B6Level);
					                                                 });
				}
				break;

				case "UpgradeB5":
				{
					// Each step sets range to levelB5 scaled by one plus the current bonus, then
					// raises the bonus for the next step and its preview: steps 1, 2 and 3 give
					// 1.05, 1.1 and 1.15 times levelB5.
					ExpToLevel(ref _B5Level, _action.controlButton, () =>
					                                                {
						                                                switch (_B5Level)
						                                                {
							                                                case 1:
							                                                {
								                                                SetRange(Global.Config.ShootingBuilding.Range.levelB5 + Global.Config.ShootingBuilding.Range.levelB5 * _rangeBonusPercents);
								                                                _rangeBonusPercents = 0.1f;
								                                                _cb.SetInfoTableContent("sb_level_B5",
                                                                                                        (_info) =>
																										
													  _info.SetColumnWithPercents("range", _rangeBonusPercents));
							                                                }
							                                                break;

							                                                case 2:
							                                                {
								                                                SetRange(Global.Config.ShootingBuilding.Range.levelB5 + Global.Config.ShootingBuilding.Range.levelB5 * _rangeBonusPercents);
								                                                _rangeBonusPercents = 0.15f;
								                                                _cb.SetInfoTableContent("sb_level_B5",
                                                                                                        (_info) =>
																										
													  _info.SetColumnWithPercents("range", _rangeBonusPercents));
							                                                }
							                                                break;

							                                                case 3:
							                                                {
								                                                SetRange(Global.Config.ShootingBuilding.Range.levelB5 + Global.Config.ShootingBuilding.Range.levelB5 * _rangeBonusPercents);
							                                                }
							                                                break;
						                                                }
						                                                
						                                                this.LogBuildingUpgrade("B5:" + _B5Level);
					                                                });
				}
				break;
				
				case "Sell":
				{
					Sell();
				}
				break;
			}
		}
		
		/// <summary>
		/// Shows the range circle the hovered upgrade would give, picked from the current
		/// _buildingUpgradeLevel for UpgradeBuilding; levels with no case (4, 5, 9, 10) set no
		/// next-level radius here.
		/// </summary>
		public override void OnHoverOver(ControlContent _action)
		{
			base.OnHoverOver(_action);
			
			switch (_action.name)
			{
				case "UpgradeBuilding":
				{
					switch (_buildingUpgradeLevel)
					{
						// lvl0 to lvl1
						case 0:
						{
							SetNextLevelRangeRadius(Global.Config.ShootingBuilding.Range.level1);
						}
						break;

						case 1:
						{
							SetNextLevelRangeRadius(Global.Config.ShootingBuilding.Range.levelA2);
						}
						break;

						case 2:
						{
							SetNextLevelRangeRadius(Global.Config.ShootingBuilding.Range.levelA3);
						}
						break;
						
						case 3:
						{
							SetNextLevelRangeRadius(Global.Config.ShootingBuilding.Range.levelA4);
						}
						break;

						case 6:
						{
							SetNextLevelRangeRadius(Global.Config.ShootingBuilding.Range.levelB2);
						}
						break;
							
						case 7:
						{
							SetNextLevelRangeRadius(Global.Config.ShootingBuilding.Range.levelB3);
						}
						break;
							
						case 8:
						{
							SetNextLevelRangeRadius(Global.Config.ShootingBuilding.Range.levelB4);
						}
						break;
					}
				}
				break;
				
				case "UpgradeDamage":
				{
					SetNextLevelRangeRadius(Global.Config.ShootingBuilding.Range.levelA1);
				}
				break;
							  
				case "UpgradeRange":
				{
					SetNextLevelRangeRadius(Global.Config.ShootingBuilding.Range.levelB1);
				}
				break;
				
				case "UpgradeB5":
				{
					SetNextLevelRangeRadius(Global.Config.ShootingBuilding.Range.levelB5 + Global.Config.ShootingBuilding.Range.levelB5 * _rangeBonusPercents);
				}
				break;
			}
		}

		/// <summary>
		/// Maps branch B levels onto a one-based count with l % 6 + 1, so 6 becomes 1 and 9 becomes
		/// 4; branch A levels are used as they are. The result is compared with maxLevelInternal,
		/// which Start takes from maxLevel.
		/// </summary>
		public override bool CanPerformAction()
		{
			int l = level;
			
			if (level >= 6)
			{
				l %= 6;
				l += 1;
			}

			return l < maxLevelInternal;
		}

		public override void Upgrade(int _toLevel)
		{
			// Without controls nothing changes, not even the level.
			if (controls == null)
			{
				return;
			}
			
			// Cleared before the level changes so the next read builds the new level's sound set.
			_shootSound = null;
			
			base.Upgrade(_toLevel);
			
			// Menu follows the level: the single-button menu for 1 to 3 and 6 to 8, the final
			// menus at 4 and 9.
			switch (_toLevel)
			{
				case 1:
				case 2:
				case 3:
				case 6:
				case 7:
				case 8:
				{
					controls.SetLevelWithUpdate("sb_upgrade_to_A123_B123");
				}
				break;
							  
				case 4:
				{
					controls.SetLevelWithUpdate("sb_upgrade_to_A4_A5");
				}
				break;
				
				case 9:
				{
					controls.SetLevelWithUpdate("sb_upgrade_to_B4_B5");
				}
				break;
			}
			
			// Loads the new level's Attack clip and reapplies the last barrel frame so the new
			// sprite keeps its heading.
			currCannonAnimation = animation == null ? null : animation.GetAnimation("Attack", level);
			
			SetCannonFrame(_lastSetBarrelFrame);

			_resetState = true;
		}

		#region OnControlsShown

		/// <summary>
		/// The range circle is visible only while the menu is open.
		/// </summary>
		protected override void OnControlsShown()
		{
			SetRangeRadiusActive(true);
		}

		#endregion OnControlsShown

		#region OnControlsHidden

		protected override void OnControlsHidden()
		{
			SetRangeRadiusActive(false);
		}

		#endregion OnControlsHidden

		#endregion Overrides of Building

		/// <summary>
		/// Sets damage, shot interval and range per level; level 5 changes only range and level 10
		/// has no case, so both keep earlier stats. Also run by OnUpgradeLevelChanged.
		/// </summary>
		private void InitUpgrades()
		{
			switch (level)
			{
				case 0:
				{
					SetDamage(0.35f);
					SetShootRate(_teslaDischargedDamageCoef);
					SetRange(Global.Config.ShootingBuilding.Range.level1);
				}
				break;
							  
				case 1:
				{
					PlayAnimationOnce("Idle");
					SetDamage(10);
					SetShootRate(5.1f);
					SetRange(Global.Config.ShootingBuilding.Range.levelA1);
				}
				break;
							  
				case 2:
				{
					PlayAnimationOnce("Idle");
					SetDamage(20);
					SetShootRate(5.1f);
					SetRange(Global.Config.ShootingBuilding.Range.levelA2);
				}
				break;
							  
				case 3:
				{
					PlayAnimationOnce("Idle");
					SetDamage(30);
					SetShootRate(5.1f);
					SetRange(Global.Config.ShootingBuilding.Range.levelA3);
				}
				break;
							  
				case 4:
				{
					PlayAnimationOnce("Idle");
					SetDamage(40); 
					SetRange(Global.Config.ShootingBuilding.Range.levelA4);
					SetShootRate(5.1f);
				}
				break;
							  
				case 5:
				{
					PlayAnimationOnce("Idle");
					SetRange(Global.Config.ShootingBuilding.Range.levelA5);
				}
				break;
							  
				case 6:
				{
					SetDamage(0.65f);
					SetShootRate(0.25f);
					SetRange(Global.Config.ShootingBuilding.Range.levelB1);
				}
				break;
							  
				case 7:
				{
					SetDamage(1.25f);
					SetShootRate(0.25f);
					SetRange(Global.Config.ShootingBuilding.Range.levelB2);
				}
				break;
							  
				case 8:
				{
					SetDamage(1.8f);
					SetShootRate(0.25f);
					SetRange(Global.Config.ShootingBuilding.Range.levelB3);
				}
				break;
							  
				case 9:
				{
					SetRange(Global.Config.ShootingBuilding.Range.levelB4);
					SetDamage(2.5f);
					SetShootRate(0.25f);
				}
				break;
			}
			
			// Starting the timer at shootRate lets the first target be shot with no wait.
			_shootTimer = shootRate;
		}

		/// <summary>
		/// Returns branch A towers to Idle and turns off the projectile in use (flash on 1, 2, 3
		/// and 5; firebolt on 4); other levels have no case.
		/// </summary>
		private void ResetUpgradeStates()
		{
			switch (level)
			{
				case 1: // A1
				case 2: // A2 
				case 3: // A3
				case 5: // A5
				{
					PlayAnimationOnce("Idle");
					flash.Deactivate();
				}
				break;
							  
				case 4: // A4 
				{
					PlayAnimationOnce("Idle");
					firebolt.Deactivate();
				}
				break;
			}
		}

		#region Attack

		/// <summary>
		/// Branch A searches and shoots every frame, with OnAttackA throttling its own search;
		/// branch B only searches here, every 0.25 s.
		/// </summary>
		private void UpdateAttack()
		{
			if (isLevelA)
			{
				OnAttackA();
			}
			else if (isLevelB)
			{
				if (_enemySearchTimer < 0.25f)
				{
					_enemySearchTimer += ZeroOverheadUpdateSingleton<BuildingsController>.deltaTime;
				}
				else
				{
					SearchForEnemiesB();

					_enemySearchTimer = 0;
				}
			}
		}

		/// <summary>
		/// The timer counts up to shootRate and then holds there until the target is alive and its
		/// fight radius overlaps the tower's, so a shot starts as soon as a valid target appears.
		/// The hit itself comes later, in OnHitUnitA via the animation event.
		/// </summary>
		private void OnAttackA()
		{
			SearchForEnemiesA();
			
			if (_shootTimer < shootRate)
			{
				_shootTimer += ZeroOverheadUpdateSingleton<BuildingsController>.deltaTime;
			}
			else
			{
				if (_currUnit == null || _currUnit.state == UnitState.Dead || 
				    IsSphereInBuildingRadius(_currUnit.position, _currUnit.fightRadius) == false)
				{
					return;
				}
				
				PlayAnimationOnce("Attack");
				
				_shootTimer = 0;
			}
		}

		/// <summary>
		/// Fires at whatever _currUnit is at the animation event, which may differ from the unit
		/// present when the clip started. Firebolt also gets damage and size here.
		/// </summary>
		private void OnHitUnitA()
		{
			switch (level)
			{
				case 1:
				case 2:
				case 3:
				case 5:
				{
					if (flash != null)
					{
						flash.Shoot(_currUnit);
					}
				}
				break;
				
				case 4:
				{
					if (firebolt != null)
					{
						firebolt.Shoot(_currUnit, shootDamage, _fireboltSize);
					}
				}
				break;
			}

			if (shootSound != null)
			{
				shootSound.PlayRandom();
			}
		}

		#region level B

		/// <summary>
		/// The timer is raised and tested in the same frame, so the frame that reaches shootRate
		/// can fire. The target's state is not checked here, only its presence and range.
		/// </summary>
		private void OnAttackB()
		{
			if (barrel == null)
			{
				return;
			}
			
			if (_shootTimer < shootRate)
			{
				_shootTimer += ZeroOverheadUpdateSingleton<BuildingsController>.deltaTime;
			}

			if (_shootTimer >= shootRate)
			{
				if (_currUnit == null || IsSphereInBuildingRadius(_currUnit.position, _currUnit.fightRadius) == false)
				{
					return;
				}

				shootSound.PlayRandom();
				
				barrel.Shoot(this, _currUnit, shootDamage);

				_shootTimer = 0;
			}
		}

		#region Enemy search

		/// <summary>
		/// Every 0.25 s, gathers living, fully visible units in radius and takes the highest
		/// attackPriority, ties going to the most lives. Example: priorities 5 and 3 pick the 5;
		/// two units at 5 with 40 and 70 lives pick the 70. A targetedUnit overrides the pick, and
		/// a dead or invisible result clears it. With no units in radius it returns before touching
		/// the timer or target.
		/// </summary>
		private void SearchForEnemiesA()
		{
			if (unitsInRadius == null || unitsInRadius.Count < 1)
			{
				return;
			}
			
			if (_enemySearchTimer < 0.25f)
			{
				_enemySearchTimer += ZeroOverheadUpdateSingleton<BuildingsController>.deltaTime;
				return;
			}

			for (int _u = 0; _u < unitsInRadius.Count; _u++)
			{
				Unit _unit = unitsInRadius[_u];
				
				if (_unit != null && _unit.state != UnitState.Dead && _unit.visibility == Visibility.VisibleAll)
				{
					_foundUnits.Add(_unit);
				}
			}

			if (_foundUnits.Count > 0)
			{
				_foundUnits.Sort((_u0, _u1) =>
				                 {
					                 // Comparing _u1 to _u0 sorts in descending order.
					                 int _c = _u1.attackPriority.CompareTo(_u0.attackPriority);

					                 return _c != 0 ? _c : _u1.lives.CompareTo(_u0.lives);
				                 });

				_currUnit = _foundUnits[0] as EnemyUnit;
				
				_foundUnits.Clear();
			}

			if (targetedUnit != null)
			{
				_currUnit = targetedUnit as EnemyUnit;
			}

			if (_currUnit != null)
			{
				if (_currUnit.visibility == Visibility.Invisible || _currUnit.state == UnitState.Dead)
				{
					_currUnit = null;
				}
			}

			_enemySearchTimer = 0;
		}

		/// <summary>
		/// A targetedUnit replaces the current target, which is kept only while alive, in range and
		/// at attackPriority 100 or more. Otherwise it rescans and, unlike branch A, finds the unit
		/// with the fewest lives and the one with the lowest priority. It takes the first if it has
		/// fewer lives, else the second. Example: X has 20 lives and priority 50, Y has 80 lives
		/// and priority 10; X wins since 20 &lt; 80.
		/// </summary>
		private void SearchForEnemiesB()
		{
			if (targetedUnit != null)
			{
				_currUnit = targetedUnit as EnemyUnit;
			}

			if (_currUnit == null || _currUnit.state == UnitState.Dead || 
			    IsSphereInBuildingRadius(_currUnit.position, _currUnit.fightRadius) == false || 
			    _currUnit.attackPriority < 100)
			{
				_currUnit = null;
				
				if (unitsInRadius != null && unitsInRadius.Count > 0)
				{
					float _closestPriority = float.PositiveInfinity;
					float _enemyLife = float.PositiveInfinity;

					Unit _closestByLife = null;
					Unit _closestByPriority = null;

					for (int _i = 0; _i < unitsInRadius.Count; _i++)
					{
						Unit _u = unitsInRadius[_i];

						if (_u != null && _u.state != UnitState.Dead && _u.visibility == Visibility.VisibleAll)
						{
							if (_u.lives < _enemyLife)
							{
								_enemyLife = _u.lives;
								_closestByLife = _u;
							}

							if (_u.attackPriority < _closestPriority)
							{
								_closestPriority = _u.attackPriority;
								_closestByPriority = _u;
							}
						}
					}
					
					if (_closestByLife != null && _closestByPriority != null)
					{
						if (_closestByLife.lives < _closestByPriority.lives)
						{
							_currUnit = _closestByLife as EnemyUnit;
						}
						else
						{
							_currUnit = _closestByPriority as EnemyUnit;
						}
					}
					else if (_closestByLife != null && _closestByPriority == null)
					{
						_currUnit = _closestByLife as EnemyUnit;
					}
					else if (_closestByLife == null && _closestByPriority != null)
					{
						_currUnit = _closestByPriority as EnemyUnit;
					}
					else
					{
						_currUnit = null;
					}

					// A new target restarts aiming: Waiting until the barrel has turned to it.
					if (_currUnit != null)
					{
						_resetState = true;

						SetState(BarrelState.WaitingForAttack);
						
						SetUnitToInterpolate(_currUnit);
						return;
					}
				}

				// No target found: reset once, until _resetState is armed again.
				if (_resetState)
				{
					ResetUpgradeStates();

					_resetState = false;
				}
			}

			// A kept target is dropped here if it has died or turned invisible since the check
			// above.
			if (_currUnit != null)
			{
				if (_currUnit.visibility == Visibility.Invisible || _currUnit.state == UnitState.Dead)
				{
					_currUnit = null;

					ResetUpgradeStates();
				}
			}

			if (_currUnit == null)
			{
				ResetUpgradeStates();
			}
		}

		private void SetupProjectiles()
		{
			firebolt.speed = 1;
		}

		#endregion Enemy search

		#region Barrels

		/// <summary>
		/// Waiting enters Attack when the turn is done; otherwise it waits 0.4 s and drops the
		/// target so the next search picks again. Attack re-aims every frame so the barrel follows
		/// a moving unit, and fires through OnAttackB; losing the target returns to Waiting. The
		/// barrel steps toward its frame every frame in either state.
		/// </summary>
		private void UpdateBarrelRotation()
		{
			switch (barrelState)
			{
				case BarrelState.WaitingForAttack:
				{
					if (_currUnit != null)
					{
						if (_remainingFrames < 1)
						{
							SetState(BarrelState.Attack);
						}
						else if (_waitTimer < _teslaDischargedDamageCoef)
						{
							_waitTimer += ZeroOverheadUpdateSingleton<BuildingsController>.deltaTime;
						}
						else
						{
							_waitTimer = 0;

							_currUnit = null;
						}
					}
				}
				break;

				case BarrelState.Attack:
				{
					if (_currUnit != null)
					{
						SetUnitToInterpolate(_currUnit);

						OnAttackB();
					}
					else
					{
						SetState(BarrelState.WaitingForAttack);
					}
				}
				break;
			}

			InterpolateToFrame();
		}

		/// <summary>
		/// Applies and records the frame only on barrel levels 0 and 6 to 9.
		/// </summary>
		private void SetCannonFrame(int _frame)
		{
			if (currCannonAnimation == null)
			{
				return;
			}

			if (level != 0 && level != 6 && level != 7 && level != 8 && level != 9)
			{
				return;
			}
			
			currCannonAnimation.SetFrame(_frame);

			_lastSetBarrelFrame = _frame;
		}

		private void SetState(BarrelState _state)
		{
			barrelState = _state;
		}
		
		private void SetUnitToInterpolate(Unit _unit)
		{
			if (_unit == null)
			{
				return;
			}

			SetFrameFromPointForInterpolate(_unit.position);
		}

		/// <summary>
		/// Turns the direction to a point into a clockwise angle with 0 straight down: left is 90,
		/// up 180, right 270. Its 10-degree sector indexes _correctionTable and % 36 folds an entry
		/// of 36 to 0; a target on the left gives angle 90, sector 9, frame 10. A frame unlike the
		/// last applied one starts a turn.
		/// </summary>
		private void SetFrameFromPointForInterpolate(Vector2 _point)
		{
			Vector2 _direction = (_point - position.ToVector2()).normalized;

			float _angle = Modulo.Modf(270 - MathExt.FastAtan2(_direction.y, _direction.x) * Mathf.Rad2Deg, 360);
			
			int _correctionID = (int) (_angle * 0.1f);

			int _frame = _correctionTable[_correctionID] % _barrelMaxRotationFrames;

			if (Mathf.Abs(_lastSetBarrelFrame - _frame) > 0)
			{
				// 9999 holds the barrel in Waiting until InterpolateToFrame replaces it with the
				// real count.
				_remainingFrames = 9999;

				if (_frame != -1)
				{
					_frameToInterpolate = _frame;
				}
			}
		}

		/// <summary>
		/// Steps one frame per 0.0295 s of unscaled time. The loop runs once per whole or partial
		/// unit of Time.timeScale, twice at 1.5 or 2 and never at 0, and each pass adds unscaled
		/// time, so turning keeps pace with game speed and stops when paused.
		/// </summary>
		private void InterpolateToFrame()
		{
			if (_remainingFrames > 0)
			{
				for (float i = 0; i < Time.timeScale; i++)
				{
					if (_interpolationTimer < 0.0295f)
					{
						_interpolationTimer += ZeroOverheadUpdateSingleton<BuildingsController>.unscaledDeltaTime;
					}
					else
					{
						_interpolationTimer = 0;

						int _difference = Math.Abs(_frameToInterpolate - _currInterpolatedFrame);
						
						// Turns the short way: when the gap exceeds half a turn, 36 is added to
						// the lower value so the sign points across the wrap. Example: current 30,
						// target 2: the target becomes 38, the barrel steps 31 to 36, 37 folds to
						// 1 in ClampFrames, and the next step reaches 2.
						if (_difference > 18)
						{
							if (_frameToInterpolate > _currInterpolatedFrame)
							{
								_currInterpolatedFrame += _barrelMaxRotationFrames;
							}
							else
							{
								_frameToInterpolate += _barrelMaxRotationFrames;
							}
						}

						int _sign = (int) Mathf.Sign(_frameToInterpolate - _currInterpolatedFrame);
						int _step = 1;
							
						_currInterpolatedFrame = ClampFrames(_currInterpolatedFrame + _sign * _step, 0, _barrelMaxRotationFrames);
						
						// The count reaches 0 only when the current frame equals the folded
						// target, which ends the turn.
						int _frameDiff = _currInterpolatedFrame - ClampFrames(_frameToInterpolate, 0, _barrelMaxRotationFrames);

						_remainingFrames = Mathf.Abs(_frameDiff);
						
						SetCannonFrame(_currInterpolatedFrame);
					}
				}
			}
		}

		/// <summary>
		/// Folds at most one turn each way and then clamps: 40 becomes 4, -40 becomes -4 and then
		/// 0, and -1 clamps to 0 instead of wrapping to 35.
		/// </summary>
		private int ClampFrames(int frame, int min, int max)
		{
			if (frame < -_barrelMaxRotationFrames)
			{
				frame += _barrelMaxRotationFrames;
			}

			if (frame > _barrelMaxRotationFrames)
			{
				frame -= _barrelMaxRotationFrames;
			}
			
			return Mathf.Clamp(frame, min, max);
		}

		#endregion Barrels

		#endregion level B

		#endregion Attack

		#region Overrides of UpgradeBuilding

		/// <summary>
		/// Passes the critical-hit notice on to the current target as well.
		/// </summary>
		protected override void OnCriticalHit()
		{
			base.OnCriticalHit();
			
			if (_currUnit != null)
			{
				_currUnit.OnCriticalHit();
			}
		}

		public override void OnUpgradeLevelChanged()
		{
			InitUpgrades();
		}

		#endregion Overrides of UpgradeBuilding

		#region SetStats

		private void SetShootRate(float _rate)
		{
			// Writing both values makes shootRate scale speed bonuses from the new level's base.
			shootRate = initShootRate = _rate;
		}
		
		private void SetDamage(float _damage)
		{
			shootDamage = initShootDamage = _damage;
		}

		private void SetRange(Vector2 _range)
		{
			SetRangeRadius(_range);
		}

		private void SetFireboltSize(float _size)
		{
			_fireboltSize = _size;
		}

		#endregion SetStats

		#region Overrides of UpgradeBuilding

		/// <summary>
		/// After the base finds the closest path point, aims the barrel at it and returns to
		/// Waiting, so an idle barrel faces the path.
		/// </summary>
		public override void FindClosestPointOnPath()
		{
			base.FindClosestPointOnPath();
			
			SetState(BarrelState.WaitingForAttack);
			
			SetFrameFromPointForInterpolate(closestPoint);
		}

		#endregion Overrides of UpgradeBuilding

		#region Overrides of ShootingBuilding

		/// <summary>
		/// Only level 0 has a price, -50, negative like the menu prices; any other level returns 0.
		/// </summary>
		public override int PriceInLevel(int _level)
		{
			switch (_level)
			{
				case 0: return -50;
			}
			
			return 0;
		}

		public override void AddUpgradeDamage(float _percents)
		{
			base.AddUpgradeDamage(_percents);
		}

		/// <summary>
		/// Empty and without a base call; shot sounds come from the lazy shootSound container.
		/// </summary>
		protected override void SetupSounds()
		{
		}

		#endregion Overrides of ShootingBuilding
	}
}
