/*
 * Flies an artillery shell along a precomputed parabola from a spawn point toward a predicted
 * target point, then explodes it and leaves a crater. Shoot picks the target, and AddForce turns
 * the predicted point into a per-second launch velocity. Man_FixedUpdate advances a step counter
 * and samples GetTrajectoryPoint, while Man_Update draws the shell between the two latest
 * fixed-step points. At the flight length, OnHit fires and Explode hides the sprite. Later steps
 * wait for the explosion particles, place one crater and call OnExploded to end the shot.
 * Subclasses set flight time, hit radius and level in Awake.
 */
using UnityEngine;
using Buildings;
using System;
using MelleNex.ZeroOverhead;
using Decals;
using NewUnits;
using Spartial;
using WayPointPathNavigation;

namespace Buildings.Artillery
{
	public class BallisticProjectile : ZOMonoBehaviourAG<BallisticProjectile, BuildingsController>
	{
		//FIELDS
		public Transform spawn;
		public Transform projectileTransform;
		public tk2dBaseSprite projectileSprite;
		public ParticleSystem[] flameParticles;
		public ParticleSystem explosionParticles;
		/// <summary>
		/// Both sound containers are built on first access from the current level and cached, so
		/// level must be set before the first launch or explosion.
		/// </summary>
		private SoundEffects.SoundContainer _explodeSound;
		private SoundEffects.SoundContainer _launchSound;
		public Building parentBuilding;
		/// <summary>
		/// Created in Awake; wraps projectileTransform and carries the per-step velocity used for
		/// rotation.
		/// </summary>
		protected _Projectile projectile;
		
		public float slowDownPercents = 0;
		public float slowDownRestoreTime = 0;
		
		/// <summary>
		/// Launch velocity in units per second, computed once per shot by AddForce and replayed
		/// every fixed step.
		/// </summary>
		private Vector3 _targetForce;
		private Vector3 _targetPosition;
		/// <summary>
		/// Elapsed flight counted in fixed steps; it is zeroed at the hit, not in Shoot.
		/// </summary>
		private float _flightingTimer;
		private bool _craterShown;
		private bool _exploding;
		private bool _chargingStarted;
		private bool _depthIncreased;
		/// <summary>
		/// Z applied to every trajectory point; it starts at the spawn z and switches to -30.6
		/// early in flight.
		/// </summary>
		private float _projectileDepth;
		
		/// <summary>
		/// The two latest fixed-step points, which Man_Update blends and differences.
		/// </summary>
		private Vector3 _currPosition;
		private Vector3 _lastPosition;
		
		public Action<BallisticProjectile> OnHit;
		
		//PROPERTIES
		public PlaceController placeController
		{
			get 
			{
				if (parentBuilding == null)
					return null;
				
				return this.parentBuilding.placeController;
			}
		}

		public float hitRadius
		{
			get;
			set;
		}

		public int level
		{
			get;
			set;
		}
		
		public Vector3 position
		{
			get {return projectile.position;}
		}
		
		protected SoundEffects.SoundContainer explodeSound
		{
			get
			{
				// Levels outside 0 to 2 get a container with no sounds.
				if (_explodeSound == null)
				{
					_explodeSound = new SoundEffects.SoundContainer("AB_Projectile_Explode");
					
					switch (this.level)
					{
					case 0:
						for(var i = 0; i < 3; i++)
							_explodeSound.AddSound("SND_AB_Projectile_Explode_Level_0_V" + i);
						
						break;
					case 1:
						for(var i = 0; i < 2; i++)
							_explodeSound.AddSound("SND_AB_Projectile_Explode_Level_2_V" + i);
						
						break;
					case 2:
						for(var i = 0; i < 2; i++)
							_explodeSound.AddSound("SND_AB_Projectile_Explode_Level_3_V" + i);
						
						break;
					}
				}
				
				return _explodeSound;
			}
		}
		
		protected SoundEffects.SoundContainer launchSound
		{
			get
			{
				if (_launchSound == null)
				{
					_launchSound = new SoundEffects.SoundContainer("AB_Projectile_Launch");
					
					switch (this.level)
					{
					case 0:
						for(var i = 0; i < 3; i++)
							_launchSound.AddSound("SND_AB_Projectile_Shoot_Level_0_V" + i);
						
						break;
					// Levels 1 and 2 share one set of launch clips.
					case 1:
					case 2:
						for (int i = 0; i < 2; i++)
							_launchSound.AddSound("SND_AB_Projectile_Shoot_Level_2_V" + i);
						
						break;
					}
				}
				
				return _launchSound;
			}
		}
		
		protected SoundEffects.SoundManager sound 
		{ 
			get {return SoundEffects.SoundManager.GetInstance();}
		}
		
		public float flightTime {get; set;}
		
		public bool shooting {get; set;}
		
		public Unit selectedUnit {get; set;}
		
		//METHODS
		protected virtual void Awake()
		{
			Assert.IsAssigned(this.projectileSprite);
			Assert.IsAssigned(this.projectileTransform);
			Assert.IsAssigned(this.spawn);
			
			// Subclass Awake overrides call this first and then replace these defaults.
			projectile = new _Projectile(projectileTransform);
			flightTime = 1.5f;
			hitRadius = 0.1f;
		}
		
		public override void Man_FixedUpdate ()
		{
			base.Man_FixedUpdate ();
			
			if (shooting)
			{
				if (!_exploding)
				{
					// With a 0.02 fixed step this adds 1 per step, so the timer counts steps as
					// GetTrajectoryPoint expects.
					_flightingTimer += fixedDeltaTime * 50;

					// With flightTime 1.5 the threshold is 0.15, so at a 0.02 step the depth
					// switches on the first step.
					if(!_depthIncreased && _flightingTimer >= flightTime * 0.1f)
					{
						_projectileDepth = -30.6f;
						_depthIncreased = true;
					}

					// The previous point is kept before the new one is sampled so Man_Update can
					// interpolate and derive velocity.
					_lastPosition = _currPosition;

					_currPosition = this.GetTrajectoryPoint(spawn.position, _targetForce, _flightingTimer, Physics.gravity);

					// The computed z is discarded in favour of the depth value.
					_currPosition.z = _projectileDepth;

					// The hit happens when the timer reaches the step count AddForce aimed for,
					// e.g. 75 for 1.5 seconds at a 0.02 step.
					if (_flightingTimer >= flightTime * Mathf.Ceil(1 / fixedDeltaTime))
					{
						if(OnHit != null)
							OnHit.Invoke(this);
						
						Explode();
						// Zeroing here readies the counter for the next Shoot.
						_flightingTimer = 0;
					}
				}
				else if (explosionParticles == null || (explosionParticles != null && (explosionParticles.isPlaying == false)))
				{
					// Reached once the explosion particles have stopped, or on the first step
					// after Explode when there are none; this ends the shot.
					OnExploded();
					_exploding = false;
				}
				else if(!_craterShown && explosionParticles != null && (explosionParticles.time > explosionParticles.duration * 0.1f))
				{
					// Placed once per shot, after a tenth of the particle duration, at the shell's
					// last position; without particles no crater is placed.
					Crater crater = MonoSingleton<DecalController>.GetInstance().ShowDecal<Crater>("Crater", this.position, Path.GetInstance().depth);

					if(crater != null)
						crater.SetLevel(level);
						
					_craterShown = true;
				}
			}
		}
		
		public override void Man_Update()
		{
			// Before a shot or after the explosion, the hidden shell keeps its last place.
			if (!shooting || _exploding)
				return;

			base.Man_Update();

			// Per-step displacement; only its direction is used, by RotateByDirection.
			projectile.velocity = this._currPosition - this._lastPosition;
			var iFactor = MonoSingleton<BuildingsController>.GetInstance().interpolationFactor;
			// A factor of 0.25 puts the shell a quarter of the way from the last point to the
			// current one.
			projectile.position = this._currPosition * iFactor + this._lastPosition * (1-iFactor);

			RotateByDirection();
		}

		protected virtual void OnChargeStarted()
		{
		}
		
		public virtual void Charge(float _normalizedTime)
		{
			// OnChargeStarted runs once per shot cycle; OnExploded clears the flag.
			if (!this._chargingStarted)
			{
				OnChargeStarted();
				this._chargingStarted = true;
			}
		}
		
		public virtual void Shoot(Unit _unit)
		{
			// A shell in flight ignores new shots until OnExploded calls Deactivate.
			if (shooting)
				return;
			
			selectedUnit = _unit;
			shooting = true;
			this.SetActive(true);
			// The shell snaps back to its parent and both points start there, so the first
			// interpolated frame does not jump from the previous shot's end.
			this.projectile.transform.localPosition = Vector3.zero;
			this._lastPosition = this._currPosition = this.projectile.transform.parent.position;
			_projectileDepth = this.spawn.position.z;
			_depthIncreased = false;
			_craterShown = false;
			
			// AddForce relies on selectedUnit being set above.
			AddForce();
			EmitFlames();
			
			this.launchSound.PlayRandom();
		}
		
		public virtual void AddForce()
		{
			// Without a target the previous shot's velocity is kept.
			if (this.selectedUnit == null)
				return;

			Vector3 velocity = selectedUnit.velocity;

			// ограничиваем скорость, на которую смотрим вперед, чтобы знамя к примеру не улетало 
			velocity.x = Mathf.Clamp( velocity.x, 0, Global.Config.ArtilleryBuilding.predictionVelocityClamp.x);
			// The lower bound of 0 drops any negative component, so the prediction only leads the
			// unit in positive x and y.
			velocity.y = Mathf.Clamp( velocity.y, 0, Global.Config.ArtilleryBuilding.predictionVelocityClamp.y);

			// считаем, сколько юнит пройдет за время полета - для точного высчета траектории
			Vector3 movePrediction = selectedUnit.position + velocity * Time.timeScale / fixedDeltaTime * flightTime * 0.4f;

			// The prediction divides the unit velocity by the fixed step and multiplies by
			// timeScale, flightTime and 0.4; a velocity of 0.02 with a 0.02 step, timeScale 1 and
			// flightTime 1.5 leads the unit by 0.6 units.
			bool exactly = false;
			_targetPosition = selectedUnit.pathContainer.GetClosestPoint(movePrediction, out exactly);
			// If the unit's path yields an exact closest point the shell aims at the path,
			// otherwise at the raw prediction.
			if(!exactly)
				_targetPosition = movePrediction;
			
			_targetForce = this.GetTrajectoryVelocity(spawn.position, _targetPosition, flightTime, Physics.gravity);
		}
		
		public virtual void RotateByDirection()
		{
			Vector3 dir = projectile.velocity.normalized;
			// Subtracting 90 degrees aligns the sprite's up axis with the direction of travel.
			RotateSprite(MathExt.FastAtan2(dir.y, dir.x) * Mathf.Rad2Deg - 90);
		}
		
		public virtual void Deactivate()
		{
			selectedUnit = null;
			shooting = false;
		}
		
		protected virtual void RotateSprite(float _angle)
		{
			// NaN angles are ignored, leaving the previous rotation.
			if (projectile == null || float.IsNaN(_angle))
				return;
			
			projectile.transform.rotation = Quaternion.Euler(new Vector3(0, 0, _angle));
		}
		
		protected virtual void Explode()
		{
			// Without explosion particles the shell still explodes and deactivates on the next step.
			this.StopEmittingFlames();
			
			// The sprite is set upright and hidden before the explosion plays at its last
			// position.
			this.RotateSprite(0);
			this.SetActive(false);
			if (this.explosionParticles != null)
				this.explosionParticles.Play();
			this._exploding = true;
			
			this.explodeSound.PlayRandom();
		}
		
		protected virtual void OnExploded()
		{
			// Clearing the flag lets the next Charge call OnChargeStarted again.
			_chargingStarted = false;
			Deactivate();
		}
		
		protected virtual void EmitFlames()
		{
			if (this.flameParticles == null)
				return;
			
			for (int i = 0; i < this.flameParticles.Length; i++)
			{
				var flameParticle = this.flameParticles[i];
				
				if (flameParticle != null)
					flameParticle.Play();
			}
		}
		
		protected virtual void StopEmittingFlames()
		{
			if (this.flameParticles == null)
				return;
			
			for (int i = 0; i < this.flameParticles.Length; i++)
			{
				var flameParticle = this.flameParticles[i];
				
				if (flameParticle != null)
					flameParticle.Stop();
			}
		}
		
		protected virtual void ClipSprite(float _clipY)
		{
			// Only clipped sprites are changed; other sprite types are left as they are.
			var tSprite = this.projectileSprite as tk2dClippedSprite;
			
			if (tSprite == null)
				return;
			
			var clipRect = tSprite.ClipRect;
			
			// Subclasses pass 1 when charging starts and 0 when it is full.
			clipRect.y = _clipY;
			
			tSprite.ClipRect = clipRect;
		}
		
		public override void SetActive(bool _active)
		{
			// Only the sprite is toggled, so updates keep running while it is hidden.
			if (projectile == null)
				return;
			
			this.projectileSprite.SetActive(_active);
		}

		// helpers
		Vector3 GetTrajectoryVelocity(Vector3 startingPosition, Vector3 targetPosition, float lob, Vector3 gravity) {
			// Solves for the launch velocity that lands on targetPosition after lob seconds of
			// fixed steps; with a 0.02 step, lob 1.5 becomes 50 steps per second times 1.5, that
			// is 75 steps.
			float fixedStep = ZeroOverheadUpdateSingleton<BuildingsController>.fixedDeltaTime;
			float stepsPerSecond = Mathf.Ceil(1/fixedStep);			
			//convert from target time to steps
			float lob_inStep = lob*stepsPerSecond;
			// will be used in return value in the end
			Vector3 starterVelocity_inStep;
			Vector3 constantAcceleration_inStep = (fixedStep*fixedStep) * gravity;

			/*
			 * d   - distance
			 * v0  - starter velocity (by one step) - to find
			 * t   - time in steps
			 * a   - const acceleration (by one step)
			 * d = v0 * t + (t*t + t) * a / 2
			 * v0 * t = d - (t*t + t) * a / 2
			 * v0 = (d - (t*t + t) * a / 2) / t
			 */

			starterVelocity_inStep = (startingPosition + (lob_inStep*lob_inStep + lob_inStep)*constantAcceleration_inStep/2 - targetPosition)*-1/lob_inStep;

			// Converts per-step velocity to per-second; GetTrajectoryPoint multiplies it back by
			// the step.
			starterVelocity_inStep /= fixedStep;
			return starterVelocity_inStep;
		}

		private Vector3 GetTrajectoryPoint(Vector3 startingPosition, Vector3 initialVelocity, float timestep, Vector3 gravity)
		{
			float fixedStep = ZeroOverheadUpdateSingleton<BuildingsController>.fixedDeltaTime;
			// Uses the same discrete formula as GetTrajectoryVelocity, so at a timestep equal to
			// the step count the point equals the target.
			Vector3 velocityPerStep = (initialVelocity * fixedStep);
			Vector3 constantAcceleration_inStep = (fixedStep*fixedStep) * gravity;

			// distance = Velocity*time + Acceleration*time*time /2
			return startingPosition + timestep*velocityPerStep + (timestep*timestep + timestep)*constantAcceleration_inStep/2;
		}

		//PRIVATE CLASSES
		protected class _Projectile
		{
			//CONSTRUCTORS
			public _Projectile(Transform _transform)
			{
				// Position reads as zero and ignores writes once the transform is gone.
				transform = _transform;
			}
			
			//PROPERTIES
			public Vector3 velocity {get; set;}
			
			public Vector3 position 
			{
				get
				{
					if (transform == null)
						return Vector3.zero;
					
					return transform.position;
				}
				set
				{
					if (transform == null)
						return;
					
					transform.position = value;
				}
			}
			
			public Transform transform {get; set;}
		}
	}
}
