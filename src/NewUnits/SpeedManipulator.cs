/*
 * Sets a unit's speed at once and then eases it back over a number of seconds, using a coroutine
 * run by a shared singleton runner. Each public method changes the speed, stores the start, target
 * and duration, and passes them to LerpSpeed. The coroutine writes an interpolated speed every
 * frame, then calls the callback and clears the state. While the state is set, new effects are
 * ignored, except a percentage slow-down whose last flag is false. Destroy clears the unit, so a
 * running coroutine stops writing speed to it.
 */
using System;
using System.Collections;
using UnityEngine;
using Independent;

namespace NewUnits
{
  public class SpeedManipulator
  {
    private enum State
    {
      None,
      SlowDownToSpeed,
      SlowDownByPercents,
      SpeedUpByPercents
    }

    protected Unit parentUnit;

    private State _state = State.None;
    private float _from;
    private float _to;
    private float _time;

    public SpeedManipulator(Unit parentUnit)
    {
      Assert.IsAssigned(parentUnit);
      this.parentUnit = parentUnit;
    }

    public bool used
    {
      get { return _state != State.None; }
    }


    public void Setup(Unit parentUnit)
    {
      this.parentUnit = parentUnit;
    }

    // slow down to speed
    public void SlowDownForSeconds(float _toSpeed, float _secondsForRestore, Action _onSuccess)
    {
      if (_state != State.None)
      {
        return;
      }

      parentUnit.speedOnly = _toSpeed;

      _state = State.SlowDownToSpeed;
      _from = parentUnit.speedOnly;
      _to = parentUnit.initSpeed;
      _time = _secondsForRestore;

      LerpSpeed(_from, _to, _time, _onSuccess);
    }

    // slow down by percents
    public void SlowDownByPercentsForSeconds(float _percents, float _secondsForRestore, Action _onSuccess,
      bool _limitToActivity)
    {
      if (_state != State.None && _limitToActivity)
      {
        return;
      }

      // Skips the slow-down when the speed is already at or below the target fraction. For
      // example, with percents 0.3, initSpeed 10 and speed 6, the ratio is 0.6, which is at most
      // 0.7, so only the callback runs.
      if (parentUnit.speedOnly / parentUnit.initSpeed <= 1 - _percents)
      {
        if (_onSuccess != null)
        {
          _onSuccess();
        }

        return;
      }

      parentUnit.speedOnly -= parentUnit.initSpeed * _percents;
      // Keeps the result between initSpeed*(1-percents) and initSpeed. For example, with initSpeed
      // 10, speed 9 and percents 0.3, the speed becomes 9-3=6, which is then clamped up to 7.
      parentUnit.speedOnly = Mathf.Clamp(parentUnit.speedOnly,
        parentUnit.initSpeed * (1 - _percents),
        parentUnit.initSpeed);

      _state = State.SlowDownByPercents;
      _from = parentUnit.speedOnly;
      _to = parentUnit.initSpeed;
      _time = _secondsForRestore;

      LerpSpeed(_from, _to, _time, _onSuccess);
    }

    // speed up by percents
    public void SpeedUpByPercentsForSeconds(float _percents, float _secondsForRestore, Action _onSuccess)
    {
      if (_state != State.None)
      {
        return;
      }

      float _prevSpeedNormal = parentUnit.speedOnly;

      parentUnit.speedOnly += parentUnit.initSpeed * _percents;

      _state = State.SpeedUpByPercents;
      _from = parentUnit.speedOnly;
      // Eases back to the speed before the boost, not to initSpeed.
      _to = _prevSpeedNormal;
      _time = _secondsForRestore;

      LerpSpeed(_from, _to, _time, _onSuccess);
    }

    private void LerpSpeed(float _from, float _to, float _duration, Action _onSuccess)
    {
      if (parentUnit == null)
      {
        return;
      }

      MonoSingleton<Independent.Coroutine>.Instance.ProcessCoroutine(CLerpSpeed(_from, _to, _duration, _onSuccess));
    }

    private IEnumerator CLerpSpeed(float _from, float _to, float _duration, Action _onSuccess)
    {
      float t = 0f;

      while (t < 1.0f)
      {
        // After duration seconds, t reaches 1.
        t += Time.deltaTime * (1f / _duration);

        if (parentUnit != null)
        {
          parentUnit.speedOnly = Mathf.Lerp(_from, _to, t);
        }

        yield return null;
      }

      if (_onSuccess != null)
      {
        _onSuccess();
      }

      // Reset only after the callback, so overlapping calls stay blocked until the easing ends.
      _state = State.None;
    }

    public void Destroy()
    {
      parentUnit = null;
    }
  }
}
