// Stand-in for Unity's UI package (part of the engine, a host program not rebuilt here): the values
// that the menu scripts set and read, nothing drawn.
namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Image : Component
    {
        float fill = 1f;

        // Kept between 0 and 1, as the engine keeps it.
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Text : Component
    {
        public string text;
    }
}
