using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Reads swipes on its area and reports their direction to the callback given to Init, until Close.
/// A swipe shorter than minDistance is none.
/// </summary>
public class SlideOrientationUnits : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public enum SliderVector
    {
        none,
        left,
        right,
        up,
        down,
    }

    public float minDistance = 50;

    UnityAction<SliderVector> callBack;
    Vector2 beginPos;

    public void Init(UnityAction<SliderVector> call)
    {
        callBack = call;
    }

    public void Close()
    {
        callBack = null;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        beginPos = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (callBack == null)
            return;
        Vector2 d = eventData.position - beginPos;
        float x = System.Math.Abs(d.x), y = System.Math.Abs(d.y);
        if (x < minDistance && y < minDistance)
            callBack(SliderVector.none);
        else if (x > y)
            callBack(d.x < 0 ? SliderVector.left : SliderVector.right);
        else
            callBack(d.y > 0 ? SliderVector.up : SliderVector.down);
    }
}
