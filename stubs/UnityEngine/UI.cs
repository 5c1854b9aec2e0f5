// Stand-in for Unity UI (UnityEngine.UI) and Canvas (not Unity; nothing is drawn): plain state holders.
namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { public Color color = Color.white; }
    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Selectable : MonoBehaviour { public bool interactable = true; }
    public class Button : Selectable { }
    /// <summary>
    /// Assigning value neither clamps it nor raises onValueChanged here, unlike Unity's Slider.
    /// </summary>
    public class Slider : Selectable { public float value; }
    public class Scrollbar : Selectable { public float value; }
    public class InputField : Selectable { public string text = ""; }

    public class CanvasScaler : MonoBehaviour
    {
        public float scaleFactor = 1;
        public Vector2 referenceResolution = new Vector2(800, 600);
    }
}
