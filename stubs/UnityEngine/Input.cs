// Stand-in for the Unity engine (UnityEngine): Input (mouse, keys, touches and axes set by the host),
// Touch, TouchPhase and KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }

    // State is set through Engine.Set*; GetXDown/GetXUp are true for the one frame after a change.
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressedSinceFrame = new HashSet<KeyCode>(), releasedSinceFrame = new HashSet<KeyCode>();
        static HashSet<KeyCode> downThisFrame = new HashSet<KeyCode>(), upThisFrame = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; internal set; }
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return downThisFrame.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return upThisFrame.Contains(key); }
        public static bool GetMouseButton(int button) { return GetKey(MouseKey(button)); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(MouseKey(button)); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(MouseKey(button)); }
        /// <summary>
        /// Here an axis that was never set gives 0, and a set value is returned at once with no
        /// smoothing. Unity throws an ArgumentException for an axis not set up in its input
        /// settings, and GetAxis smooths keyboard and joystick input over time.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

        internal static KeyCode MouseKey(int button) { return KeyCode.Mouse0 + button; }

        internal static void SetButton(KeyCode key, bool down)
        {
            if (down && held.Add(key)) pressedSinceFrame.Add(key);
            if (!down && held.Remove(key)) releasedSinceFrame.Add(key);
        }

        internal static void BeginFrame()
        {
            downThisFrame = new HashSet<KeyCode>(pressedSinceFrame);
            upThisFrame = new HashSet<KeyCode>(releasedSinceFrame);
            pressedSinceFrame.Clear();
            releasedSinceFrame.Clear();
        }

        internal static void Reset()
        {
            held.Clear(); pressedSinceFrame.Clear(); releasedSinceFrame.Clear();
            downThisFrame.Clear(); upThisFrame.Clear(); axes.Clear();
            mousePosition = Vector3.zero;
            touches = new Touch[0];
        }
    }
}
