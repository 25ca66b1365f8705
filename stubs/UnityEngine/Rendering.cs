// Stand-in for Unity's rendering and animation types (Camera, textures, sprites, materials, fonts, canvases, Animator, Animation, Gradient, AnimationCurve): nothing is drawn; values are kept and calls logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.isActiveAndEnabled && camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public RenderTexture targetTexture { get; set; }
    }

    public class Texture : Object
    {
    }

    public class RenderTexture : Texture
    {
        /// <summary>A new texture of that size (no pool: nothing is rendered into it).</summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
        {
            var texture = new RenderTexture { name = "TempBuffer " + width + "x" + height };
            Debug.Log("RenderTexture: " + width + "x" + height + " depth " + depthBuffer);
            return texture;
        }
    }

    /// <summary>An image asset; the host makes blank ones by name.</summary>
    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        /// <summary>Nothing is drawn, so nothing keeps the texture.</summary>
        public void SetTexture(string name, Texture value)
        {
        }
    }

    public class Font : Object
    {
        public Font(string name)
        {
            this.name = name;
        }
    }

    public class TextAsset : Object
    {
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
        ScreenSpaceCamera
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

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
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
        public float speed { get; set; } = 1f;
    }

    /// <summary>Legacy animation: clips by name (the host adds them with AddClip); Play logs.</summary>
    public class Animation : Behaviour
    {
        [SerializeField] private List<string> m_ClipNames = new List<string>();
        [NonSerialized] private Dictionary<string, AnimationState> states;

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
            m_ClipNames.Add(newName);
            States()[newName] = new AnimationState();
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
            Debug.Log("Animation " + gameObject.name + ": Play " + animation + " speed " + state.speed);
            return true;
        }

        private Dictionary<string, AnimationState> States()
        {
            if (states == null)
            {
                states = new Dictionary<string, AnimationState>();
                foreach (string clipName in m_ClipNames)
                {
                    states[clipName] = new AnimationState();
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
    }

    /// <summary>Keys joined by straight lines; held flat outside the first and last key; empty gives 0.</summary>
    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] private Keyframe[] m_Keys = new Keyframe[0];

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
