// Stand-in for the Unity engine: EventSystems (event system, pointer data, raycast results, handler interfaces).
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

    public class BaseEventData
    {
        /// <summary>
        /// This stub drops the event system argument; Unity keeps it on the event data.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        void OnEnable() { if (current == null) current = this; }
        void OnDisable() { if (current == this) current = null; }

        // Hits every active raycast-target graphic under a canvas whose rectangle holds the point and whose
        // raycast filters (on it and its parents) accept it; world units are taken as screen pixels.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (var g in Object.FindObjectsOfType<Graphic>())
            {
                if (!g.IsActive() || !g.raycastTarget || !g.Contains(eventData.position)) continue;
                var canvas = g.GetComponentInParent<Canvas>();
                if (canvas == null) continue;
                Camera cam = canvas.worldCamera;
                bool valid = true;
                for (var t = g.transform; t != null && valid; t = t.parent)
                    foreach (var f in t.GetComponents<ICanvasRaycastFilter>())
                        if ((!(f is Behaviour b) || b.enabled) && !f.IsRaycastLocationValid(eventData.position, cam)) valid = false;
                // Hits stay in FindObjectsOfType order here, while Unity sorts them so the topmost
                // comes first.
                if (valid) raycastResults.Add(new RaycastResult { gameObject = g.gameObject });
            }
        }
    }
}
