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
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        D = 100,
        S = 115,
        W = 119,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Mouse0 = 323,
        Mouse1 = 324
    }

    /// <summary>
    /// Values the host sets hold for the next frame and are cleared at its end (set them again for
    /// every frame they should last). mousePosition follows the touch and stays where it was last put.
    /// </summary>
    public static class Input
    {
        private static bool hasTouch;
        private static Touch touch;
        private static Vector2 lastTouchPosition;
        private static Vector3 mouse;
        private static bool mouseLeft;
        private static bool mouseLeftBefore;
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

        /// <summary>Host: one touch for the next frame (deltaPosition from the last touch position).</summary>
        public static void SetTouch(TouchPhase phase, Vector2 position)
        {
            Vector2 delta = phase == TouchPhase.Began ? Vector2.zero : position - lastTouchPosition;
            touch = new Touch { fingerId = 0, position = position, deltaPosition = delta, phase = phase, tapCount = 1 };
            hasTouch = true;
            lastTouchPosition = position;
            mouse = new Vector3(position.x, position.y, 0f);
        }

        /// <summary>Host: the mouse position and left button for the next frame.</summary>
        public static void SetMouse(Vector3 position, bool leftButton)
        {
            mouse = position;
            mouseLeft = leftButton;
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
            keysHeld.Add(key);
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

        public static Touch[] touches
        {
            get { return hasTouch ? new[] { touch } : new Touch[0]; }
        }

        public static Vector3 mousePosition
        {
            get { return mouse; }
        }

        // A touch that is down counts as the left mouse button, as on a phone.
        private static bool LeftNow
        {
            get { return mouseLeft || (hasTouch && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled); }
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && LeftNow;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && LeftNow && !mouseLeftBefore;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !LeftNow && mouseLeftBefore;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return keysHeld.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static float GetAxisRaw(string axisName)
        {
            return GetAxis(axisName);
        }

        internal static void EndFrame()
        {
            mouseLeftBefore = LeftNow;
            hasTouch = false;
            mouseLeft = false;
            axes.Clear();
            keysDown.Clear();
            keysHeld.Clear();
        }
    }
}
