/*
 * Line-drawn projectile pooled by ProjectileRecycler. Shoot records the target, start point and
 * per-frame velocity and derives a flight time from the distance; Man_Update draws and advances
 * the segment, ramps alpha over that time, then starts a fade-out. ForceDeactivate ends the fade,
 * hides the line and returns it to the recycler, which hands out only projectiles whose isShooting
 * is false.
 */
using UnityEngine;
using NewUnits;
using MelleNex.ZeroOverhead;

namespace Buildings.ShootingBuildings
{
	/// <summary>
	/// Base logic for projectile.
	/// </summary>
	public class Projectile : Line, IZOMonoBehaviourAG
	{
		float _flightTimer;
		bool _fadeOut;
		float _fadeoutTimer;
		
		public float speed = 0.1f;
		protected float depth = -35.9f;
		/// <summary>
		/// Default only; Shoot replaces it with the distance times 0.2.
		/// </summary>
		protected float flightTime = 0.1f; // hack

		public bool follow = false;

		public bool isShooting
		{
			get;
			set;
		}

		protected EnemyUnit unitToAttack { get; set; }

		protected Vector2 projectilePosition { get; set; }

		/// <summary>
		/// Projectile direction.
		/// </summary>
		protected Vector2 projectileDirection { get; set; }

		protected Vector2 projectileVelocity { get; set; }

		protected Vector3 lineStart
		{
			get
			{
				Vector3 pos = projectilePosition;
				pos.z = depth;
				return pos;
			}
		}

		/// <summary>
		/// The segment is 0.15 units long along the direction of travel.
		/// </summary>
		protected Vector3 lineEnd
		{
			get
			{
				Vector3 pos = projectilePosition + projectileDirection * 0.15f;
				pos.z = depth;
				return pos;
			}
		}

		protected override void Awake()
		{
			base.Awake();

			SetActive(false);
			SetColor(Color.white);
			SetLineThickness(0.007f);
		}

		public bool used
		{
			get;
			set;
		}

		public void Man_FixedUpdate()
		{
		}

		public void Man_LateUpdate()
		{
		}

		public virtual void Man_Update()
		{
			if (isShooting)
			{
				// A lost target starts the fade-out.
				if (unitToAttack == null)
				{
					Deactivate();
					return;
				}

				if (_flightTimer < flightTime)
				{
					SetAlpha(_flightTimer / flightTime);
					_flightTimer += deltaTime;
				}
				else
				{
					Deactivate();
					_flightTimer = 0f;
				}

				Draw();
				// Moves by a fixed step per frame, not scaled by deltaTime.
				projectilePosition += projectileVelocity;
			}

			if (_fadeOut)
			{
				// The fade runs 40 times faster than real time: starting from alpha 1 it takes
				// 0.025 s before ForceDeactivate.
				if (_fadeoutTimer > 0f)
					_fadeoutTimer -= deltaTime * 40;
				else ForceDeactivate();

				SetAlpha(_fadeoutTimer);
			}
		}

		public virtual void Shoot(EnemyUnit _unitToAttack, float _damage, Vector2 _direction)
		{
			// Ignored while the projectile is still shooting or fading, because isShooting stays
			// true until ForceDeactivate.
			if (_unitToAttack == null || isShooting)
				return;
			
			unitToAttack = _unitToAttack;
			
			isShooting = true;
			projectilePosition = position;
			projectileDirection = _direction;
			projectileVelocity = projectileDirection * speed;

			Draw();

			SetActive(true);
			SetAlpha(1f);

			float distanceToTarget = Vector2.Distance(unitToAttack.position, projectilePosition);
			// A target 2 units away gives 0.4 s of flight.
			flightTime = distanceToTarget * 0.2f;
		}

		private void Draw()
		{
			Draw(lineStart, lineEnd);
		}

		public virtual void Deactivate()
		{
			_fadeOut = true;
			// The fade starts from the current alpha.
			_fadeoutTimer = color.a;
		}

		public void ForceDeactivate()
		{
			// Runs once per shot; clearing isShooting here makes the projectile available to the
			// recycler again.
			if(!isShooting)
				return;

			_fadeoutTimer = 0f;
			_fadeOut = false;
			unitToAttack = null;
			isShooting = false;
			projectilePosition = position;

			SetActive(false);

			if (recycler != null)
				recycler.EnqueueUnusedProjectile(this);
		}
	}
}
