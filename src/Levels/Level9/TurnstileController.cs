/*
 * A building that passes each enemy entering its radius to its turnstiles in array order. Checking
 * stops at the first turnstile whose box contains the enemy, so overlapping turnstiles apply only
 * one effect per check. Units that are not EnemyUnit are ignored.
 */
using UnityEngine;

using NewUnits;

namespace Levels.Level9
{
	public class TurnstileController : Buildings.Building
	{
		public Turnstile[] turnstiles;

		protected override void Awake()
		{
			Assert.IsAssigned(turnstiles);
			AddEnemyTrigger();
		}

		protected override void Start()
		{
			SelectQuadrant();
		}

		protected override void OnEnemyInBuildingRadius(Unit _enemyUnit)
		{
			CheckEnemy(_enemyUnit as EnemyUnit);
		}

		void CheckEnemy(EnemyUnit _enemyUnit)
		{
			if (_enemyUnit == null) return;

			foreach (var _turnstile in turnstiles)
			{
				if (_turnstile.CheckEnemy(_enemyUnit)) return;
			}
		}

		protected override void SetupSounds()
		{
		}

		/// <summary>
		/// Placed with the level, never bought: it costs nothing and has no about-table contents.
		/// </summary>
		public override int PriceInLevel(int _level)
		{
			return 0;
		}

		protected override void SetAboutBuildingTableContents()
		{
		}
	}
}
