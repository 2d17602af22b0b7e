using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class InputUtils
{
    /// <summary>
    /// The tag of the topmost UI object under the pointer, or null when there is none.
    /// </summary>
    public static string PointerUITag()
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = Input.mousePosition;
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, results);
        return results.Count > 0 ? results[0].gameObject.tag : null;
    }
}
