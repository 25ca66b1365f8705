// Stand-in for Unity's video playback (UnityEngine.Video): a clip plays its length in game time; no pictures.
using System;

namespace UnityEngine.Video
{
    /// <summary>A video asset; the host gives it a length in seconds.</summary>
    public class VideoClip : Object
    {
        public double length { get; set; }
    }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        [SerializeField] private VideoClip m_Clip;
        [SerializeField] private bool m_IsLooping;
        private bool playing;
        private bool paused;
        private bool ticking;
        private double m_Time;

        /// <summary>Raised when playback reaches the end of the clip.</summary>
        public event EventHandler loopPointReached;

        public VideoClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool isLooping { get { return m_IsLooping; } set { m_IsLooping = value; } }
        public bool isPlaying { get { return playing; } }
        public bool isPaused { get { return paused; } }

        /// <summary>Seconds played of the clip.</summary>
        public double time { get { return m_Time; } set { m_Time = Math.Max(0.0, value); } }

        public void Play()
        {
            if (m_Clip == null)
            {
                Debug.LogWarning("VideoPlayer: play with no clip on " + name);
                return;
            }
            if (playing)
            {
                return;
            }
            playing = true;
            paused = false;
            Debug.Log("VideoPlayer: play " + m_Clip.name + " at " + m_Time.ToString("0.00") + "s");
            SetTicking(true);
        }

        public void Pause()
        {
            if (!playing)
            {
                return;
            }
            playing = false;
            paused = true;
            SetTicking(false);
            Debug.Log("VideoPlayer: pause at " + m_Time.ToString("0.00") + "s");
        }

        public void Stop()
        {
            playing = false;
            paused = false;
            m_Time = 0.0;
            SetTicking(false);
            Debug.Log("VideoPlayer: stop");
        }

        private void SetTicking(bool on)
        {
            if (on && !ticking)
            {
                EngineLoop.TweenUpdate += Tick;
            }
            else if (!on && ticking)
            {
                EngineLoop.TweenUpdate -= Tick;
            }
            ticking = on;
        }

        /// <summary>Each frame while playing: advances by the frame's game time and ends the clip at its length.</summary>
        private void Tick()
        {
            if (this == null)
            {
                // Destroyed with its object: playback ends silently.
                playing = false;
                SetTicking(false);
                return;
            }
            if (!isActiveAndEnabled || m_Clip == null)
            {
                return;
            }
            m_Time += Time.deltaTime;
            if (m_Time < m_Clip.length)
            {
                return;
            }
            if (m_IsLooping)
            {
                m_Time = m_Clip.length > 0.0 ? m_Time % m_Clip.length : 0.0;
            }
            else
            {
                playing = false;
                m_Time = 0.0;
                SetTicking(false);
            }
            Debug.Log("VideoPlayer: end of " + m_Clip.name);
            loopPointReached?.Invoke(this);
        }
    }
}
