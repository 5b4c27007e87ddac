// Stand-in for Unity's engine (part: UI components), so the game's scripts run without Unity.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        float fill = 1f;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    // A click is onClick.Invoke(); a copy (Instantiate) starts with no listeners.
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        internal override Component Copy() { var b = (Button)base.Copy(); b.onClick = new ButtonClickedEvent(); return b; }
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    // value stays within 0..maxValue, as Unity's slider keeps it.
    public class Slider : Selectable
    {
        float max = 1f, val;
        public float maxValue { get => max; set { max = value; this.value = val; } }
        public float value { get => val; set => val = Mathf.Clamp(value, 0, max); }
    }
}
