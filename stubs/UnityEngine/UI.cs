// Stand-in of the Unity engine (not the engine): UI components only hold their values.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
    }

    public class Slider : Component
    {
        public float value;
        public float maxValue = 1;
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1);
        public float fillAmount = 1;
    }
}
