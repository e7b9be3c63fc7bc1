/*
 * Gathers SpriteAnimatorEvent objects from containers into one dictionary, deactivating and
 * renaming each, then plays, stops, fades and sets alpha on them by key. Keys are the animation
 * name followed by its container index. Play, PlayOnce and IsPlaying take a bare id plus a level,
 * which GetCachedAnimationID joins into that key, so a level selects a container. Stop, SetAlpha
 * and Fade take the full key directly. Only one animation is tracked as playing, and Play stops it
 * before starting another.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class AnimationController
{
    protected Dictionary<string, SpriteAnimatorEvent> animations = new Dictionary<string, SpriteAnimatorEvent>();
    /// <summary>
    /// Starts as a single space, and lastPlayingAnimationID returns that until the first successful
    /// Play.
    /// </summary>
    private string _oldAnimID = " ";
    
    public AnimationController(SpriteAnimationContainer[] _animationContainers, Action<SpriteAnimatorEvent> OnEachAnimation = null)
    {
        if (_animationContainers == null)
        {
            return;
        }
        
        int _containerIndex = 0;
        foreach (var _container in _animationContainers)
        {
            if (_container == null)
            {
                continue;
            }

            foreach (var _animation in _container.animations)
            {
                if (_animation == null)
                {
                    continue;
                }

                // The callback runs before the animation is deactivated and renamed, so it sees
                // the original name.
                if (OnEachAnimation != null)
                {
                    OnEachAnimation(_animation);
                }

                
                // The key uses the name before renaming; for example, "Run" in container 1 becomes
                // "Run1", which GetAnimation("Run", 1) finds. A repeated name in the same
                // container makes Add throw.
                string _id = _animation.name + _containerIndex;
                _animation.SetActive(false);
                _animation.name = _animation.name + " - " + _id;
				animations.Add(_id, _animation);
            }

            // The index only advances for non-null containers, so a null container does not use up
            // a level number.
            _containerIndex++;
        }
    }
    

    #region Properties

    public string playingAnimationID { get; private set; }
    public SpriteAnimatorEvent playingAnimation { get; private set; }
    public string lastPlayingAnimationID
    {
        get { return _oldAnimID; }
    }

    #endregion


    /// <summary>
    /// Caches the joined key per level and id, so repeated lookups do not build a new string each
    /// time.
    /// </summary>
    private Dictionary<int, Dictionary<string, string>> dictCache = new Dictionary<int, Dictionary<string, string>>();
    protected string GetCachedAnimationID(string id, int level)
    {
        if (string.IsNullOrEmpty(id))
            return null;
        
        Dictionary<string, string> targetDict = null;
        dictCache.TryGetValue(level, out targetDict);
        if (targetDict == null)
            targetDict = new Dictionary<string, string>();

        string cached = null;
        if (!targetDict.TryGetValue(id, out cached))
            targetDict[id] = cached = id + level;

        // Writing the inner dictionary back is needed when it was created just above; otherwise it
        // would be lost.
        dictCache[level] = targetDict;


        return cached;
    }

    /// <summary>
    /// Retrieves an animation pointer from the internal dictionary.
    /// </summary>
    /// <param name="id">Non-empty string.</param>
    public virtual SpriteAnimatorEvent GetAnimation(string id)
    {
        if (string.IsNullOrEmpty(id))
            return null;

        SpriteAnimatorEvent result = null;
        animations.TryGetValue(id, out result);
        return result;
    } 
    public virtual SpriteAnimatorEvent GetAnimation(string _id, int level)
    {
        return GetAnimation(GetCachedAnimationID(_id, level));
    }
    
    public SpriteAnimatorEvent Play(string _id, int level)
    {
        SpriteAnimatorEvent _animator = GetAnimation(_id, level);
        if (_animator == null)
        {
            return null;
        }

        if (playingAnimation != null)
        {
            playingAnimation.Stop();    
        }
        
        // Records the bare id, not the level-qualified key that GetAnimation(string) and Stop
        // expect.
        playingAnimationID = _id;
        playingAnimation = _animator;
        _animator.Play();
        _oldAnimID = _id;
        return _animator;
    }
    
    public SpriteAnimatorEvent PlayOnce(string _id, int level)
    {
        // Restart is skipped only when the same bare id was last played and its level-qualified
        // animation is still running, in which case null is returned. _oldAnimID ignores the
        // level.
        if (_oldAnimID == _id &&
			IsPlaying(_id, level))
        {
            return null;
        }
        
        return Play(_id, level);
    }

    public SpriteAnimatorEvent Stop(string _id)
    {
        SpriteAnimatorEvent _animator = GetAnimation(_id);
        if (_animator == null)
        {
            return null;
        }

        // Clears the tracked playing animation whichever key was stopped.
        playingAnimationID = string.Empty;
        playingAnimation = null;
        _animator.Stop();
        return _animator;
    }
    
    
    /// <summary>
    /// Set the alpha of the sprites that holds the animation
    /// </summary>
    public void SetAlpha(string _id, float _alpha)
    {
        var _animator = GetAnimation(_id);
        if (_animator != null)
        {
            _animator.SetAlpha(_alpha);
        }
    }
    
    public void SetAlpha(float _alpha)
    {
        var _enumerator = animations.GetEnumerator();
        while(_enumerator.MoveNext())
        {
            var _animator = _enumerator.Current.Value;
            if (_animator != null)
            {
                _animator.SetAlpha(_alpha);
            }
        }
    }
    
    public void Fade(string _id, float _start, float _end, float _time, EaseType _easeType, Action _onFadeOut)
    {
        SpriteAnimatorEvent _animator = GetAnimation(_id);
        if (_animator == null)
        {
            return;
        }
        
        // The Ease singleton drives the animator's alpha from _start to _end over _time seconds,
        // then calls _onFadeOut.
        MonoSingletonPersistent<Ease>.GetInstance().Alpha(_start, _end, _time, _easeType, _animator.SetAlpha, _onFadeOut);
    }

    public bool IsPlaying(string _id, int level)
    {
        SpriteAnimatorEvent _animator = GetAnimation(_id, level);
        return _animator == null ? false : _animator.isPlaying;
    }
}
