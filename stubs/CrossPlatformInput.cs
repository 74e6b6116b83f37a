// Stand-in for Unity Standard Assets' cross-platform input, which no registry serves: buttons and
// axes are set by whoever plays the game and read by the scripts.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly HashSet<string> buttons = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetButton(string name) => buttons.Contains(name);
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        public static void SetButtonDown(string name) => buttons.Add(name);
        public static void SetButtonUp(string name) => buttons.Remove(name);
        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}
