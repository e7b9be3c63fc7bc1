/*
 * Empty component type that UnitAIProperties references as its attack point.
 */
using UnityEngine;

public class UnitAttackPoint : MonoBehaviourAG
{
}
