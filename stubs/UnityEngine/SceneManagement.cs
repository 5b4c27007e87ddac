// Stand-in for Unity's engine (part: SceneManagement; the game imports it and calls nothing in it), so the game's scripts run without Unity.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
