/*
 * Heals an enemy passing through by 60% of its initial lives, capped at the initial value: with
 * 100 initial lives, 30 becomes 90 and 70 becomes 100.
 */
using UnityEngine;

using NewUnits;

namespace Levels.Level9
{
	public class HealingTurnstile : Turnstile
	{
		protected override void OnIsUnitInTurnstile(EnemyUnit _enemyUnit)
		{
			base.OnIsUnitInTurnstile(_enemyUnit);

			_enemyUnit.lives = Mathf.Clamp(_enemyUnit.lives + _enemyUnit.initLives * 0.6f, 0, _enemyUnit.initLives);
			sound.Play("SND_Level_9_HealingGate");
		}
	}
}
