// Stand-in for Unity's audio (AudioSource, AudioClip in UnityEngine; AudioMixer in UnityEngine.Audio): no sound, plays and mixer settings logged.
using System;

namespace UnityEngine
{
    /// <summary>A sound asset; the host gives it a name and a length in seconds.</summary>
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Plays a clip over the source's own; a missing clip throws (Arrow catches it).</summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null)
            {
                throw new ArgumentNullException(nameof(clip), "PlayOneShot was called with a null AudioClip.");
            }
            Debug.Log("Audio: play one shot " + clip.name);
        }

        // The source plays nothing of its own (one-shots are only logged), so there is nothing to stop.
        public void Stop()
        {
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>A mixer asset: setting an exposed parameter is logged.</summary>
    public class AudioMixer : Object
    {
        public bool SetFloat(string name, float value)
        {
            Debug.Log("AudioMixer " + this.name + ": " + name + " = " + value);
            return true;
        }
    }
}
