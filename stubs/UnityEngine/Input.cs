// Engine stand-in: Input. No device is read: the host or a test presses keys, buttons and mouse buttons
// and moves axes and the mouse through the stand-in's own setters (SetKey, SetButton, ...). A press is
// "down" during the first frame that sees it and "up" during the first frame after its release. Not the
// Unity engine itself.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        static readonly HashSet<string> ms_Held = new HashSet<string>();
        static readonly HashSet<string> ms_HeldBefore = new HashSet<string>();
        static readonly Dictionary<string, float> ms_Axes = new Dictionary<string, float>();
        static string[] ms_Joysticks = new string[0];

        public static Vector3 mousePosition { get; private set; }

        static bool Down(string control) { return ms_Held.Contains(control) && !ms_HeldBefore.Contains(control); }
        static bool Up(string control) { return !ms_Held.Contains(control) && ms_HeldBefore.Contains(control); }

        public static float GetAxis(string axisName)
        {
            float v;
            return ms_Axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        public static bool GetButton(string buttonName) { return ms_Held.Contains("button " + buttonName); }
        public static bool GetButtonDown(string buttonName) { return Down("button " + buttonName); }
        public static bool GetButtonUp(string buttonName) { return Up("button " + buttonName); }
        public static bool GetKeyUp(KeyCode key) { return Up("key " + key); }
        public static bool GetMouseButton(int button) { return ms_Held.Contains("mouse " + button); }
        public static bool GetMouseButtonDown(int button) { return Down("mouse " + button); }
        public static bool GetMouseButtonUp(int button) { return Up("mouse " + button); }

        public static string[] GetJoystickNames()
        {
            return (string[])ms_Joysticks.Clone();
        }

        // ---- the stand-in's own setters ----

        static void Set(string control, bool pressed)
        {
            if (pressed)
            {
                ms_Held.Add(control);
            }
            else
            {
                ms_Held.Remove(control);
            }
        }

        public static void SetKey(KeyCode key, bool pressed) { Set("key " + key, pressed); }
        public static void SetButton(string buttonName, bool pressed) { Set("button " + buttonName, pressed); }
        public static void SetMouseButton(int button, bool pressed) { Set("mouse " + button, pressed); }
        public static void SetMousePosition(Vector3 position) { mousePosition = position; }
        public static void SetAxis(string axisName, float value) { ms_Axes[axisName] = value; }
        public static void SetJoystickNames(params string[] names) { ms_Joysticks = (string[])names.Clone(); }

        internal static void EndFrame()
        {
            ms_HeldBefore.Clear();
            ms_HeldBefore.UnionWith(ms_Held);
        }

        internal static void Reset()
        {
            ms_Held.Clear();
            ms_HeldBefore.Clear();
            ms_Axes.Clear();
            ms_Joysticks = new string[0];
            mousePosition = Vector3.zero;
        }
    }
}
