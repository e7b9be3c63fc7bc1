/*
 * Gun barrel that fires a pooled line projectile from start toward end, flashes a muzzle flame and
 * applies damage straight to the target. Man_Update drives both the flame and the most recently
 * fired projectile.
 */
using UnityEngine;
using NewUnits;
using MelleNex.ZeroOverhead;

namespace Buildings.ShootingBuildings
{
	public class Barrel : ZOMonoBehaviourAG<Barrel, BuildingsController>
	{
		public Transform start;
		public Transform end;

		public tk2dSprite flame;

		protected Flame flameController;

		protected ProjectileRecycler projectileRecycler;
		public Projectile projectile;
		Projectile _currProjectile;

		/// <summary>
		/// Unit vector from start toward end, recomputed on each read so it follows the barrel's
		/// current rotation.
		/// </summary>
		public Vector2 direction
		{
			get
			{
				Vector2 dir = end.position - start.position;
				return dir.normalized;
			}
		}

		protected virtual void Awake()
		{
			Assert.IsAssigned(start);
			Assert.IsAssigned(end);
			Assert.IsAssigned(flame);
			Assert.IsAssigned(projectile);

			flameController = new Flame(flame);
			projectileRecycler = new ProjectileRecycler(projectile);
		}

		public override void Man_Update()
		{
			base.Man_Update();

			if (flameController != null)
				flameController.Man_Update();

			if (_currProjectile != null)
				_currProjectile.Man_Update();
		}

		public void Shoot(Building _building, EnemyUnit _enemyUnit, float _damage)
		{
			_currProjectile = (Projectile)projectileRecycler.availablePrefab;

			// With no free projectile the whole shot is skipped, flame and damage included.
			if (_currProjectile == null)
				return;

			_currProjectile.parent = projectile.parent;

			_currProjectile.position = start.position;
			_currProjectile.Shoot(_enemyUnit, _damage, direction);

			// The flame is placed 0.05 units out along the barrel direction.
			flameController.Shoot(start.position + direction.ToVector3() * 0.05f, direction);

			// Damage is applied here, at firing time, not when the projectile arrives.
			if (_enemyUnit != null)
				_enemyUnit.HitByBuilding(_damage, _building);
		}
	}
}
