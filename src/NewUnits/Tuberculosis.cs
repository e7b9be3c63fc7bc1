/*
 * A plain enemy unit that adds nothing to the base behaviour; it only copies its lives, attack,
 * defense, speed and other stats from its config section before base setup runs.
 */
namespace NewUnits
{
  public class Tuberculosis : EnemyUnit
  {
    #region MAN_METHODS
    protected override void Awake ()
    {
      lives           = Global.Config.Units.Tuberculosis.lives;
      attack          = Global.Config.Units.Tuberculosis.attack;
      defense         = Global.Config.Units.Tuberculosis.defense;
      teleportWeight  = Global.Config.Units.Tuberculosis.teleportWeight;
      speed           = Global.Config.Units.Tuberculosis.speed;
      oxygenAddition  = Global.Config.Units.Tuberculosis.oxygenAddition;
      livesAttack     = Global.Config.Units.Tuberculosis.livesAttack;

      base.Awake();
    }
    #endregion
  }
}
