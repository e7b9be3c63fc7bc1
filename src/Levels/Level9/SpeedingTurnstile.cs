/*
 * Tags an enemy passing through with this turnstile and notifies it. It then applies a timed
 * speed-up whose end callback clears the tag, and plays the gate sound.
 */
using UnityEngine;

using NewUnits;

namespace Levels.Level9
{
	public class SpeedingTurnstile : Turnstile
	{
		protected override void OnIsUnitInTurnstile(EnemyUnit _enemyUnit)
		{
			base.OnIsUnitInTurnstile(_enemyUnit);

            _enemyUnit.speedingTurnstile = this;
            _enemyUnit.OnSpeededBySpeedingTurnstile(this);
			_enemyUnit.SpeedUpByPercentsForSeconds(4f, 10f, () => { _enemyUnit.speedingTurnstile = null; });
			sound.Play("SND_Level_9_SpeedingGate");
		}
	}
}
