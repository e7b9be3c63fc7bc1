/*
 * Applies a random critical hit to a damage value: Set stores the chance and multiplier, and
 * GetValue rolls the chance on each call.
 */
using System;
using Bonuses;

namespace Buildings
{
    public class CriticalAttack
    {
        public Action OnCriticalHit;

        public float attackMultiplier { get; private set; }
        public float attackChance { get; private set; }

        public float GetValue(float _damage)
        {
            // Range with int arguments returns 0 to 99, so chance runs from 0.00 to 0.99 in steps
            // of 0.01; an attackChance of 0.25 lets 25 of the 100 values through.
            float chance = UnityEngine.Random.Range(0, 100) * 0.01f;
            if(chance < attackChance) {
                if(OnCriticalHit != null) {
                    OnCriticalHit();
                }
                return _damage * attackMultiplier;
            }
            return _damage;
        }

        public void Set(float _chance, float _multiplier)
        {
            attackChance = _chance;
            attackMultiplier = _multiplier;
        }
    }
}
