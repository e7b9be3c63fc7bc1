/*
 * Calls registered behaviours from two coroutines instead of Unity's Update and FixedUpdate. One
 * coroutine runs each frame: it measures real elapsed time, clamps it, scales it by Time.timeScale
 * into deltaTime, and calls Update and then LateUpdate on each registered behaviour whose used
 * flag is set. The other accumulates scaled real time and calls FixedUpdate once for each whole
 * fixedDeltaTime it holds, keeping the remainder for interpolationFactor. Both coroutines start on
 * Awake and OnEnable and stop on OnDisable.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Libs;

namespace MelleNex.ZeroOverhead
{
    public class ZeroOverheadUpdateSingleton<T> : MonoSingleton<T> where T : Component
    {
        /// <summary>
        /// Scaled seconds not yet consumed by fixed steps; after each frame's step loop it is below
        /// fixedDeltaTime.
        /// </summary>
        protected float accumulator = 0.0f;
        /// <summary>
        /// All three lists reserve room for 1000 behaviours, and HashList keeps each behaviour at
        /// most once per list.
        /// </summary>
        protected HashList<IZOMonoBehaviourAG> fixedUpdateBehaviours = new HashList<IZOMonoBehaviourAG>(1000);
        protected HashList<IZOMonoBehaviourAG> updateBehaviours = new HashList<IZOMonoBehaviourAG>(1000);
        protected HashList<IZOMonoBehaviourAG> lateUpdateBehaviours = new HashList<IZOMonoBehaviourAG>(1000);

        public static float fixedDeltaTime
        {
            get
            {
                return Time.fixedDeltaTime;
            }
        }

        /// <summary>
        /// Example: fixedDeltaTime 0.02 at timeScale 2 gives 0.01; a zero time scale returns 0
        /// instead of dividing by zero.
        /// </summary>
        public static float unscaledFixedDeltaTime
        {
            get
            {
                if (Time.timeScale == 0)
                {
                    return 0;
                }

                return fixedDeltaTime / Time.timeScale;
            }
        }

        /// <summary>
        /// The leftover fraction of a fixed step, e.g. an accumulator of 0.005 with fixedDeltaTime
        /// 0.02 gives 0.25.
        /// </summary>
        public float interpolationFactor
        {
            get
            {
                if (fixedDeltaTime == 0)
                {
                    return 0;
                }

                return accumulator / fixedDeltaTime;
            }
        }

        /// <summary>
        /// A static member of a generic class, so each type argument T has its own value, written
        /// by that updater's frame coroutine.
        /// </summary>
        public static float deltaTime
        {
            get;
            private set;
        }

        public static float unscaledDeltaTime
        {
            get
            {
                if (Time.timeScale == 0)
                {
                    return 0;
                }

                return deltaTime / Time.timeScale;
            }
        }

        protected bool updateRunning
        {
            get;
            private set;
        }

        protected bool fixedUpdateRunning
        {
            get;
            private set;
        }

        protected virtual void Awake()
        {
            // Awake and OnEnable both call the start methods; the running flags keep each
            // coroutine from being started twice.
            StartUpdate();
            StartFixedUpdate();
        }

        protected void StartUpdate()
        {
            if (updateRunning)
            {
                return;
            }

            StartCoroutine(Man_UpdateCoroutine());
            updateRunning = true;
        }

        protected void StartFixedUpdate()
        {
            if (fixedUpdateRunning)
            {
                return;
            }

            StartCoroutine(Man_UpdateFixedCoroutine());
            fixedUpdateRunning = true;
        }

        IEnumerator Man_UpdateCoroutine()
        {
            // On the first pass currentTime is 0, so the difference is the whole time since
            // startup, which the clamp below limits to Time.maximumDeltaTime.
            float currentTime = 0;

            while (true)
            {
                float newTime = Time.realtimeSinceStartup;
                deltaTime = newTime - currentTime;

                // Zero or negative gaps and gaps above Time.maximumDeltaTime are both replaced by
                // Time.maximumDeltaTime.
                if (deltaTime <= 0 || deltaTime > Time.maximumDeltaTime)
                {
                    deltaTime = Time.maximumDeltaTime;
                }

                // Example: a 0.016 s frame at timeScale 2 gives deltaTime 0.032, and at timeScale
                // 0 it gives 0.
                deltaTime *= Time.timeScale;
                currentTime = newTime;

                Man_Update();
                Man_LateUpdate();
                yield return null;
            }
        }

        IEnumerator Man_UpdateFixedCoroutine()
        {
            // Fixed time-step logic with an accumulator
            float currentTime = Time.realtimeSinceStartup;

            while (true)
            {
                // While paused, the loop waits one frame and then still runs the step below, which
                // adds nothing to the accumulator because the scale is zero.
                if (Time.timeScale == 0)
                {
                    yield return null;
                }

                float newTime = Time.realtimeSinceStartup;
                float frameTime = newTime - currentTime;
                if (frameTime <= 0 || frameTime > Time.maximumDeltaTime)
                {
                    frameTime = Time.maximumDeltaTime;  // Avoid spiral of death
                }
                currentTime = newTime;
                // Example: fixedDeltaTime 0.02 and a 0.05 s frame at timeScale 1 add 0.05, the
                // loop below runs two steps, and 0.01 is carried over.
                accumulator += frameTime * Time.timeScale;

                while (accumulator >= fixedDeltaTime)
                {
                    Man_FixedUpdate();
                    accumulator -= fixedDeltaTime;
                }

                yield return null;
            }
        }

        /// <summary>
        /// Registering the same behaviour twice adds it once, because HashList.Add ignores
        /// duplicates.
        /// </summary>
        public void Register(Types updateType, IZOMonoBehaviourAG behaviour)
        {
            if (behaviour == null)
            {
                return;
            }

            switch (updateType)
            {
                case Types.FixedUpdate:
                    fixedUpdateBehaviours.Add(behaviour);
                    break;
                case Types.Update:
                    updateBehaviours.Add(behaviour);
                    break;
                case Types.LateUpdate:
                    lateUpdateBehaviours.Add(behaviour);
                    break;
            }
        }

        public void Unregister(Types updateType, IZOMonoBehaviourAG behaviour)
        {
            if (behaviour == null)
            {
                return;
            }

            switch (updateType)
            {
                case Types.FixedUpdate:
                    fixedUpdateBehaviours.Remove(behaviour);
                    break;
                case Types.Update:
                    updateBehaviours.Remove(behaviour);
                    break;
                case Types.LateUpdate:
                    lateUpdateBehaviours.Remove(behaviour);
                    break;
            }
        }

        protected virtual void Man_FixedUpdate()
        {
            // Walking from the end lets null entries be removed in place without skipping an item;
            // it also means behaviours run in reverse registration order.
            for (int i = fixedUpdateBehaviours.Count - 1; i >= 0; --i)
            {
                IZOMonoBehaviourAG behaviour = fixedUpdateBehaviours[i];

                if (behaviour == null)
                {
                    fixedUpdateBehaviours.RemoveAt(i);
                }
                else if (behaviour.used)
                {
                    behaviour.Man_FixedUpdate();
                }
            }
        }

        protected virtual void Man_Update()
        {
            for (int i = updateBehaviours.Count - 1; i >= 0; --i)
            {
                IZOMonoBehaviourAG behaviour = updateBehaviours[i];

                if (behaviour == null)
                {
                    updateBehaviours.RemoveAt(i);
                }
                else if (behaviour.used)
                {
                    behaviour.Man_Update();
                }
            }
        }

        protected virtual void Man_LateUpdate()
        {
            for (int i = lateUpdateBehaviours.Count - 1; i >= 0; --i)
            {
                IZOMonoBehaviourAG behaviour = lateUpdateBehaviours[i];
                
                if(behaviour == null)
                {
                    lateUpdateBehaviours.RemoveAt(i);
                }
                else if(behaviour.used)
                {
                    behaviour.Man_LateUpdate();
                }
            }
        }

        /// <summary>
        /// Clearing the flags lets StartUpdate and StartFixedUpdate start fresh coroutines on the
        /// next enable.
        /// </summary>
        public void Stop()
        {
            StopAllCoroutines();
            updateRunning = false;
            fixedUpdateRunning = false;
        }

        protected virtual void OnEnable()
        {
            StartUpdate();
            StartFixedUpdate();
        }

        protected virtual void OnDisable()
        {
            Stop();
        }

        /// <summary>
        /// Clearing and dropping the lists releases the references to every registered behaviour.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (fixedUpdateBehaviours != null)
            {
                fixedUpdateBehaviours.Clear();
                fixedUpdateBehaviours = null;
            }
            if (updateBehaviours != null)
            {
                updateBehaviours.Clear();
                updateBehaviours = null;
            }
            if (lateUpdateBehaviours != null)
            {
                lateUpdateBehaviours.Clear();
                lateUpdateBehaviours = null;
            }
        }
    }
}
