/*
 * An enemy unit that removes defenders instead of fighting them: while alive it searches for
 * defenders every frame, kills any defender reported entering its radius and keeps walking, and
 * counts the hits it takes.
 */
namespace NewUnits
{
  public class Rocky : EnemyUnit
  {
    #region STATE_FIELDS
    public int hits;
    #endregion

    #region MAN_METHODS
    protected override void Awake ()
    {
      lives           = Global.Config.Units.Rocky.lives;
      attack          = Global.Config.Units.Rocky.attack;
      defense         = Global.Config.Units.Rocky.defense;
      teleportWeight  = Global.Config.Units.Rocky.teleportWeight;
      speed           = Global.Config.Units.Rocky.speed;
      oxygenAddition  = Global.Config.Units.Rocky.oxygenAddition;
      livesAttack     = Global.Config.Units.Rocky.livesAttack;

      base.Awake();
    }
    
    public override void Man_Update ()
    {
      base.Man_Update();

      if (state != UnitState.Dead)
      {
        FindNearbyEnemyUnits();
      }
    }
    #endregion

    #region MAN_EVENTS
    /// <summary>
    /// Left empty, so being targeted by a defender triggers none of the base reaction.
    /// </summary>
    public override void OnRegisteredForAttack(DefensiveUnit _defensiveUnit)
    {
    }
    
    protected override void OnEnemyInRadius (DefensiveUnit _enemyUnit)
    {
      // A dead unit neither runs the base handling nor kills the defender.
      if (state == UnitState.Dead) return;
      
      base.OnEnemyInRadius(_enemyUnit);

      _enemyUnit.Kill();
      ContinueOnPath();
    }

    public override void Hit(float _damage)
    {
      base.Hit(_damage);
      
      hits++;
    }
    #endregion
  }
}
