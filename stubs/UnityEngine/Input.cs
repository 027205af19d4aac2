// Stand-in for the Unity engine: Input, Cursor and Screen; the state is set by the player (EngineHost), not read from devices.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
        Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        BackQuote = 96,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Delete = 127,
        Keypad8 = 264, Keypad9 = 265,
        KeypadMinus = 269, KeypadPlus = 270,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        LeftCommand = 310,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329,
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Ended = 3,
        Canceled = 4,
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        static Vector3 s_MousePosition;
        static Vector3 s_LastMousePosition;
        static Vector2 s_Scroll;
        static string s_InputString = "";
        static Touch[] s_Touches = new Touch[0];

        public static Vector3 mousePosition => s_MousePosition;
        public static Vector2 mouseScrollDelta => s_Scroll;
        /// <summary>
        /// Fixed values here; Unity reports the actual devices.
        /// </summary>
        public static bool mousePresent => true;
        public static bool touchSupported => false;
        public static int touchCount => s_Touches.Length;
        public static Touch[] touches => (Touch[])s_Touches.Clone();
        public static Touch GetTouch(int index) => index >= 0 && index < s_Touches.Length ? s_Touches[index] : throw new ArgumentException("Index out of bounds.");
        public static string inputString => s_InputString;

        public static bool anyKey => s_Held.Count > 0;
        public static bool anyKeyDown => s_Down.Count > 0;

        public static bool GetKey(KeyCode key) => s_Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_Up.Contains(key);

        public static bool GetMouseButton(int button) => s_Held.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => s_Down.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => s_Up.Contains(KeyCode.Mouse0 + button) || (button == 0 && ClickRelease);
        // Set while the player's UI click lets go, as the left button is released in the frame a real click ends.
        internal static bool ClickRelease;

        /// <summary>
        /// Returns the raw value; Unity smooths key axes over time by the axis sensitivity and
        /// gravity.
        /// </summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);

        public static float GetAxisRaw(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return Direction(KeyCode.RightArrow, KeyCode.D) - Direction(KeyCode.LeftArrow, KeyCode.A);
                case "Vertical": return Direction(KeyCode.UpArrow, KeyCode.W) - Direction(KeyCode.DownArrow, KeyCode.S);
                case "Mouse X": return (s_MousePosition.x - s_LastMousePosition.x) * 0.1f;
                case "Mouse Y": return (s_MousePosition.y - s_LastMousePosition.y) * 0.1f;
                case "Mouse ScrollWheel": return s_Scroll.y * 0.1f;
                // Only these axes exist, built in; Unity reads them from the project's input
                // settings, and also throws for an unknown name.
                default: throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            }
        }

        static float Direction(KeyCode a, KeyCode b) => s_Held.Contains(a) || s_Held.Contains(b) ? 1f : 0f;

        public static void ResetInputAxes()
        {
            s_Held.Clear();
            s_Down.Clear();
            s_Up.Clear();
            s_Scroll = Vector2.zero;
            s_LastMousePosition = s_MousePosition;
        }

        // ---- set by EngineHost ----

        internal static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                if (s_Held.Add(key)) s_Down.Add(key);
            }
            else if (s_Held.Remove(key)) s_Up.Add(key);
        }

        internal static void SetMousePosition(Vector3 position) { s_MousePosition = position; }
        internal static void AddScroll(Vector2 delta) { s_Scroll += delta; }
        internal static void AddText(string text) { s_InputString += text; }

        // The fingers on the screen, as they stand until the player sets others.
        internal static void SetTouches(Touch[] touches) => s_Touches = (Touch[])touches.Clone();

        // What held only for one frame (presses, releases, scroll, typed text, mouse motion) ends with it.
        internal static void EndFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
            s_Scroll = Vector2.zero;
            s_InputString = "";
            s_LastMousePosition = s_MousePosition;
        }
    }
}
