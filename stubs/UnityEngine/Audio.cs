// Stand-in for Unity's audio (AudioSource, AudioClip in UnityEngine; AudioMixer in UnityEngine.Audio): no sound, values kept and plays logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A sound asset; the host gives it a name and a length in seconds.</summary>
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private float m_Volume = 1f;
        [SerializeField] private bool m_Loop;
        [SerializeField] private bool m_Mute;
        private bool playing;
        private float startTime;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public bool mute { get { return m_Mute; } set { m_Mute = value; } }

        /// <summary>True from Play until Stop, or until the clip's length has passed in game time (unless looping).</summary>
        public bool isPlaying
        {
            get
            {
                if (!playing || m_Clip == null)
                {
                    return false;
                }
                return m_Loop || Time.time < startTime + m_Clip.length;
            }
        }

        public void Play()
        {
            if (m_Clip == null)
            {
                return;
            }
            playing = true;
            startTime = Time.time;
            Debug.Log("Audio: play " + m_Clip.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        /// <summary>Plays a clip over the source's own; a missing clip throws (Arrow catches it).</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null)
            {
                throw new ArgumentNullException(nameof(clip), "PlayOneShot was called with a null AudioClip.");
            }
            Debug.Log("Audio: play one shot " + clip.name);
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Debug.Log("Audio: stop " + m_Clip.name);
            }
            playing = false;
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>A mixer asset: exposed parameters by name, values kept as given.</summary>
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            Debug.Log("AudioMixer " + this.name + ": " + name + " = " + value);
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return parameters.TryGetValue(name, out value);
        }
    }
}
