// Stand-in for Unity's UnityEngine.EventSystems (EventSystem, PointerEventData, pointer handlers): plain replacement written from the calls in src/.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }

    // Base of the UI components.
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class PointerEventData
    {
        // Screen position of the pointer, in pixels.
        public Vector2 position { get; set; }

        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
    }

    public class EventSystem : UIBehaviour
    {
        // The first active and enabled EventSystem in the scene; null when the scene has none.
        public static EventSystem current
        {
            get
            {
                foreach (EventSystem es in Engine.Live<EventSystem>())
                    if (es.IsActive()) return es;
                return null;
            }
        }

        // Every raycast-target Graphic under an enabled Canvas whose screen rectangle holds the position.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (Graphic g in Engine.Live<Graphic>())
            {
                if (!g.raycastTarget || !g.IsActive()) continue;
                Canvas canvas = g.GetComponentInParent<Canvas>();
                if (canvas == null || !canvas.enabled) continue;
                if (g.ScreenContains(eventData.position))
                    raycastResults.Add(new RaycastResult());
            }
        }
    }
}
