using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a message over everything; its button closes it and runs the callback.
/// </summary>
public class TipManager : Singleton<TipManager>
{
    /// <summary>
    /// time 0 keeps the tip until its button is tapped.
    /// </summary>
    public void OpenTip(TipType type, string text, float time, CallBack callBack)
    {
        GameObject tip = ResourcesManager.Instance.GetGameObject("Tips/" + type, type.ToString());
        UIUtils.AttachAndReset(tip, FrameManager.Instance.transform);
        tip.transform.Find("text").GetComponent<Text>().text = text;
        UGUIEventListener.Get(tip.transform.Find("okBtn").gameObject).onClick = (go) =>
        {
            Object.Destroy(tip);
            if (callBack != null)
                callBack();
        };
    }
}
