/*
 * An enemy unit with config stats that ignores electric shocks entirely and takes no damage from
 * shooting buildings whose isLevelA flag is set; every other building hit goes to the base
 * handling.
 */
using Bonuses;
using Buildings;

namespace NewUnits
{
  public class Volt : EnemyUnit
  {
    #region MAN_METHODS
    protected override void Awake ()
    {
      lives           = Global.Config.Units.Volt.lives;
      attack          = Global.Config.Units.Volt.attack;
      defense         = Global.Config.Units.Volt.defense;
      teleportWeight  = Global.Config.Units.Volt.teleportWeight;
      speed           = Global.Config.Units.Volt.speed;
      oxygenAddition  = Global.Config.Units.Volt.oxygenAddition;
      livesAttack     = Global.Config.Units.Volt.livesAttack;

      base.Awake();
    }
    #endregion

    #region MAN_EVENTS
    public override void HitByBuilding (float _damage, Building _building)
    {
      ShootingBuilding shootingBuilding = _building as ShootingBuilding;
      
      // A building that is not a shooting one gives null here and always goes to the base
      // handling; a shooting one does only when isLevelA is false.
      if (shootingBuilding == null || shootingBuilding != null && !shootingBuilding.isLevelA)
      {
        base.HitByBuilding(_damage, _building);
      }
    }
    
    public override void HitByElectricShock(float _duration, float _damage, Bonus _shock)
    {
    }

    protected override void OnHitByElectricShock(float _damage, Bonus _shock)
    {
    }
    #endregion
  }
}
