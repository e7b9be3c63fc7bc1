using UnityEngine;
using NewUnits;

namespace Buildings.ShootingBuildings
{
	public class BarrelsController : MonoBehaviour
	{
		public Barrel[] barrels;
		public Transform pivot;

		/// <summary>
		/// Gets the count of barrels. Barrels are child objects of building. They are gun barrels. They call initial shoot - shoot that gives @_damage
		/// to target unit.
		/// </summary>
		/// <value>The number of barrels.</value>
		public int numBarrels
		{
			get
			{
				if (barrels == null)
					return 0;
				
				return barrels.Length;
			}
		}

		public void Shoot(Building _building, EnemyUnit _enemyUnit, float _damage)
		{
			if (barrels == null)
				return;
			
			for (int i = 0; i < barrels.Length; ++i)
			{
				Barrel barrel = barrels[i];
				if (barrel == null)
					continue;

				// Damage is split evenly across all slots; for example, 30 damage with 3 barrels
				// gives 10 each. Null slots still count in the split, so their share is lost.
				barrel.Shoot(_building, _enemyUnit, numBarrels > 0 ? (_damage / numBarrels) : _damage);
			}
		}
	}
}
