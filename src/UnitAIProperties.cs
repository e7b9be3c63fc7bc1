/*
 * Component holding a unit's attack point and its visibility and fight radii.
 */
using UnityEngine;

[System.Serializable]
public class UnitAIProperties : MonoBehaviour
{
    public UnitAttackPoint attackPoint;

    public float visibilityRadius = 0.05f;
    public float fightRadius = 0.03f;
}
