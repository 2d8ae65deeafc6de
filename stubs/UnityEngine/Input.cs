// Stand-in for the Unity engine (see the README): the input of the current frame, which the host
// sets from the keys that it maps.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        public static Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static List<string> Buttons = new List<string>();
        public static List<KeyCode> Keys = new List<KeyCode>();

        public static float GetAxis(string axisName)
        {
            return Axes.TryGetValue(axisName, out var value) ? value : 0;
        }

        public static float GetAxisRaw(string axisName)
        {
            return GetAxis(axisName);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return Buttons.Contains(buttonName);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Keys.Contains(key);
        }

        public static void Clear()
        {
            Axes.Clear();
            Buttons.Clear();
            Keys.Clear();
        }
    }
}
