/*
 * Registers sprite animators by object name, each stored with its clip fps as it was at
 * registration. OnAnimation then runs an action on every stored entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class tk2dAnimationData
{
    public float initClipFPS;
    public tk2dSpriteAnimator animator;


    public tk2dAnimationData(tk2dSpriteAnimator _animator)
    {
        if (_animator == null)
        {
            // A null animator leaves both fields at their defaults: a null animator and 0 fps.
            return;
        }

        this.animator = _animator;
        initClipFPS = _animator.ClipFps;
    }
}


public class tk2dAnimationController : Singleton<tk2dAnimationController>
{
    public Dictionary<string, tk2dAnimationData> _animations = new Dictionary<string, tk2dAnimationData>();


    public void Add(tk2dSpriteAnimator _animator)
    {
        if (_animator == null)
        {
            return;
        }

        // Registering another animator with the same name replaces the earlier entry.
        _animations[_animator.name] = new tk2dAnimationData(_animator);
    }

    public void OnAnimation(Action<tk2dAnimationData> _action)
    {
        var _enumerator = _animations.GetEnumerator();
        while (_enumerator.MoveNext())
        {
            var _data = _enumerator.Current.Value;
            // Null entries are skipped, so the action only ever receives stored data objects.
            if (_data != null)
            {
                _action(_data);
            }
        }
    }
}
