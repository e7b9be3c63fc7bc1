// Stand-in for the Unity engine (UnityEngine): silent audio. AudioClip and AudioSource keep their
// settings and a play state that lasts the clip's length in unscaled time; no sound is made.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        [SerializeField] int m_Samples;
        [SerializeField] int m_Channels = 1;
        [SerializeField] int m_Frequency = 44100;

        AudioClip() { }

        /// <summary>
        /// This stub ignores the stream flag, which Unity uses to choose a streamed clip.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, m_Samples = lengthSamples, m_Channels = channels, m_Frequency = frequency };
        }

        public int samples { get { return m_Samples; } }
        public int channels { get { return m_Channels; } }
        public int frequency { get { return m_Frequency; } }
        public float length { get { return m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f; } }
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] float m_Volume = 1f;
        [SerializeField] float m_Pitch = 1f;
        [SerializeField] bool m_Loop;
        [SerializeField] bool m_Mute;
        [SerializeField] bool m_PlayOnAwake = true;
        bool playing, paused;
        float startReal, offset;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public bool mute { get { return m_Mute; } set { m_Mute = value; } }
        public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }

        float Position { get { return paused ? offset : offset + (Time.realtimeSinceStartup - startReal) * Math.Abs(m_Pitch); } }

        public bool isPlaying
        {
            get
            {
                if (playing && !paused && !m_Loop && (m_Clip == null || Position >= m_Clip.length)) playing = false;
                return playing && !paused;
            }
        }
        public float time
        {
            get
            {
                if (!playing || m_Clip == null) return 0f;
                float p = Position;
                return m_Loop && m_Clip.length > 0 ? p % m_Clip.length : Math.Min(p, m_Clip.length);
            }
            set { offset = value; startReal = Time.realtimeSinceStartup; }
        }

        // After Pause, Play goes on from where it stopped.
        public void Play()
        {
            if (!paused) offset = 0f;
            paused = false;
            playing = m_Clip != null;
            startReal = Time.realtimeSinceStartup;
        }
        public void Stop() { playing = paused = false; offset = 0f; }
        public void Pause()
        {
            if (!isPlaying) return;
            offset = Position;
            paused = true;
        }
        /// <summary>
        /// Both PlayOneShot overloads do nothing in this stub, while Unity plays the clip once
        /// through this source, scaled by volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }

        void OnEnable() { if (m_PlayOnAwake && m_Clip != null) Play(); }
        void OnDisable() { Stop(); }
    }
}
