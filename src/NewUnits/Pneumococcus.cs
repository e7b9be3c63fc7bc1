using System.Collections.Generic;

namespace NewUnits
{
  /// <summary>
  /// Heals and speeds up wounded allies within defendRange, and fades out while defenders are in
  /// that same range.
  /// </summary>
  public class Pneumococcus : EnemyUnit
  {
    private float                   _waitForHealingTimer;
    private bool                    _healing;
    private List<EnemyUnit>         _unitsToHeal = new List<EnemyUnit>();
    private Timer                   _searchingTimer = new Timer();
    private Timer                   _unhideTimer = new Timer();
    
    public float                    healingPower = Global.Config.Units.Pneumococcus.healingPower;
    public float                    waitBeforeHealTime = Global.Config.Units.Pneumococcus.waitBeforeHealTime;
    public float                    defendRange { get { return Global.Config.Units.Pneumococcus.range.x; } }


    private bool _hidden { get { return visibility == Visibility.Invisible; } }

    #region MAN_METHODS
    /// <summary>
    /// Stats must be assigned before base.Awake so the base setup sees this unit's values.
    /// </summary>
    protected override void Awake ()
    {
      lives           = Global.Config.Units.Pneumococcus.lives;
      attack          = Global.Config.Units.Pneumococcus.attack;
      defense         = Global.Config.Units.Pneumococcus.defense;
      teleportWeight  = Global.Config.Units.Pneumococcus.teleportWeight;
      speed           = Global.Config.Units.Pneumococcus.speed;
      oxygenAddition  = Global.Config.Units.Pneumococcus.oxygenAddition;
      livesAttack     = Global.Config.Units.Pneumococcus.livesAttack;
      attackState     = AttackState.NotAtackableByDefensiveUnit;
      clickRadius     = 0.08f;

      base.Awake();
    }
    
    public override void Man_Update ()
    {
      base.Man_Update();
      Heal();

#if UNITY_EDITOR
      // Pressing A kills this unit outright, every frame it is checked.
      if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.A))
      {
        Kill();
      }
#endif
    }
    #endregion

    #region MAN_EVENTS
    public override void OnAnimationEvent (string _eventInfo)
    {
      base.OnAnimationEvent(_eventInfo);
      
      // Healing is applied on the animation's event frame, and only while a heal cycle is active.
      if (_eventInfo == "HealingEvent" && _healing)
      {
        HealUnits();
      }
    }
    
    public override void OnAnimationEnd (string _animationName)
    {
      base.OnAnimationEnd(_animationName);

      // Contains is used, so any animation name holding "Healing" ends the heal cycle.
      if (_animationName.Contains(PneumococcusAnimations.healing) && _healing)
      {
        OnHealingEnd();
      }
    }
    
    /// <summary>
    /// Left empty so this unit never stops to fight; it keeps to its own heal and move logic.
    /// </summary>
    public override void OnStay ()
    {
      //do not move to base
    }
    
    public override void OnStayAnimation ()
    {
      PlayAnimationOnUnit(_healing ? PneumococcusAnimations.healing : PneumococcusAnimations.idle);
    }
    
    public override void OnNoneEnemyForAttack ()
    {
      // While healing the unit must stay idle, so it resumes the path only between heals.
      if (_healing == false)
      {
        ContinueOnPath();
      }
    }
    #endregion

    #region HELPERS
    private class         PneumococcusAnimations : UnitAnimations
    {
      public const        string healing = "Healing";
    }
    
    private void Heal ()
    {
      if (state != UnitState.Dead)
      {
        // Both searches run at most once per 0.2 s rather than every frame.
        _searchingTimer.Delay(
          0.2f,
          () =>
          {
            FindNearbyAllyUnits();
            FindNearbyEnemyUnits();
          }
        );
      }

      if (_hidden)
      {
        _unhideTimer.Delay(
          0.2f,
          () =>
          {
            // Reappears only once no defender is left in range.
            if (enemyUnitsInRadius.Count < 1)
            {
              Show();
            }
          }
        );
      }

      // Cooldown phase: the timer counts up to waitBeforeHealTime, and an idle, non-healing unit
      // is pushed back onto the path meanwhile.
      if (_waitForHealingTimer < waitBeforeHealTime)
      {
        _waitForHealingTimer += MelleNex.ZeroOverhead.ZeroOverheadUpdateSingleton<UnitsController>.deltaTime;

        if (_healing == false && state == UnitState.Idle)
        {
          ForceContinueOnPath();
        }
      }
      else
      {
        // A heal starts only from walking, with at least one ally in range and this unit alive.
        if (_healing || allyUnitsInRadius.Count < 1 || state == UnitState.Dead) return;
        if (state != UnitState.MoveOnPath) return;

        _unitsToHeal.Clear();
        
        for (int i = 0; i < allyUnitsInRadius.Count; i++)
        {
          EnemyUnit unit = allyUnitsInRadius[i];

          // Only living allies below full lives are picked; this unit is skipped.
          if (unit == null || unit == this || unit.state == UnitState.Dead || unit.normalizedLives >= 1) continue;

          _unitsToHeal.Add(unit);
        }

        if (_unitsToHeal.Count < 1) return;
        
        _healing = true;
        // Going idle makes OnStayAnimation play the healing clip, whose event and end drive the
        // heal.
        SetState(UnitState.Idle);

        // Restarts the cooldown, so the next heal comes at least waitBeforeHealTime later.
        _waitForHealingTimer = 0;
      }
    }
    
    private void HealUnits ()
    {
      for (int i = 0; i < _unitsToHeal.Count; i++)
      {
        EnemyUnit unit = _unitsToHeal[i];

        if (unit == null) continue;

        // Uses the config value directly, so changes to the public healingPower field have no
        // effect here.
        unit.Heal(Global.Config.Units.Pneumococcus.healingPower);
      }
    }

    private void OnHealingEnd ()
    {
      ContinueOnPath();

      _healing = false;
      // After each heal this unit itself gets a short speed boost.
      SpeedUpByPercentsForSeconds(0.81f, 1.77f);
    }

    public override void OnRegisteredForAttack (DefensiveUnit _enemyUnit)
    {
      base.OnRegisteredForAttack(_enemyUnit);

      // Becoming a target makes it hide and keep walking instead of stopping.
      Hide();
      ForceContinueOnPath();
    }

    protected override void FindNearbyAllyUnits ()
    {
      if (unitsController == null || unitsController.enemyUnits == null) return;

      FindNearbyUnits(unitsController.enemyUnits, OnAllyInRadius, OnAllyOutRadius, ref allyUnitsInRadius, defendRange);
    }
    
    protected override void FindNearbyEnemyUnits ()
    {
      if (unitsController == null || unitsController.defensiveUnits == null) return;

      FindNearbyUnits(unitsController.defensiveUnits, OnEnemyInRadius, OnEnemyOutRadius, ref enemyUnitsInRadius, defendRange);
    }
    
    protected override void OnAllyInRadius (EnemyUnit _allyUnit)
    {
      base.OnAllyInRadius(_allyUnit);

      OnSetHealed(_allyUnit);
    }

    protected override void OnAllyOutRadius (EnemyUnit _allyUnit)
    {
      base.OnAllyOutRadius(_allyUnit);

      OnUnsetHealed(_allyUnit);
    }

    private void SpeedUpUnit (EnemyUnit _allyUnit)
    {
      // Only slower allies are raised to this unit's speed, and not while a speeding turnstile is
      // acting on this unit.
      if (_allyUnit.initSpeed < initSpeed && speedingTurnstile == null)
      {
        _allyUnit.speedOnly = initSpeed;
      }
    }

    private void RestoreUnitSpeed (EnemyUnit _allyUnit)
    {
      _allyUnit.speedOnly = _allyUnit.initSpeed;
    }

    protected virtual void OnSetHealed (EnemyUnit _allyUnit)
    {
      if (state == UnitState.Dead) return;

      // The first healer to arrive switches on the ally's healing-radius display.
      if (_allyUnit.pneumococcusesInRadius.Count < 1) _allyUnit.SetHealingRadiusActive(true);

      SpeedUpUnit(_allyUnit);
      _allyUnit.pneumococcusesInRadius.Add(this);
    }

    protected virtual void OnUnsetHealed (EnemyUnit _allyUnit)
    {
      if (state == UnitState.Dead) return;

      _allyUnit.pneumococcusesInRadius.Remove(this);

      // The display goes off only when no healer is left near the ally.
      if (_allyUnit.pneumococcusesInRadius.Count < 1) _allyUnit.SetHealingRadiusActive(false);

      RestoreUnitSpeed(_allyUnit);
    }

    public override void OnSpeededBySpeedingTurnstile (Levels.Level9.SpeedingTurnstile _speedingTurnstile)
    {
      base.OnSpeededBySpeedingTurnstile(_speedingTurnstile);

      // A turnstile-boosted unit drops its healing links so allies lose the speed it gave them.
      if (allyUnitsInRadius == null || allyUnitsInRadius.Count < 1) return;

      foreach (var unit in allyUnitsInRadius)
      {
        if (unit != null) OnUnsetHealed(unit);
      }
    }

    protected override void OnEnemyInRadius (DefensiveUnit _enemyUnit)
    {
      base.OnEnemyInRadius(_enemyUnit);

      ForceContinueOnPath();
      Hide();
    }

    protected override void OnEnemyOutRadius (DefensiveUnit _enemyUnit)
    {
      base.OnEnemyOutRadius(_enemyUnit);

      Show();
    }
    
    public override void OnDeath ()
    {
      base.OnDeath();

      // Links are undone by hand because OnUnsetHealed returns early once state is Dead; speed is
      // restored only if no other healer remains.
      if (allyUnitsInRadius != null && allyUnitsInRadius.Count > 0)
      {
        foreach (var unit in allyUnitsInRadius)
        {
          if (unit == null) continue;

          unit.pneumococcusesInRadius.Remove(this);

          if (unit.pneumococcusesInRadius.Count > 0) continue;

          unit.SetHealingRadiusActive(false);
          RestoreUnitSpeed(unit);
        }
      }
    }

    protected void Hide ()
    {
      if (_hidden) return;
      
      // Visibility changes only after the fade completes, so _hidden stays false during the
      // fade-out.
      Fade(currAnimationID, 1, 0.2f, 0.5f, EaseType.In, () => visibility = Visibility.Invisible);
    }
    
    protected void Show ()
    {
      if (_hidden == false) return;
      
      Fade(currAnimationID, 0.2f, 1, 0.5f, EaseType.Out, () => visibility = Visibility.VisibleAll);
    }
    #endregion
    public override void Reset ()
    {
      base.Reset();

      _waitForHealingTimer    = 0;
      _healing                = false;

      // Clears any leftover fade from a previous life.
      SetAlpha(1);
    }
  }
}
