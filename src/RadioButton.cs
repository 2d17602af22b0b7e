using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// A switch: a tap flips it, and every new value, set or tapped, goes to onValueChange. onImage shows
/// while it is on.
/// </summary>
public class RadioButton : MonoBehaviour, IPointerClickHandler
{
    public bool isTrue;
    public GameObject onImage;
    public UnityAction<bool> onValueChange;

    public void SetValue(bool value)
    {
        isTrue = value;
        if (onImage != null)
            onImage.SetActive(value);
        if (onValueChange != null)
            onValueChange(value);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        SetValue(!isTrue);
    }
}
