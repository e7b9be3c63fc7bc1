// Stand-in for the Unity engine (UnityEngine): ParticleSystem and the legacy Animation with their play
// state on the loop's scaled time (nothing is simulated or drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public sealed class ParticleSystem : Component
    {
        [SerializeField] float m_Duration = 5f;
        [SerializeField] bool m_Loop = true;
        [SerializeField] bool m_PlayOnAwake = true;
        [SerializeField] bool m_EnableEmission = true;
        [SerializeField] float m_StartLifetime = 5f;
        bool playing;
        float startTime;
        float emissionEnd = float.NegativeInfinity;

        // Settable here so that a host or test can make one as a prefab would hold it.
        public float duration { get { return m_Duration; } set { m_Duration = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
        public bool enableEmission { get { return m_EnableEmission; } set { m_EnableEmission = value; } }
        public float startLifetime { get { return m_StartLifetime; } set { m_StartLifetime = value; } }

        float Elapsed { get { return Time.time - startTime; } }
        public bool isPlaying
        {
            get
            {
                if (playing && !m_Loop && Elapsed >= m_Duration) { playing = false; emissionEnd = startTime + m_Duration; }
                return playing;
            }
        }
        public bool isStopped { get { return !isPlaying; } }
        public float time
        {
            get { if (!isPlaying) return 0f; return m_Loop && m_Duration > 0 ? Elapsed % m_Duration : Math.Min(Elapsed, m_Duration); }
            set { startTime = Time.time - value; }
        }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            if (!isPlaying) { playing = true; startTime = Time.time; }
            if (withChildren) foreach (ParticleSystem ps in Children()) ps.Play(false);
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren)
        {
            if (isPlaying) { playing = false; emissionEnd = Time.time; }
            if (withChildren) foreach (ParticleSystem ps in Children()) ps.Stop(false);
        }
        /// <summary>
        /// No particles exist in this stub, so Clear only forgets when emission ended. After it,
        /// IsAlive holds only while the system is playing or a child is alive.
        /// </summary>
        public void Clear() { emissionEnd = float.NegativeInfinity; }

        // Alive while playing, or while the particles already emitted still live.
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren)
        {
            bool alive = isPlaying || (m_EnableEmission && Time.time - emissionEnd < m_StartLifetime);
            if (!alive && withChildren) foreach (ParticleSystem ps in Children()) if (ps.IsAlive(false)) return true;
            return alive;
        }

        IEnumerable<ParticleSystem> Children()
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true)) if (ps != this) yield return ps;
        }

        void OnEnable() { if (m_PlayOnAwake) Play(false); }
        void OnDisable() { playing = false; Clear(); }
    }

    public sealed class AnimationClip : Object
    {
        [SerializeField] float m_Length;
        [SerializeField] WrapMode m_WrapMode;
        // Settable here so that a host or test can make one as an asset would hold it.
        public float length { get { return m_Length; } set { m_Length = value; } }
        public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }
    }

    public sealed class Animation : Behaviour
    {
        [SerializeField] AnimationClip m_Clip;
        [SerializeField] bool m_PlayAutomatically = true;
        [SerializeField] WrapMode m_WrapMode;
        AnimationClip playingClip;
        float startTime;

        public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool playAutomatically { get { return m_PlayAutomatically; } set { m_PlayAutomatically = value; } }
        public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }

        public AnimationClip GetClip(string name)
        {
            // Only the single default clip can be found, by its name. Unity's Animation holds a
            // list of clips and finds any of them. So here Play(name) fails for every name but the
            // default clip's.
            return m_Clip != null && m_Clip.name == name ? m_Clip : null;
        }

        public bool isPlaying { get { return Current != null; } }
        public bool IsPlaying(string name) { AnimationClip c = Current; return c != null && c.name == name; }

        public bool Play() { return Play(m_Clip); }
        public bool Play(string animation) { return Play(GetClip(animation)); }
        bool Play(AnimationClip c)
        {
            if (c == null) return false;
            playingClip = c;
            startTime = Time.time;
            return true;
        }
        public void Stop() { playingClip = null; }

        // A clip that does not loop stops after its length.
        AnimationClip Current
        {
            get
            {
                if (playingClip == null) return null;
                WrapMode mode = playingClip.wrapMode != WrapMode.Default ? playingClip.wrapMode : m_WrapMode;
                bool loops = mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever;
                if (!loops && Time.time - startTime >= playingClip.length) playingClip = null;
                return playingClip;
            }
        }

        void OnEnable() { if (m_PlayAutomatically) Play(); }
        void OnDisable() { Stop(); }
    }
}
