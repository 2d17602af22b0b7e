/*
 * Level selection panel. Init hides it and wires the page buttons, and Open binds levelDataList
 * entries to tiles and resets the content to page 1. Pages are fixed x positions of the scroll
 * content listed in levelPanelList, and MoveTo animates the content to the neighbouring one.
 * CurLevelItem works as select then confirm: the first click highlights a tile and a second click
 * on it opens the level frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MainSelctPanel 是Unity的主界面题库选择脚本。必须挂载在题库选择GameObject上
/// </summary>
public class MainSelectPanel : MonoBehaviour
{
    public Text tabText;
    public GameObject backMainBtn;
    public GameObject rightBtn;
    public GameObject leftBtn;
    public ScrollRect levelPanel;
    /// <summary>
    /// Content x position of each page; MoveTo needs the current x to equal one of them exactly.
    /// </summary>
    public List<float> levelPanelList;
    public List<MainSelectLevelItem> levelItemList;

    MainSelectLevelItem curLevelItem;
    public MainSelectLevelItem CurLevelItem
    {
        get { return curLevelItem; }
        set
        {
            if (value != null)
            {
                if (curLevelItem == value)
                {
                    // A second click on the selected tile opens UtilPath.frameLv plus the level
                    // id, e.g. frameLv + "12" for level 12; the selection is unchanged.
                    FrameManager.Instance.OpenFrame(UtilPath.frameLv + curLevelItem.LevelData.id, true);
                }
                else
                {
                    if (curLevelItem != null)
                        curLevelItem.SelectItem(false);
                    curLevelItem = value;
                    curLevelItem.SelectItem(true);
                }
            }
            else
            {
                // Null clears both the highlight and the selection, which is how Hide resets the
                // panel.
                if (curLevelItem != null)
                    curLevelItem.SelectItem(false);
                curLevelItem = null;
            }
        }
    }

    public void Init()
    {
        gameObject.SetActive(false);
        UGUIEventListener.Get(leftBtn).onClick = (GameObject a) =>
        {
            MoveTo(false);
        };
        UGUIEventListener.Get(rightBtn).onClick = (GameObject a) =>
        {
            MoveTo(true);
        };
	}
	
	public void Open()
	{
        UGUIEventListener.Get(backMainBtn).onClick = (GameObject a) =>
        {
            Hide();
        };
        var list = Singleton<DataManage>.Instance.levelDataList;
        for (var i = 0; i < list.Count; i++)
        {
            // Data entries beyond the tile count are skipped, and tiles beyond the data count are
            // not re-initialized.
            if (i < levelItemList.Count)
            {
                var item = levelItemList[i];
                item.Init(list[i], this);
            }
        }
        levelPanel.content.localPosition = Vector3.zero;
        // At x = 0 (page 1) leftBtn shows and rightBtn hides; leftBtn moves forward because
        // MoveTo(false) increases the index.
        leftBtn.SetActive(levelPanel.content.localPosition.x >= 0);
        rightBtn.SetActive(levelPanel.content.localPosition.x < 0);
        SetTabText(1);
    }

    void MoveTo(bool isOn)
    {
        // IndexOf compares floats exactly; when x matches no entry it returns -1, which either
        // direction then clamps to index 0.
        var curIndex = levelPanelList.IndexOf(levelPanel.content.localPosition.x);
        if (isOn)
            curIndex--;
        else
            curIndex++;
        // Clamped to 0..Count-1; e.g. with 3 pages at index 1, leftBtn gives 2, which hides
        // leftBtn and shows rightBtn.
        if (curIndex <= 0)
            curIndex = 0;
        else if (curIndex >= levelPanelList.Count - 1)
            curIndex = levelPanelList.Count - 1;
        leftBtn.SetActive(curIndex != levelPanelList.Count - 1);
        rightBtn.SetActive(curIndex != 0);
        // Tweens the content from its current position to the target page's x over 0.1, keeping y.
        var com = GameTool.GetCom<CommonAnimation>(levelPanel.content.gameObject);
        com.time = 0.1f;
        com.point = true;
        com.pointList.Clear();
        com.pointList.Add(levelPanel.content.localPosition);
        com.pointList.Add(new Vector3(levelPanelList[curIndex], levelPanel.content.localPosition.y));
        com.pointEndAction = () =>
        {
            // Tab text is 1-based, so index 0 shows page 1.
            SetTabText(curIndex + 1);
        };
        com.Play();
    }

    void SetTabText(int curIndex)
    {
        // Only the three codes GameController sets are handled; any other value leaves the text as
        // it was.
        if (GameController.Instance.gameLanguage == "jp")
        {
            tabText.text = "ページ" + curIndex;
        }
        else if (GameController.Instance.gameLanguage == "ch")
        {
            tabText.text = "第" + curIndex + "页";
        }
        else if (GameController.Instance.gameLanguage == "en")
        {
            tabText.text = "page" + curIndex;
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

	public void Hide()
    {
        CurLevelItem = null;
        gameObject.SetActive(false);
    }
}
