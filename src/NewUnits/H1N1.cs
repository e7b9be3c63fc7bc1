/*
 * Defines a virus enemy that is immune to most damage sources, with stats from the H1N1 config
 * entry.
 */
using Buildings;
using Bonuses;

namespace NewUnits
{
    public class H1N1 : EnemyUnit
    {
        protected override void Awake()
        {
            lives = Global.Config.Units.H1N1.lives;
            attack = Global.Config.Units.H1N1.attack;
            defense = Global.Config.Units.H1N1.defense;
            teleportWeight = Global.Config.Units.H1N1.teleportWeight;
            speed = Global.Config.Units.H1N1.speed;
            oxygenAddition = Global.Config.Units.H1N1.oxygenAddition;
            livesAttack = Global.Config.Units.H1N1.livesAttack;
            base.Awake();
        }

        /// <summary>
        /// Damage passes only from level-A shooting buildings, from artillery buildings that are
        /// not level A, and from BloodElevator. Any other building type deals nothing.
        /// </summary>
        public override void HitByBuilding(float _damage, Building _building)
        {
            var _type = _building.type;
            var _takesDamage = false;
            if (_type == typeof (ShootingBuilding))
            {
                var _shotBuilding = _building as ShootingBuilding;
                if (_shotBuilding != null && _shotBuilding.isLevelA)
                    _takesDamage = true;
            }
            else if (_type == typeof (ArtilleryBuilding))
            {
                var _artBuilding = _building as ArtilleryBuilding;
                if (_artBuilding != null && !_artBuilding.isLevelA)
                    _takesDamage = true;
            }
            else if (_type == typeof (BloodElevator))
                _takesDamage = true;

            if (_takesDamage)
                base.HitByBuilding(_damage, _building);
        }

        /// <summary>
        /// The exact runtime type is compared, so only a Bomb itself is ignored and a subclass of
        /// Bomb would still deal damage.
        /// </summary>
        public override void HitByBonus(float _damage, Bonus _bonus)
        {
            if (_bonus.GetType() != typeof (Bomb))
                base.HitByBonus(_damage, _bonus);
        }
    }
}
