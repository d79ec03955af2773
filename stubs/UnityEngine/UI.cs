// Stand-in for Unity's UI, not Unity's own code: the widgets hold the values that the game
// scripts set, and draw nothing.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color;
        public float fillAmount;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class ScrollRect : Component
    {
        public float verticalNormalizedPosition;
    }
}
