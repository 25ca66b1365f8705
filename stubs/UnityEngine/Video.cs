// Stand-in for Unity's video playback (UnityEngine.Video): a clip plays its length in game time; no pictures.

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
        private bool playing;
        private bool ticking;
        private double m_Time;

        /// <summary>Raised when playback reaches the end of the clip.</summary>
        public event EventHandler loopPointReached;

        public VideoClip clip { get { return m_Clip; } set { m_Clip = value; } }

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
            SetTicking(false);
            Debug.Log("VideoPlayer: pause at " + m_Time.ToString("0.00") + "s");
        }

        public void Stop()
        {
            playing = false;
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
            playing = false;
            m_Time = 0.0;
            SetTicking(false);
            Debug.Log("VideoPlayer: end of " + m_Clip.name);
            loopPointReached?.Invoke(this);
        }
    }
}
