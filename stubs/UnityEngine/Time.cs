// Stand-in for Unity's engine (part: Time), so the game's scripts run without Unity.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }      // scaled seconds since the launch
        public static float deltaTime { get; internal set; } // the frame's scaled length; the fixed step inside FixedUpdate
        public static float timeScale = 1f;
        internal static float realtimeSinceStartup;
        internal static int frameCount;

        internal static void Reset()
        {
            time = deltaTime = realtimeSinceStartup = 0;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
