/*
 * Base for singletons that run their own per-frame and fixed-step methods through coroutines.
 * Awake starts nothing, so a subclass must call StartUpdate and StartFixedUpdate. After that,
 * Man_Update and Man_LateUpdate run every frame, and Man_FixedUpdate runs once for each
 * Time.fixedDeltaTime of real time, ignoring Time.timeScale.
 */
using UnityEngine;
using System.Collections;

public class MonoSingletonWithUpdates<T> : MonoSingleton<T> where T : Component
{
    /// <summary>
    /// The fixed step length, read anew on each use, so changing Time.fixedDeltaTime takes effect
    /// at once.
    /// </summary>
    protected static float dt
    {
        get
        {
            return Time.fixedDeltaTime;
        }
    }

    protected virtual void Awake()
    {
    }

    protected bool updateRunning { get; private set; }

    protected void StartUpdate()
    {
        if (updateRunning)
        {
            return;
        }
        StartCoroutine(Man_UpdateCoroutine());
        updateRunning = true;
    }

    protected void StopUpdate()
    {
    }

    protected bool fixedUpdateRunning { get; private set; }

    protected void StartFixedUpdate()
    {
        if (fixedUpdateRunning)
        {
            return;
        }
        StartCoroutine(Man_UpdateFixedCoroutine());
        fixedUpdateRunning = true;
    }

    protected void StopFixedUpdate()
    {
    }

    protected virtual void Man_FixedUpdate()
    {
    }

    protected virtual void Man_Update()
    {
    }

    protected virtual void Man_LateUpdate()
    {
    }

    IEnumerator Man_UpdateCoroutine()
    {
        while (true)
        {
            Man_Update();
            Man_LateUpdate();
            yield return null;
        }
    }

    IEnumerator Man_UpdateFixedCoroutine()
    {
        // Fixed time-step logic with an accumulator
        float currentTime = Time.realtimeSinceStartup;
        // The accumulator is local to the coroutine, so each start begins with no carried-over
        // time.
        float accumulator = 0f;

        while (true)
        {
            float newTime = Time.realtimeSinceStartup;
            float frameTime = newTime - currentTime;
            // Real gaps above 0.25 s are cut to 0.25, so after a stall only a few steps run; with
            // dt 0.02 that is about 12.
            if (frameTime > 0.25f)
            {
                frameTime = 0.25f;  // Avoid spiral of death
            }
            currentTime = newTime;
            accumulator += frameTime;

            while (accumulator >= dt)
            {
                Man_FixedUpdate();
                accumulator -= dt;
            }

            yield return null;
        }
    }
}
