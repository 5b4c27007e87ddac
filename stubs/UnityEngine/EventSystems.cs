// Stand-in for Unity's engine (part: EventSystems), so the game's scripts run without Unity.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    // One is always there; it answers what the host set in Host.PointerOverUI.
    public class EventSystem : UIBehaviour
    {
        static EventSystem cur;
        public static EventSystem current { get => cur ??= new EventSystem(); internal set => cur = value; }
        public bool IsPointerOverGameObject(int pointerId) => Host.PointerOverUI;
    }
}
