// Stand-in for Unity's event system (UnityEngine.EventSystems): pointer data, the handler interfaces and
// how an event finds its handler, bubbling up from the object hit to its parents.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position, pressPosition, delta;
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        /// <summary>The object the host's last touch hit.</summary>
        internal GameObject pointerTarget;

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            if (pointerTarget && pointerTarget.activeInHierarchy)
                raycastResults.Add(new RaycastResult { gameObject = pointerTarget });
        }
    }

    public static class ExecuteEvents
    {
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root ? root.transform : null; t != null; t = t.parent)
                if (t.gameObject.components.Any(c => c is T && (c is not Behaviour b || b.enabled) && c)) return t.gameObject;
            return null;
        }

        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData data, Action<T> handler) where T : IEventSystemHandler
        {
            var go = GetEventHandler<T>(root);
            if (go != null)
                foreach (var h in go.components.OfType<T>().ToList())
                    try { handler(h); }
                    catch (Exception e) { PlayerLoop.Log(e); }
            return go;
        }
    }
}
