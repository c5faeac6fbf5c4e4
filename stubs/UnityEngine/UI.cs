// Stand-in for Unity's UI (UnityEngine.UI): the components the game reads and sets. Draws nothing.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Button : MonoBehaviour
    {
    }

    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class CanvasScaler : MonoBehaviour
    {
        public float matchWidthOrHeight { get; set; }
    }
}
