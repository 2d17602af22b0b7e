/*
 * Hint screen. Init loads guanKanImage's sprite for the current gameLanguage and binds the watch,
 * rating and game buttons once. Close always passes false to the base Close.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示界面
/// </summary>
public class TiShiNode : Node
{
    public Image guanKanImage;//观看按钮

    public Image favoAppBtn;//好评按钮

    /// <summary> 游戏按钮 </summary>
    public List<GameObject> btnList;

    public override void Init()
    {
        base.Init();
        string lang = GameController.Instance.gameLanguage;
        // The sprite path is UtilPath.lang, then the language code, then UtilPath.tishi.
        GameTool.SetImageSprite(guanKanImage, UtilPath.lang + lang + UtilPath.tishi);
        UGUIEventListener.Get(guanKanImage.gameObject).onClick = (go) => { ClickTishi(); };
        UGUIEventListener.Get(favoAppBtn.gameObject).onClick = (go) => { FavoApp(); };

        foreach (var item in btnList)
        {
            // Every game button shares GameController.Instance.OtherGame as its handler.
            UGUIEventListener.Get(item).onClick = GameController.Instance.OtherGame;
        }
    }

    public override void Open()
    {
        base.Open();
    }

    void ClickTishi()
    {
        // The watch button only forwards to UnityAdsMgr's OnClick.
        Singleton<UnityAdsMgr>.Instance.OnClick();
    }

    void FavoApp()
    {
        GameController.Instance.DianZan();
    }

    public override void Close(bool isOpenLast = true)
    {
        base.Close(false);
    }
}
