// Stand-in for the Unity engine's UI and events (not rebuilt).
namespace UnityEngine.UI
{
    public class RawImage : MonoBehaviour { public Texture texture; public Material material = new(); }

    /// <summary>
    /// Unlike Unity's Scrollbar, value here is a plain field that is not clamped to 0..1.
    /// </summary>
    public class Scrollbar : MonoBehaviour { public float value; }

    public class Text : MonoBehaviour { public string text; }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
