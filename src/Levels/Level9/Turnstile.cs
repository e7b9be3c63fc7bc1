/*
 * Base for gate areas. CheckEnemy tests whether an enemy's XY position lies strictly inside a box
 * around center whose full size is extents, and calls the subclass hook on a hit. For example,
 * center (0,0) with extents (2,2) accepts x and y strictly between -1 and 1. The z value is
 * ignored.
 */
using UnityEngine;

using SoundEffects;
using NewUnits;

namespace Levels.Level9
{
	public abstract class Turnstile : MonoBehaviourAG
	{
		public Vector3 center;
		public Vector3 extents;

		protected SoundManager sound { get { return SoundManager.GetInstance(); } }

		protected virtual void Awake() {}

		public bool CheckEnemy(EnemyUnit _enemyUnit)
		{
			Vector3 unitPos = _enemyUnit.position;
			Vector3 minExtents = center - extents * 0.5f;
			Vector3 maxExtents = center + extents * 0.5f;

			if (unitPos.x > minExtents.x &&
				unitPos.x < maxExtents.x &&
				unitPos.y > minExtents.y &&
				unitPos.y < maxExtents.y)
			{
				OnIsUnitInTurnstile(_enemyUnit);
				return true;
			}	

			return false;
		}

		protected virtual void OnIsUnitInTurnstile(EnemyUnit _enemyUnit) {}
	}
}
