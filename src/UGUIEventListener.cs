using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hands taps and drags on its object to delegates. Taps do nothing while GameController.isInput is
/// false; a tap plays the listener's sound unless it is AudioSoundType.None.
/// </summary>
public class UGUIEventListener : MonoBehaviour, IPointerClickHandler, IDragHandler
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void VectorDelegate(GameObject go, PointerEventData eventData);

    public VoidDelegate onClick;
    public VectorDelegate onDrag;
    public AudioSoundType sound = AudioSoundType.click;

    public static UGUIEventListener Get(GameObject go, AudioSoundType sound = AudioSoundType.click)
    {
        UGUIEventListener listener = GameTool.GetCom<UGUIEventListener>(go);
        listener.sound = sound;
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!GameController.Instance.isInput || onClick == null)
            return;
        AudioManager.Instance.PlaySound(sound);
        onClick(gameObject);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
            onDrag(gameObject, eventData);
    }
}
