// Stand-in for Unity's engine (part: Input), so the game's scripts run without Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    // What the host pressed (Host.Press, Host.Key) holds for one frame.
    public static class Input
    {
        internal static bool mouseDown;
        internal static bool touched;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static int touchCount => touched ? 1 : 0;

        // Unity throws when asked for a touch that is not there.
        public static Touch GetTouch(int index)
        {
            if (index >= touchCount) throw new System.ArgumentException("Index out of bounds.");
            return new Touch();
        }

        internal static void Clear() { mouseDown = false; touched = false; keys.Clear(); }
    }

    public struct Touch
    {
        public int fingerId;
    }

    public enum KeyCode { Escape = 27, H = 104, I = 105, K = 107, Q = 113, U = 117, W = 119, Z = 122 }
}
