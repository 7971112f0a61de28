// A stand-in for Unity's UI, event system, scene manager and TextMeshPro, not those packages themselves:
// only the members that the scripts in src/ call. Nothing is drawn.
using System;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);

        public virtual void SetMaterialDirty() { }
        public virtual void SetVerticesDirty() { }
        protected virtual void OnPopulateMesh(VertexHelper vh) { }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class VertexHelper
    {
        public void Clear() { }
    }

    /// <summary>
    /// onClick is the handler that the scene wires to the button.
    /// </summary>
    public class Button : MonoBehaviour
    {
        public Action onClick;
    }

    public class Slider : MonoBehaviour
    {
    }

    public class Toggle : MonoBehaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public class EventTrigger : MonoBehaviour
    {
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Switches to the scene that the host registered in Engine.Scenes under that name.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Load(sceneName);
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Graphic
    {
        public string text;
    }
}
