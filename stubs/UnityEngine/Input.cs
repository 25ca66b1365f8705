// Stand-in for Unity's input (UnityEngine.Input): the host sets one touch, the mouse, axes and keys for one frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    /// <summary>
    /// Values the host sets hold for the next frame and are cleared at its end (set them again for
    /// every frame they should last). mousePosition follows the touch and stays where it was last put.
    /// </summary>
    public static class Input
    {
        private static bool hasTouch;
        private static Touch touch;
        private static Vector3 mouse;
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>Host: one touch for the next frame.</summary>
        public static void SetTouch(TouchPhase phase, Vector2 position)
        {
            touch = new Touch { phase = phase };
            hasTouch = true;
            mouse = new Vector3(position.x, position.y, 0f);
        }

        /// <summary>Host: an axis value ("Mouse X", "Horizontal", ...) for the next frame.</summary>
        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        /// <summary>Host: a key pressed in the next frame.</summary>
        public static void SetKeyDown(KeyCode key)
        {
            keysDown.Add(key);
        }

        public static int touchCount
        {
            get { return hasTouch ? 1 : 0; }
        }

        public static Touch GetTouch(int index)
        {
            if (!hasTouch || index != 0)
            {
                throw new ArgumentException("Index out of bounds.");
            }
            return touch;
        }

        public static Vector3 mousePosition
        {
            get { return mouse; }
        }

        // A touch that is down counts as the left mouse button, as on a phone.
        public static bool GetMouseButton(int button)
        {
            return button == 0 && hasTouch && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        internal static void EndFrame()
        {
            hasTouch = false;
            axes.Clear();
            keysDown.Clear();
        }
    }
}
