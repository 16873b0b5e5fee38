// Replacement for the Standard Assets' CrossPlatformInputManager: the on-screen stick sets named
// axes, and the scripts read them.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0f;

        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}
