/*
 * Level-end screen. Open hides the buttons, binds them, shows the box ad and hides the banner,
 * then sets the end action for anim. SetLevel saves a pass, picks the clear or game-over sprite
 * and the result image, then plays anim. Once the size animation ends, the buttons appear and
 * input is turned back on. Next is shown only after a pass. NextLevel opens the following level's
 * frame, or a "The End" tip past the last level. Restart, home, next and Close all hide the box
 * ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary> 菜单游戏结束界面 </summary>
public class OverNode : Node
{
    /// <summary> 进度条 </summary>
    public Image icon;
    /// <summary> 重来 </summary>
    public GameObject resetBtn;
    /// <summary> 回到主界面 </summary>
    public GameObject homeBtn;
    /// <summary> 继续下一关 </summary>
    public GameObject nextBtn;

    public CommonAnimation anim;

    private bool isPass;

    public override void Open()
    {
        base.Open();
        // The buttons stay hidden until the animation's end action shows them.
        ShowBtn(false);
        UGUIEventListener.Get(resetBtn).onClick = (go) => { FrameManager.Instance.ResetFrame(); GoogleMobileAdsMgr.Instance.BoxViewHide(); };
        UGUIEventListener.Get(homeBtn).onClick = (go) => { FrameManager.Instance.OpenFrame<MainFrame>(); GoogleMobileAdsMgr.Instance.BoxViewHide(); };
        UGUIEventListener.Get(nextBtn).onClick = (go) => { NextLevel(); };
        GoogleMobileAdsMgr.Instance.BoxViewShow();
        GoogleMobileAdsMgr.Instance.BannerViewHide();
        // Assigned here before SetLevel plays anim, so Open should run before SetLevel.
        anim.sizeEndAction = () =>
        {
            ShowBtn(true);
            GameController.Instance.isInput = true;
        };
    }

    public void SetLevel(bool isPass, string spr, bool isCollect = false)
    {
        this.isPass = isPass;
        if (isPass)
        {
            // Only a pass is written to the level data; a failure saves nothing.
            Singleton<DataManage>.Instance.SetSelectLevelData(new LevelData()
            {
                id = GameController.Instance.CurLevel,
                isPass = true
            });
        }
        // The result sprite is UtilPath.com plus "btn_clear" on a pass, or "btn_gameover"
        // otherwise.
        GameTool.SetImageSprite(anim.GetComponent<Image>(), UtilPath.com + (isPass ? "btn_clear" : "btn_gameover"));
        GameTool.SetImageSprite(icon, UtilPath.over + spr, true);
        anim.Play();
    }

    private void ShowBtn(bool isShow)
    {
        resetBtn.SetActive(isShow);
        homeBtn.SetActive(isShow);
        // The next button needs both a show request and a passed level.
        nextBtn.SetActive(isShow && isPass);
    }

    void NextLevel()
    {
        GoogleMobileAdsMgr.Instance.BoxViewHide();
        int levelIndex = GameController.Instance.CurLevel + 1;
        // Example: with 10 entries in levelDataList, CurLevel 10 gives 11, which opens the tip.
        // CurLevel 3 opens UtilPath.frameLv + "4".
        if (levelIndex > Singleton<DataManage>.Instance.levelDataList.Count)
        {
            //暂时回到主界面
            TipManager.Instance.OpenTip(TipType.ChooseTip, "The End", 0, () => { FrameManager.Instance.OpenFrame<MainFrame>(false); });
            return;
        }
        FrameManager.Instance.OpenFrame(UtilPath.frameLv + levelIndex, true);
    }

    public override void Close(bool isOpenLast = false)
    {
        base.Close(isOpenLast);
        GoogleMobileAdsMgr.Instance.BoxViewHide();
    }
}
