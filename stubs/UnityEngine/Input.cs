// Stand-in for the Unity engine: Input (keys, mouse buttons, axes with Unity's default settings), KeyCode, Time,
// Screen, Cursor. The host feeds input through EngineHost; it takes effect at the start of the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Unity's key codes (names and numbers) for the keys the game and the host use.</summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        internal static readonly List<(KeyCode key, bool down, bool autoRelease)> queued = new List<(KeyCode, bool, bool)>();
        internal static readonly List<KeyCode> releaseNext = new List<KeyCode>();
        internal static float mouseX, mouseY, queuedMouseX, queuedMouseY;
        static float horizontal, vertical;
        static Dictionary<string, KeyCode> names;

        /// <summary>Frame step 1: keys pressed last frame by Press go up, queued changes happen, axes move.</summary>
        internal static void Apply()
        {
            down.Clear();
            up.Clear();
            foreach (KeyCode k in releaseNext)
            {
                if (held.Remove(k))
                {
                    up.Add(k);
                }
            }
            releaseNext.Clear();
            foreach (var q in queued)
            {
                if (q.down)
                {
                    if (held.Add(q.key))
                    {
                        down.Add(q.key);
                    }
                    if (q.autoRelease)
                    {
                        releaseNext.Add(q.key);
                    }
                }
                else if (held.Remove(q.key))
                {
                    up.Add(q.key);
                }
            }
            queued.Clear();
            mouseX = queuedMouseX;
            mouseY = queuedMouseY;
            queuedMouseX = queuedMouseY = 0;
            horizontal = MoveAxis(horizontal, RawAxis(KeyCode.D, KeyCode.RightArrow, KeyCode.A, KeyCode.LeftArrow));
            vertical = MoveAxis(vertical, RawAxis(KeyCode.W, KeyCode.UpArrow, KeyCode.S, KeyCode.DownArrow));
        }

        internal static void Clear()
        {
            held.Clear();
            down.Clear();
            up.Clear();
            queued.Clear();
            releaseNext.Clear();
            mouseX = mouseY = queuedMouseX = queuedMouseY = 0;
            horizontal = vertical = 0;
        }

        static float RawAxis(KeyCode pos, KeyCode altPos, KeyCode neg, KeyCode altNeg)
        {
            float v = 0;
            if (held.Contains(pos) || held.Contains(altPos))
            {
                v += 1;
            }
            if (held.Contains(neg) || held.Contains(altNeg))
            {
                v -= 1;
            }
            return v;
        }

        // Unity's default keyboard axis: sensitivity 3, gravity 3, snap (a reversed direction jumps to 0 first).
        static float MoveAxis(float value, float raw)
        {
            float dt = EngineHost.FrameTime;
            if (raw != 0)
            {
                if (value != 0 && Math.Sign(raw) != Math.Sign(value))
                {
                    value = 0;
                }
                return MoveTowards(value, raw, 3f * dt);
            }
            return MoveTowards(value, 0, 3f * dt);
        }

        static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetKey(string name) { return held.Contains(KeyFromName(name)); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(KeyCode.Mouse0 + button); }

        /// <summary>Horizontal/Vertical smoothed as Unity's default input settings; Mouse X/Y are this frame's deltas.</summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return horizontal;
                case "Vertical": return vertical;
                default: return GetAxisRaw(axisName);
            }
        }

        public static float GetAxisRaw(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return RawAxis(KeyCode.D, KeyCode.RightArrow, KeyCode.A, KeyCode.LeftArrow);
                case "Vertical": return RawAxis(KeyCode.W, KeyCode.UpArrow, KeyCode.S, KeyCode.DownArrow);
                case "Mouse X": return mouseX;
                case "Mouse Y": return mouseY;
                default: throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            }
        }

        /// <summary>Unity's key names: "a", "1", "space", "return", "left shift", "up", "f1", "mouse 0", ...</summary>
        internal static KeyCode KeyFromName(string name)
        {
            if (names == null)
            {
                var n = new Dictionary<string, KeyCode>
                {
                    ["backspace"] = KeyCode.Backspace, ["tab"] = KeyCode.Tab, ["return"] = KeyCode.Return,
                    ["escape"] = KeyCode.Escape, ["space"] = KeyCode.Space, ["delete"] = KeyCode.Delete,
                    ["up"] = KeyCode.UpArrow, ["down"] = KeyCode.DownArrow, ["right"] = KeyCode.RightArrow, ["left"] = KeyCode.LeftArrow,
                    ["right shift"] = KeyCode.RightShift, ["left shift"] = KeyCode.LeftShift,
                    ["right ctrl"] = KeyCode.RightControl, ["left ctrl"] = KeyCode.LeftControl,
                    ["right alt"] = KeyCode.RightAlt, ["left alt"] = KeyCode.LeftAlt,
                };
                for (int i = 0; i < 26; i++)
                {
                    n[((char)('a' + i)).ToString()] = KeyCode.A + i;
                }
                for (int i = 0; i < 10; i++)
                {
                    n[i.ToString()] = KeyCode.Alpha0 + i;
                }
                for (int i = 0; i < 12; i++)
                {
                    n["f" + (i + 1)] = KeyCode.F1 + i;
                }
                for (int i = 0; i < 3; i++)
                {
                    n["mouse " + i] = KeyCode.Mouse0 + i;
                }
                names = n;
            }
            if (name != null && names.TryGetValue(name, out KeyCode key))
            {
                return key;
            }
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
    }

    public static class Time
    {
        /// <summary>The fixed frame time (EngineHost.FrameTime).</summary>
        public static float deltaTime { get { return EngineHost.FrameTime; } }
        public static float time { get { return (float)EngineHost.time; } }
        public static int frameCount { get { return EngineHost.frameCount; } }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }

        public override string ToString()
        {
            // Unity's Resolution also carries a refresh rate and prints it after the size; this
            // stub prints only width and height.
            return width + " x " + height;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed list of three modes, unlike Unity, where Screen.resolutions lists the modes the
        /// display reports.
        /// </summary>
        static readonly Resolution[] all =
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1600, height = 900 },
            new Resolution { width = 1920, height = 1080 },
        };

        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 768;
        public static bool fullScreen { get; set; }

        /// <summary>The supported resolutions, lowest to highest.</summary>
        public static Resolution[] resolutions
        {
            get { return (Resolution[])all.Clone(); }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The new size and mode take effect at once in this stub. In Unity the switch happens
            // only when the current frame finishes, so Screen.width and Screen.height keep their
            // old values until then.
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }

        internal static void Reset()
        {
            SetResolution(1024, 768, false);
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; } = CursorLockMode.None;
        public static bool visible { get; set; } = true;
    }
}
