/*
 * A small enemy unit with config-driven stats that barks at random intervals while walking its
 * path, and logs each state change to the Unity console with itself as the context object.
 */
namespace NewUnits
{
  public class Rabies_Mini : EnemyUnit
  {
    protected SoundEffects.SoundContainer _barkSound;
    /// <summary>
    /// Built on first read and kept afterwards, so the three bark clips are registered once per
    /// unit.
    /// </summary>
    protected SoundEffects.SoundContainer barkSound
    {
      get
      {
        if (_barkSound == null)
        {
          _barkSound = new SoundEffects.SoundContainer( "SNDC_Rabies_Bark" );
          _barkSound.AddSound( "Units_Rabies_Bark0" );
          _barkSound.AddSound( "Units_Rabies_Bark1" );
          _barkSound.AddSound( "Units_Rabies_Bark2" );
        }
        return _barkSound;
      }
    }
    
    private float     _randomBarkDelay;
    private Timer     _barkTimer = new Timer();

    #region MAN_METHODS
    protected override void Awake ()
    {
      // Each unit draws its own first bark delay of 2 to 6 seconds.
      _randomBarkDelay = UnityEngine.Random.Range(2f, 6f);
      
      lives           = Global.Config.Units.Rabies_Mini.lives;
      attack          = Global.Config.Units.Rabies_Mini.attack;
      defense         = Global.Config.Units.Rabies_Mini.defense;
      teleportWeight  = Global.Config.Units.Rabies_Mini.teleportWeight;
      speed           = Global.Config.Units.Rabies_Mini.speed;
      oxygenAddition  = Global.Config.Units.Rabies_Mini.oxygenAddition;
      livesAttack     = Global.Config.Units.Rabies_Mini.livesAttack;

      base.Awake();
    }
    #endregion

    #region MAN_EVENTS
    protected override void OnMoveOnPathState ()
    {
      base.OnMoveOnPathState();

      if (barkSound != null) 
      	_barkTimer.Delay(_randomBarkDelay, () =>
        {
          barkSound.PlayRandom();
          // After each bark a new delay between 2 and 7 seconds is drawn, and it is passed to the
          // timer on later calls.
          _randomBarkDelay = UnityEngine.Random.Range(2f, 7);
        });
    }
    
    public override void SetState(NewUnits.UnitState _state)
    {
      UnityEngine.Debug.Log(name + ".SetState " + _state, transform);
      base.SetState(_state);
    }
    #endregion
  }
}
