// Stand-in for the Unity engine's Input: keys and mouse buttons that the host or a test sets through SetKey/SetMouseButton.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        // Per key: down or up, and the frame in which that change is seen (the next frame the host runs).
        private static readonly Dictionary<string, (bool Down, int Frame)> Keys = new Dictionary<string, (bool, int)>();

        /// <summary>Host-side: sets a key by its name ("a", "space", "left"); GetKeyDown/GetKeyUp see it in the next frame only.</summary>
        public static void SetKey(string name, bool down)
        {
            name = name.ToLowerInvariant();
            if (Keys.TryGetValue(name, out var state) ? state.Down != down : down)
                Keys[name] = (down, Time.frameCount + 1);
        }

        /// <summary>Host-side: presses or releases mouse button 0, 1 or 2.</summary>
        public static void SetMouseButton(int button, bool down)
        {
            SetKey("mouse " + button, down);
        }

        /// <summary>Settable by the host.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool anyKey
        {
            get { return Keys.Values.Any(k => k.Down); }
        }

        public static bool anyKeyDown
        {
            get { return Keys.Values.Any(k => k.Down && k.Frame == Time.frameCount); }
        }

        public static bool GetKey(string name)
        {
            return Keys.TryGetValue(name.ToLowerInvariant(), out var state) && state.Down;
        }

        public static bool GetKeyDown(string name)
        {
            return Keys.TryGetValue(name.ToLowerInvariant(), out var state) && state.Down && state.Frame == Time.frameCount;
        }

        public static bool GetKeyUp(string name)
        {
            return Keys.TryGetValue(name.ToLowerInvariant(), out var state) && !state.Down && state.Frame == Time.frameCount;
        }

        public static bool GetMouseButton(int button)
        {
            return GetKey("mouse " + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown("mouse " + button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return GetKeyUp("mouse " + button);
        }

        internal static void Clear()
        {
            Keys.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
