/*
 * Worker with the pickaxe sound, loaded without looping or start-of-game playback; instead of
 * following the Idle and Working animations, it plays once on every animation frame event.
 */
using SoundEffects;

namespace Units
{
  public class WorkerWithPickaxe : Worker
  {
    protected override void Awake ()
    {
      ambientSoundID = "SND_Pickaxe_Ambient";
      
      base.Awake();
    }

    protected override void OnAnimationChanged (string _animName)
    {
    }

    protected override void OnAnimationEvent (string eventType)
    {
      if (ambientSound != null) ambientSound.Play();
    }

    protected override void LoadAmbientSound ()
    {
      if (ambientSoundID != null)
      {
        ambientSound = sound.Load(ambientSoundID, Sound.Tag.Ambient);
        if (ambientSound != null) ambientSound.SetLooping(false);
      }
    }
  }
}
