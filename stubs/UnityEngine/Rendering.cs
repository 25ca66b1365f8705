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

    /// <summary>Colour keys blended linearly; the default is plain white.</summary>
    [Serializable]
    public class Gradient
    {
        [SerializeField] private GradientColorKey[] m_ColorKeys =
        {
            new GradientColorKey(Color.white, 0f),
            new GradientColorKey(Color.white, 1f)
        };

        public GradientColorKey[] colorKeys { get { return m_ColorKeys; } set { m_ColorKeys = value; } }

        /// <summary>The colour at time: held before the first and after the last key, linear between.</summary>
        public Color Evaluate(float time)
        {
            if (m_ColorKeys == null || m_ColorKeys.Length == 0)
            {
                return Color.white;
            }
            GradientColorKey[] keys = (GradientColorKey[])m_ColorKeys.Clone();
            Array.Sort(keys, (a, b) => a.time.CompareTo(b.time));
            if (time <= keys[0].time)
            {
                return keys[0].color;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    float start = keys[i - 1].time;
                    float t = keys[i].time > start ? (time - start) / (keys[i].time - start) : 1f;
                    return Color.LerpUnclamped(keys[i - 1].color, keys[i].color, t);
                }
            }
            return keys[keys.Length - 1].color;
        }
    }

    /// <summary>A curve without keys (none is ever given one): Evaluate gives 0.</summary>
    [Serializable]
    public class AnimationCurve
    {
        public float Evaluate(float time)
        {
            return 0f;
        }
    }
}
