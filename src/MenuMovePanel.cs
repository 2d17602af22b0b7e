/*
 * Binds the left and right arrows to MoveBack(true) and MoveBack(false) on the current frame.
 * ShowHide shows the panel only when asked and when that frame's isMove is set.
 */
using UnityEngine;

public class MenuMovePanel : MonoBehaviour
{
    public GameObject leftBtn;
    public GameObject rightBtn;

    public void Open()
    {
        UGUIEventListener.Get(leftBtn).onClick = (go) => { FrameManager.Instance.CurrentFrame.MoveBack(true); };
        UGUIEventListener.Get(rightBtn).onClick = (go) => { FrameManager.Instance.CurrentFrame.MoveBack(false); };
    }

    public void ShowHide(bool isOn = true)
    {
        gameObject.SetActive(isOn && FrameManager.Instance.CurrentFrame.isMove);
    }
}
