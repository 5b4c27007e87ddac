// Stand-in for Unity's engine (part: Application, Screen, Handheld, Debug), so the game's scripts run without Unity.
namespace UnityEngine
{
    public static class Application
    {
        public static SystemLanguage systemLanguage => Host.Language;
        public static RuntimePlatform platform => RuntimePlatform.Android; // the game's mobile player
        public static int targetFrameRate = -1;
        public static int quitCount { get; internal set; } // how often the game asked to quit; nothing exits
        public static void Quit() { quitCount++; }
    }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41 }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Handheld
    {
        public static int vibrations; // how often the game vibrated
        public static void Vibrate() { vibrations++; }
    }

    // Output goes to Host.Log when the host sets one.
    public static class Debug
    {
        public static bool isDebugBuild => false;
        public static void Log(object message) => Host.Log?.Invoke(message?.ToString());
        public static void LogError(object message) => Host.Log?.Invoke("Error: " + message);
        internal static void LogWarning(object message) => Host.Log?.Invoke("Warning: " + message);
    }
}
