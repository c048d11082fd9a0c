// Part of the stand-in for the Unity engine: Input. It reads only what the player is fed (taps and
// held touches as touch and mouse, key presses, axes); the queued input is applied at the start of each frame.
using System;
using System.Collections.Generic;
namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum TouchType { Direct = 0, Indirect = 1, Stylus = 2 }
    public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public float pressure { get; set; }
        public TouchType type { get; set; }
    }
    public struct AccelerationEvent { public Vector3 acceleration { get; set; } public float deltaTime { get; set; } }
    public class Gyroscope
    {
        public bool enabled { get; set; }
        public Quaternion attitude { get; set; } = Quaternion.identity;
        public Vector3 gravity { get; set; } = new Vector3(0f, -1f, 0f);
        public Vector3 rotationRate { get; set; }
        public Vector3 userAcceleration { get; set; }
        public float updateInterval { get; set; } = 0.1f;
    }
    public class Compass { public bool enabled { get; set; } public float trueHeading { get; set; } public float magneticHeading { get; set; } }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>();
        static readonly List<Touch> s_Touches = new List<Touch>();
        internal static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        // Input queued for the coming frames: [0] is applied at the start of the next frame.
        static readonly List<List<KeyValuePair<string, Action>>> s_Queue = new List<List<KeyValuePair<string, Action>>>();

        public static bool GetKey(KeyCode key) => key >= KeyCode.Mouse0 && key <= KeyCode.Mouse6 ? GetMouseButton(key - KeyCode.Mouse0) : s_Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => key >= KeyCode.Mouse0 && key <= KeyCode.Mouse6 ? GetMouseButtonDown(key - KeyCode.Mouse0) : s_Down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => key >= KeyCode.Mouse0 && key <= KeyCode.Mouse6 ? GetMouseButtonUp(key - KeyCode.Mouse0) : s_Up.Contains(key);
        /// <summary>
        /// Names are parsed as KeyCode member names, ignoring case, and an unknown name gives
        /// false. Unity uses its own key names such as "left shift" or "up", and throws
        /// ArgumentException for a name it does not know.
        /// </summary>
        public static bool GetKey(string name) => Enum.TryParse(name, true, out KeyCode k) && GetKey(k);
        public static bool GetKeyDown(string name) => Enum.TryParse(name, true, out KeyCode k) && GetKeyDown(k);
        public static bool GetKeyUp(string name) => Enum.TryParse(name, true, out KeyCode k) && GetKeyUp(k);
        public static bool GetMouseButton(int button) => s_Held.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => s_Down.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => s_Up.Contains(KeyCode.Mouse0 + button);
        /// <summary>
        /// True while the stored axis of that name is nonzero, and false for a name that is not
        /// stored, where Unity throws ArgumentException.
        /// </summary>
        public static bool GetButton(string buttonName) => GetAxisRaw(buttonName) != 0f;
        /// <summary>
        /// Always false here, as is GetButtonUp, so a button's first and last frame are never
        /// reported. In Unity these tell the frame a virtual button goes down or up.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => false;
        public static bool GetButtonUp(string buttonName) => false;
        /// <summary>
        /// Returns the stored value at once, with no smoothing, and 0 for a name that is not
        /// stored. Unity's GetAxis smooths keyboard and button axes over frames, which GetAxisRaw
        /// does not, and throws ArgumentException for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => s_Axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static string[] GetJoystickNames() => new string[0];
        public static void ResetInputAxes() { s_Axes.Clear(); s_Held.Clear(); }

        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Always zero here, because nothing feeds it, unlike Unity, where it carries the frame's
        /// scroll-wheel movement.
        /// </summary>
        public static Vector2 mouseScrollDelta => new Vector2(0f, 0f);
        public static bool mousePresent => true;
        public static bool anyKey => s_Held.Count > 0;
        public static bool anyKeyDown => s_Down.Count > 0;
        /// <summary>
        /// Always empty here. In Unity it holds the characters typed during the frame.
        /// </summary>
        public static string inputString => "";

        public static int touchCount => s_Touches.Count;
        public static Touch[] touches => s_Touches.ToArray();
        public static Touch GetTouch(int index) => s_Touches[index];
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool touchSupported => true;
        /// <summary>
        /// Neither flag changes anything here: fed touches always press mouse button 0, and only
        /// finger 0 is ever set. In Unity, turning simulateMouseWithTouches off stops touches from
        /// acting as the mouse.
        /// </summary>
        public static bool simulateMouseWithTouches { get; set; } = true;

        /// <summary>
        /// Settable here, as is deviceOrientation. In Unity both are read-only and come from the
        /// device.
        /// </summary>
        public static Vector3 acceleration { get; set; }
        public static int accelerationEventCount => 0;
        public static AccelerationEvent GetAccelerationEvent(int index) => new AccelerationEvent { acceleration = acceleration };
        public static Gyroscope gyro { get; } = new Gyroscope();
        public static Compass compass { get; } = new Compass();
        public static DeviceOrientation deviceOrientation { get; set; } = DeviceOrientation.LandscapeLeft;

        #region Feeding
        internal static void BeginFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
            s_Touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < s_Touches.Count; i++)
            {
                Touch t = s_Touches[i];
                t.phase = TouchPhase.Stationary;
                t.deltaPosition = new Vector2(0f, 0f);
                s_Touches[i] = t;
            }
            if (s_Queue.Count == 0) return;
            var now = s_Queue[0];
            s_Queue.RemoveAt(0);
            foreach (var entry in now) entry.Value();
        }

        // Puts the two halves of a press on the first two free frames of its channel.
        static void Queue(string channel, Action down, Action up)
        {
            int i = 0;
            while (Used(i, channel) || Used(i + 1, channel)) i++;
            while (s_Queue.Count < i + 2) s_Queue.Add(new List<KeyValuePair<string, Action>>());
            s_Queue[i].Add(new KeyValuePair<string, Action>(channel, down));
            s_Queue[i + 1].Add(new KeyValuePair<string, Action>(channel, up));
        }
        static bool Used(int frame, string channel) => frame < s_Queue.Count && s_Queue[frame].Exists(e => e.Key == channel);

        internal static void QueueTap(Vector2 p)
        {
            Queue("pointer", () => FingerDown(p), () =>
            {
                s_Touches.RemoveAll(t => t.fingerId == 0);
                s_Touches.Add(new Touch { fingerId = 0, phase = TouchPhase.Ended, position = p, rawPosition = p, tapCount = 1 });
                Release(KeyCode.Mouse0);
                mousePosition = p;
            });
        }
        // A held touch (finger 0, and mouse button 0): down where none is held, else moved there, on
        // the first frame after the pointer's queued input; it stays held until released.
        internal static void QueueTouch(Vector2 p) => QueueOne("pointer", () =>
        {
            int held = HeldFinger();
            if (held < 0)
            {
                FingerDown(p);
                return;
            }
            Touch t = s_Touches[held];
            t.deltaPosition = p - t.position;
            t.phase = TouchPhase.Moved;
            t.position = t.rawPosition = p;
            s_Touches[held] = t;
            mousePosition = p;
        });
        internal static void QueueRelease() => QueueOne("pointer", () =>
        {
            int held = HeldFinger();
            if (held < 0) return;
            Touch t = s_Touches[held];
            t.phase = TouchPhase.Ended;
            s_Touches[held] = t;
            Release(KeyCode.Mouse0);
        });
        static int HeldFinger() => s_Touches.FindIndex(t => t.fingerId == 0 && t.phase != TouchPhase.Ended);
        // Finger 0 (and mouse button 0) goes down at p.
        static void FingerDown(Vector2 p)
        {
            s_Touches.RemoveAll(t => t.fingerId == 0);
            s_Touches.Add(new Touch { fingerId = 0, phase = TouchPhase.Began, position = p, rawPosition = p, tapCount = 1, pressure = 1f });
            Press(KeyCode.Mouse0);
            mousePosition = p;
        }
        static void QueueOne(string channel, Action action)
        {
            int i = s_Queue.FindLastIndex(frame => frame.Exists(e => e.Key == channel)) + 1;
            while (s_Queue.Count < i + 1) s_Queue.Add(new List<KeyValuePair<string, Action>>());
            s_Queue[i].Add(new KeyValuePair<string, Action>(channel, action));
        }
        internal static void QueuePress(KeyCode key) => Queue("key " + key, () => Press(key), () => Release(key));
        static void Press(KeyCode key) { s_Held.Add(key); s_Down.Add(key); }
        static void Release(KeyCode key) { s_Held.Remove(key); s_Up.Add(key); }

        internal static void Reset()
        {
            s_Held.Clear(); s_Down.Clear(); s_Up.Clear(); s_Touches.Clear(); s_Axes.Clear(); s_Queue.Clear();
            mousePosition = default;
            gyro.enabled = false;
        }
        #endregion
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32, Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39,
        LeftParen = 40, RightParen = 41, Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64, LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109, N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Delete = 127, Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, Keypad5 = 261, Keypad6 = 262, Keypad7 = 263, Keypad8 = 264, Keypad9 = 265,
        KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269, KeypadPlus = 270, KeypadEnter = 271, KeypadEquals = 272,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
        Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308, RightCommand = 309, RightApple = 309, LeftCommand = 310, LeftApple = 310,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329,
        JoystickButton0 = 330, JoystickButton1 = 331, JoystickButton2 = 332, JoystickButton3 = 333, JoystickButton4 = 334, JoystickButton5 = 335, JoystickButton6 = 336, JoystickButton7 = 337, JoystickButton8 = 338, JoystickButton9 = 339,
        JoystickButton10 = 340, JoystickButton11 = 341, JoystickButton12 = 342, JoystickButton13 = 343, JoystickButton14 = 344, JoystickButton15 = 345, JoystickButton16 = 346, JoystickButton17 = 347, JoystickButton18 = 348, JoystickButton19 = 349,
        Joystick1Button0 = 350, Joystick1Button1 = 351, Joystick1Button2 = 352, Joystick1Button3 = 353, Joystick1Button4 = 354, Joystick1Button5 = 355, Joystick1Button6 = 356, Joystick1Button7 = 357, Joystick1Button8 = 358, Joystick1Button9 = 359,
        Joystick1Button10 = 360, Joystick1Button11 = 361, Joystick1Button12 = 362, Joystick1Button13 = 363, Joystick1Button14 = 364, Joystick1Button15 = 365, Joystick1Button16 = 366, Joystick1Button17 = 367, Joystick1Button18 = 368, Joystick1Button19 = 369,
    }
}
