// Stand-in for Unity's UI components (UnityEngine.UI: Text, Image, Button): they store values only.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        float fill = 1f;
        public Color color = new Color(1f, 1f, 1f);
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Button : Component { }
}
