/*
 * Wraps one tk2dSpriteAnimator. Play activates the object before starting, and Stop halts the
 * animation before deactivating it. Each method does nothing when no animator is assigned.
 */
using UnityEngine;


public class SpriteAnimatorEvent : MonoBehaviourAG
{
    public tk2dSpriteAnimator animation;

    /// <summary>
    /// A value of -1 marks the baseline clip fps as not yet captured.
    /// </summary>
    private float _initFPS = -1;

    #region Properties

    /// <summary>
    /// Is the animation still running
    /// </summary>
    public bool isPlaying
    {
        get { return animation == null ? false : animation.Playing; }
    }

    #endregion
    
    void Awake()
    {
        Assert.IsAssigned(animation);
    }

    public void Play()
    {
        if (animation == null)
        {
            return;
        }

        SetActive(true);
        animation.Play();
    }

    public void Stop()
    {
        if (animation == null)
        {
            return;
        }

        animation.Stop();
        SetActive(false);
    }

    public void SetFrame(int _frame)
    {
        if (animation == null)
        {
            return;
        }

        SetActive(true);
        animation.SetFrame(_frame);
    }

    public void SetAlpha(float _alpha)
    {
        if (animation == null)
        {
            return;
        }

        tk2dBaseSprite _sprite = animation.Sprite;
        if (_sprite != null)
        {
            // Color is a struct, so it is copied, its alpha changed, and the copy assigned back.
            Color _color = _sprite.color;
            _color.a = _alpha;
            _sprite.color = _color;
        }
    }

    /// <summary>
    /// The first call while the animation is playing records the clip fps as the baseline; every
    /// call then sets fps to baseline times speed, for example 12 × 0.5 = 6. Calls made before it
    /// has ever played change nothing.
    /// </summary>
    public void AdjustFPSBySpeed(float _normalizedSpeed)
    {
        if (animation != null && animation.Playing)
        {
            if (_initFPS < 0)
            {
                _initFPS = animation.ClipFps;
            }
        }

        if (animation != null && _initFPS >= 0)
        {
            animation.ClipFps = _initFPS * _normalizedSpeed;
        }
    }

    public override void SetActive(bool _active)
    {
        // Skips the call when the object is already in the requested state.
        if (gameObject.activeSelf == _active)
        {
            return;
        }
        
        gameObject.SetActive(_active);
    }
}
