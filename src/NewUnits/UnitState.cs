/*
 * Unit states, with Idle as the zero default, spanning movement, attack preparation, attack and
 * Dead.
 */
using UnityEngine;

namespace NewUnits
{
	public enum UnitState
	{
		Idle,
		RegisteredForAttack,
		WaitingForAttack,
		MoveToEnemy,
		MoveOnPath,
		MoveToFeet,
		MoveToGroup,
		Attack,
		Dead,
	}
}
