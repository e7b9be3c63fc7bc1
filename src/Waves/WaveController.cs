/*
 * Singleton that tracks wave progress: launchers register with it, and each launched wave is
 * recorded in a set whose size is the current wave number, compared with the config's wave count
 * to tell the last wave. It also keeps the earliest pending wave offered by launchers, relays
 * next-wave calls between launchers, and on a next-wave click forces the launcher with the nearest
 * pending wave to launch, allowing one click until the wave indicator is shown again.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MoreLinq;
using SoundEffects;

namespace Waves
{
  public class WaveController : MonoSingleton<WaveController>
  {
    #region STATE_FIELDS
    public Action                                   OnFirstWaveLaunchedEvent;

    /// <summary>
    /// Sets, so a wave added twice or a launcher registered twice is stored once and does not raise
    /// currWave.
    /// </summary>
    protected HashSet<WaveData>                     waves = new HashSet<WaveData>();
    protected HashSet<WaveLauncher>                 waveLaunchers = new HashSet<WaveLauncher>();
    
    public int                                      currWave
    {
      get { return waves.Count; }
    }
    
    public int                                      numWaves
    {
      get { return wc.numWaves; }
    }
    
    public bool                                     isLastWave
    {
      get { return currWave >= numWaves; }
    }

    protected WaveConfig                            wc
    {
      get { return WaveConfig.GetInstance(); }
    }

    protected SoundManager                          sound
    {
      get { return SoundManager.GetInstance(); }
    }
    
    public WaveData                                 nextWaveForLaunch
    {
      get; 
      private set;
    }

    public bool                                     nextWaveClicked
    {
      get;
      private set;
    }
    
    public WaveData                                 lastWave
    {
      get { return wc.lastWave; }
    }

    private WaveData                                _lastLaunchedWave;
    #endregion

    #region METHODS
    public WaveData AddLaunchedWave(WaveData _wave)
    {
      if (_wave == null) return null;
      
      waves.Add(_wave);
      _lastLaunchedWave   =  _wave;
      nextWaveForLaunch   =  null;
      
      // Wave ids run from 0, so with numWaves 10 the sound plays when wave 9 launches.
      if (_wave.id == numWaves - 1) // last wave
      {
        OnLastWaveLaunched();
      }
      
      return _wave;
    }

    public void SetNextWaveForLaunch (WaveData _wave)
    {
      if (_wave == null) return;
      
      // Keeps the earliest offer: with a pending wave at time 30, an offer at 20 replaces it,
      // while 40 or another 30 does not.
      if (nextWaveForLaunch == null || _wave.time < nextWaveForLaunch.time)
      {
        nextWaveForLaunch = _wave;
      }
    }

    public void RegisterLauncher (WaveLauncher _waveLauncher)
    {
      if (_waveLauncher == null) return;
      
      waveLaunchers.Add(_waveLauncher);
    }
    
    public bool WaveLaunched(WaveData _wave)
    {
      return waves.Contains(_wave);
    }
    
    public void OnFirstWaveLaunched()
    {
      if (OnFirstWaveLaunchedEvent != null) OnFirstWaveLaunchedEvent();
    }
    
    private void OnLastWaveLaunched ()
    {
      var lastWaveLaunchedSound = sound.Load("SND_Last_Wave_Launched");
      if (lastWaveLaunchedSound != null) lastWaveLaunchedSound.Play();
    }

    public void OnAnotherWaveLauncherCalledNextWave (WaveLauncher _callerLauncher)
    {
      if (waveLaunchers == null || waveLaunchers.Count < 1) return;

      var en = waveLaunchers.GetEnumerator();

      while (en.MoveNext())
      {
        var launcher = en.Current;
        
        if (launcher == null || launcher == _callerLauncher) continue;
        
        launcher.OnAnotherWaveLauncherCalledNextWave();
      }
    }

    public void OnNextWaveClicked (WaveLauncher launcher)
    {
      if (nextWaveClicked) return;

      nextWaveClicked = true;

      // Launchers with no pending wave, or whose pending wave is the one last launched, are left
      // out.
      var lw = waveLaunchers.ToList().FindAll(wl => wl != null && wl.nextWave != null && wl.nextWave != _lastLaunchedWave);
      
      var closestLauncher = lw.MinBy(ww => ww.closestWaveForLaunchTime);

      if (closestLauncher == null) return;

      closestLauncher.ForceLaunchWaveOnClick();
    }

    public void OnShowWaveIndicator (WaveLauncher launcher)
    {
      // Clears the flag so the next click on the indicator is handled.
      nextWaveClicked = false;
    }

    public void OnHideWaveIndicator (WaveLauncher launcher)
    {
    }
    #endregion
  }
}
