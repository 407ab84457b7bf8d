// Stand-in for the Unity engine's UI and event system (see UnityEngine.cs): the components and
// members that the scripts call, holding their values. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1f;
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount { get => fill; set => fill = value < 0f ? 0f : value > 1f ? 1f : value; }
    }

    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize = 14;
    }

    public struct ColorBlock
    {
        public Color normalColor;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public ColorBlock colors = new ColorBlock { normalColor = Color.white };
        public Image image => gameObject.GetComponent<Image>();
        public bool IsInteractable() { return interactable; }
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
