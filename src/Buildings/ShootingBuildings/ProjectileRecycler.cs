using UnityEngine;

namespace Buildings.ShootingBuildings
{
	public class ProjectileRecycler : PrefabsRecyclerBase<Line>
	{
		public ProjectileRecycler(Projectile _projectile)
			: base(_projectile)
		{
		}

		/// <summary>
		/// The base class uses this to decide availability; here it is true only for projectiles
		/// done shooting.
		/// </summary>
		protected override bool DequeueCondition(Line _prefab)
		{
			Projectile p = (Projectile)_prefab;

			return p != null && !p.isShooting;
		}
	}
}
