/*
 * Drives an ambient worker sprite: Awake hides every animator, hooks their completion and frame
 * events, and loads an optional looping sound named by ambientSoundID, which subclasses set before
 * calling base.Awake. Update then waits a random 0 to 4 seconds, shows one randomly chosen
 * animator, plays it and passes its name to OnAnimationChanged, which pauses the sound for "Idle"
 * and plays it for "Working". Frame events are turned into their eventInfo strings for subclasses.
 */
using SoundEffects;
using UnityEngine;

namespace Units
{
  public class Worker : MonoBehaviour
  {
    public tk2dSpriteAnimator []    animations;

    protected string                ambientSoundID;
    protected Sound                 ambientSound;

    private float                   _randWait;
    private float                   _waitTimer;
    private bool                    _playingAnimation;
    private int                     _animID;

    protected SoundManager          sound
    {
      get { return SoundManager.GetInstance(); }
    }

    protected virtual void Awake ()
    {
      Assert.IsAssigned(animations);

      for (int i = 0; i < animations.Length; i++)
      {
        tk2dSpriteAnimator animator = animations[i];

        if (animator == null) continue;

        animator.AnimationCompleted       += OnAnimationEnd;
        animator.AnimationEventTriggered  += OnAnimationEvent;
        animator.SetActive(false);
      }

      LoadAmbientSound();
    }

    protected virtual void Update ()
    {
      if (_playingAnimation) return;

      // _randWait starts at 0, so the first animation is picked on the first Update.
      if (_waitTimer < _randWait)
      {
        _waitTimer += Time.deltaTime;
      }
      else
      {
        if (animations != null && animations.Length > 0)
        {
          // The int overload excludes the upper bound, giving an index from 0 to Length - 1.
          _animID = Random.Range(0, animations.Length);
          tk2dSpriteAnimator animator = animations[_animID];

          if (animator != null)
          {
            // Every animator is hidden before the chosen one is shown, so the earlier choice does
            // not stay visible.
            for (int i = 0; i < animations.Length; i++)
            {
              tk2dSpriteAnimator other = animations[i];

              if (other == null) continue;

              other.SetActive(false);
            }

            animator.SetActive(true);
            animator.Play();
            OnAnimationChanged(animator.name);

            _randWait = Random.Range(0f, 4f);
          }
        }

        // Reset even when the chosen slot is null, so that case waits the old delay again before
        // retrying.
        _waitTimer = 0;
      }
    }

    protected virtual void OnAnimationChanged (string _animName)
    {
      if (GameController.gamePaused || ambientSoundID == null) return;

      switch (_animName)
      {
        case "Idle":
          ambientSound.Pause();
          break;
        case "Working":
          ambientSound.Play();
          break;
      }
    }

    private void OnAnimationEvent (tk2dSpriteAnimator _animator, tk2dSpriteAnimationClip _clip, int _frameIndex)
    {
      tk2dSpriteAnimationFrame frame = _clip.frames[_frameIndex];

      if (frame == null) return;

      OnAnimationEvent(frame.eventInfo);
    }

    protected virtual void OnAnimationEvent (string eventType)
    {
    }

    private void OnAnimationEnd (tk2dSpriteAnimator _animator, tk2dSpriteAnimationClip _clip)
    {
      _playingAnimation = false;
    }

    protected virtual void LoadAmbientSound ()
    {
      if (ambientSoundID != null)
      {
        ambientSound = sound.Load(ambientSoundID, Sound.Tag.Ambient);

        if (ambientSound != null)
        {
          ambientSound.SetLooping(true);
          ambientSound.SetPlayOnGameStart();
        }
      }
    }
  }
}
