/*
 * Shows the hint items for the current level in a horizontal scroll list with two paging buttons.
 * Open takes the hints in levelHintList whose Level equals GameController.Instance.CurLevel and
 * fills the pooled hintItems in order. It resets the content to x=0 and binds the arrows to
 * MoveTo. MoveTo animates the content to one of two fixed stops and then updates which arrows are
 * visible. Close hides every pooled item, so the next Open shows only the current level's hints.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary> 道具提示界面 </summary>
public class HintNode : Node
{
    public Transform grid;
    public ScrollRect scrollRect;
    public GameObject leftBtn;
    public GameObject rightBtn;

    //单个提示列表
    public List<HintItem> hintItems = new List<HintItem>();

    public override void Open()
    {
        base.Open();

        var list = Singleton<DataManage>.Instance.levelHintList.FindAll(p => p.Level == GameController.Instance.CurLevel);
        for (int i = 0; i < list.Count; i++)
        {
            // Items are filled only when the pool holds at least as many entries as the level has
            // hints. With a smaller pool, none are shown.
            if (hintItems.Count >= list.Count)
            {
                hintItems[i].gameObject.SetActive(true);
                hintItems[i].Init(list[i]);
            }
        }

        UGUIEventListener.Get(leftBtn).onClick = (go) => { MoveTo(true); };
        UGUIEventListener.Get(rightBtn).onClick = (go) => { MoveTo(false); };
        scrollRect.content.localPosition = Vector3.zero;
        // The content was just set to x=0, so the left arrow always starts hidden. The right arrow
        // shows only when there are two or more hints.
        leftBtn.SetActive(list.Count > 1 && scrollRect.content.localPosition.x != 0);
        rightBtn.SetActive(list.Count > 1 && scrollRect.content.localPosition.x != -560);
    }

    /// <summary>
    /// isOn true scrolls back to x=0 and false scrolls to x=-560. The animation runs in 0.1 s from
    /// the current position, and the arrows are refreshed when it ends.
    /// </summary>
    void MoveTo(bool isOn)
    {
        CommonAnimation c = GameTool.GetCom<CommonAnimation>(scrollRect.content.gameObject);
        c.time = 0.1f;
        c.point = true;
        c.pointList.Clear();
        c.pointList.Add(scrollRect.content.localPosition);
        c.pointList.Add(new Vector3(isOn ? 0 : -560, 0));
        c.pointEndAction = () =>
        {
            leftBtn.SetActive(scrollRect.content.localPosition.x != 0);
            rightBtn.SetActive(scrollRect.content.localPosition.x != -560);
        };
        c.Play();
    }

    public override void Close(bool isOpenLast = false)
    {
        base.Close(isOpenLast);
        foreach (var item in hintItems)
        {
            item.gameObject.SetActive(false);
        }
    }
}
