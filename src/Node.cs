using UnityEngine;

/// <summary>
/// A screen opened over the current frame by NodeManager: Init once when its view is loaded, Open
/// each time it is shown. A child named closeBtn, where the view has one, closes it.
/// </summary>
public class Node : MonoBehaviour
{
    public GameObject closeBtn;

    public virtual void Init()
    {
        if (closeBtn != null)
            UGUIEventListener.Get(closeBtn).onClick = (go) => { Close(); };
    }

    public virtual void Open()
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

    /// <summary>
    /// Hides the node; with isOpenLast the node it had hidden is opened again.
    /// </summary>
    public virtual void Close(bool isOpenLast = false)
    {
        gameObject.SetActive(false);
        NodeManager.CloseNode(this, isOpenLast);
    }
}
