// Stand-in for Unity's rendering and animation types (Camera, textures, sprites, materials, fonts, canvases, Animator, Animation, Gradient, AnimationCurve): nothing is drawn; values are kept and calls logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private static Camera s_Main;

        [SerializeField] private RenderTexture m_TargetTexture;

        /// <summary>
        /// The host sets it; when unset or destroyed, the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                if (s_Main != null)
                {
                    return s_Main;
                }
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.isActiveAndEnabled && camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
            set { s_Main = value; }
        }

        public RenderTexture targetTexture { get { return m_TargetTexture; } set { m_TargetTexture = value; } }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        public int depth { get; set; }

        /// <summary>A new texture of that size (no pool: nothing is rendered into it).</summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
        {
            RenderTexture texture = new RenderTexture(width, height, depthBuffer);
            texture.name = "TempBuffer " + width + "x" + height;
            Debug.Log("RenderTexture: " + width + "x" + height + " depth " + depthBuffer);
            return texture;
        }
    }

    /// <summary>An image asset; the host makes blank ones by name.</summary>
    public class Sprite : Object
    {
    }

    /// <summary>Texture slots by property name.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            Texture value;
            textures.TryGetValue(name, out value);
            return value;
        }
    }

    public class Font : Object
    {
        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset()
            : this("")
        {
        }

        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }

        public override string ToString()
        {
            return text;
        }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public sealed class Canvas : Behaviour
    {
        [SerializeField] private RenderMode m_RenderMode = RenderMode.ScreenSpaceOverlay;

        public RenderMode renderMode { get { return m_RenderMode; } set { m_RenderMode = value; } }

        /// <summary>No layout pass exists, so there is nothing to bring up to date.</summary>
        public static void ForceUpdateCanvases()
        {
        }
    }

    /// <summary>Alpha and input flags for a UI subtree, kept as given.</summary>
    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1f;
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private bool m_BlocksRaycasts = true;

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public bool blocksRaycasts { get { return m_BlocksRaycasts; } set { m_BlocksRaycasts = value; } }
    }

    /// <summary>Plays states by name; nothing moves, the state is kept and logged.</summary>
    public class Animator : Behaviour
    {
        /// <summary>The state last started with Play (for the host to show).</summary>
        public string currentState { get; private set; }

        public void Play(string stateName)
        {
            currentState = stateName;
            Debug.Log("Animator " + gameObject.name + ": Play " + stateName);
        }
    }

    public class AnimationClip : Object
    {
    }

    public class AnimationState
    {
        public AnimationState(string name, AnimationClip clip)
        {
            this.name = name;
            this.clip = clip;
        }

        public string name { get; private set; }
        public AnimationClip clip { get; private set; }
        public float speed { get; set; } = 1f;
    }

    /// <summary>Legacy animation: clips by name (the host adds them with AddClip); Play logs and records.</summary>
    public class Animation : Behaviour
    {
        [SerializeField] private List<AnimationClip> m_Clips = new List<AnimationClip>();
        [SerializeField] private List<string> m_ClipNames = new List<string>();
        [NonSerialized] private Dictionary<string, AnimationState> states;

        /// <summary>The clip last started with Play (for the host to show).</summary>
        public string playingClip { get; private set; }

        /// <summary>The state of the clip with that name, or null when there is none.</summary>
        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                States().TryGetValue(name, out state);
                return state;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            m_Clips.Add(clip);
            m_ClipNames.Add(newName);
            States()[newName] = new AnimationState(newName, clip);
        }

        /// <summary>False, with a warning, when no clip has that name.</summary>
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.LogWarning("Animation " + gameObject.name + ": no clip " + animation);
                return false;
            }
            playingClip = animation;
            Debug.Log("Animation " + gameObject.name + ": Play " + animation + " speed " + state.speed);
            return true;
        }

        private Dictionary<string, AnimationState> States()
        {
            if (states == null)
            {
                states = new Dictionary<string, AnimationState>();
                for (int i = 0; i < m_Clips.Count && i < m_ClipNames.Count; i++)
                {
                    states[m_ClipNames[i]] = new AnimationState(m_ClipNames[i], m_Clips[i]);
                }
            }
            return states;
        }
    }

    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time)
        {
            this.alpha = alpha;
            this.time = time;
        }
    }

    /// <summary>Colour and alpha keys blended linearly; the default is plain white.</summary>
    [Serializable]
    public class Gradient
    {
        [SerializeField] private GradientColorKey[] m_ColorKeys =
        {
            new GradientColorKey(Color.white, 0f),
            new GradientColorKey(Color.white, 1f)
        };
        [SerializeField] private GradientAlphaKey[] m_AlphaKeys =
        {
            new GradientAlphaKey(1f, 0f),
            new GradientAlphaKey(1f, 1f)
        };

        public GradientColorKey[] colorKeys { get { return m_ColorKeys; } set { m_ColorKeys = value; } }
        public GradientAlphaKey[] alphaKeys { get { return m_AlphaKeys; } set { m_AlphaKeys = value; } }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            m_ColorKeys = colorKeys;
            m_AlphaKeys = alphaKeys;
        }

        public Color Evaluate(float time)
        {
            Color color = Color.white;
            if (m_ColorKeys != null && m_ColorKeys.Length > 0)
            {
                GradientColorKey[] keys = Sorted(m_ColorKeys, k => k.time);
                color = Blend(keys, time, k => k.time, (a, b, t) => Color.LerpUnclamped(a.color, b.color, t), k => k.color);
            }
            float alpha = 1f;
            if (m_AlphaKeys != null && m_AlphaKeys.Length > 0)
            {
                GradientAlphaKey[] keys = Sorted(m_AlphaKeys, k => k.time);
                alpha = Blend(keys, time, k => k.time, (a, b, t) => Mathf.LerpUnclamped(a.alpha, b.alpha, t), k => k.alpha);
            }
            color.a = alpha;
            return color;
        }

        private static TKey[] Sorted<TKey>(TKey[] keys, Func<TKey, float> timeOf)
        {
            TKey[] copy = (TKey[])keys.Clone();
            Array.Sort(copy, (a, b) => timeOf(a).CompareTo(timeOf(b)));
            return copy;
        }

        /// <summary>The value at time: held before the first and after the last key, linear between.</summary>
        private static TValue Blend<TKey, TValue>(TKey[] keys, float time, Func<TKey, float> timeOf,
            Func<TKey, TKey, float, TValue> lerp, Func<TKey, TValue> valueOf)
        {
            if (time <= timeOf(keys[0]))
            {
                return valueOf(keys[0]);
            }
            for (int i = 1; i < keys.Length; i++)
            {
                float end = timeOf(keys[i]);
                if (time <= end)
                {
                    float start = timeOf(keys[i - 1]);
                    float t = end > start ? (time - start) / (end - start) : 1f;
                    return lerp(keys[i - 1], keys[i], t);
                }
            }
            return valueOf(keys[keys.Length - 1]);
        }
    }

    [Serializable]
    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    /// <summary>Keys joined by straight lines; held flat outside the first and last key; empty gives 0.</summary>
    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] private Keyframe[] m_Keys = new Keyframe[0];

        public AnimationCurve()
        {
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public Keyframe[] keys
        {
            get { return (Keyframe[])m_Keys.Clone(); }
            set
            {
                m_Keys = value == null ? new Keyframe[0] : (Keyframe[])value.Clone();
                Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time));
            }
        }

        public float Evaluate(float time)
        {
            if (m_Keys == null || m_Keys.Length == 0)
            {
                return 0f;
            }
            if (time <= m_Keys[0].time)
            {
                return m_Keys[0].value;
            }
            for (int i = 1; i < m_Keys.Length; i++)
            {
                if (time <= m_Keys[i].time)
                {
                    Keyframe a = m_Keys[i - 1];
                    Keyframe b = m_Keys[i];
                    float t = b.time > a.time ? (time - a.time) / (b.time - a.time) : 1f;
                    return Mathf.LerpUnclamped(a.value, b.value, t);
                }
            }
            return m_Keys[m_Keys.Length - 1].value;
        }
    }
}
