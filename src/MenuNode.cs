/*
 * In-game menu with a sound slider, restart, home, like, tishiBtn and a list of game buttons. Init
 * syncs the slider with AudioManager and loads the tishiBtn sprite for the current gameLanguage.
 * Open binds each button to a GameController or FrameManager action. Close always passes false to
 * the base Close, whatever it is given.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>菜单界面 </summary>
public class MenuNode : Node
{
    /// <summary> 声音控制 </summary>
    public Slider slider;

    /// <summary> 重来 </summary>
    public GameObject resetBtn;

    /// <summary> 回到主界面 </summary>
    public GameObject homeBtn;

    /// <summary> 点赞 </summary>
    public GameObject dianzanBtn;

    /// <summary> 游戏按钮 </summary>
    public List<GameObject> btnList;

    public Image tishiBtn;

    public override void Init()
    {
        base.Init();
        // The value is set before the listener is added, so this first assignment doesn't write
        // the value straight back to AudioManager.
        slider.value = AudioManager.Instance.SoundValue;
        slider.onValueChanged.AddListener(SetAudioValue);
        // The sprite path is UtilPath.lang, then the language code, then UtilPath.menu.
        GameTool.SetImageSprite(tishiBtn, UtilPath.lang + GameController.Instance.gameLanguage + UtilPath.menu);
    }

    public override void Open()
    {
        base.Open();
        UGUIEventListener.Get(homeBtn).onClick = (go) => { FrameManager.Instance.OpenFrame<MainFrame>(); };
        UGUIEventListener.Get(resetBtn).onClick = (go) => { FrameManager.Instance.ResetFrame(); };
        UGUIEventListener.Get(dianzanBtn).onClick = (go) => { GameController.Instance.DianZan(); };

        UGUIEventListener.Get(tishiBtn.gameObject).onClick = (go) => { GameController.Instance.OpenTiShi(); };

        foreach (var item in btnList)
        {
            // Every game button shares the same handler, GameController.Instance.OtherGame.
            UGUIEventListener.Get(item).onClick = GameController.Instance.OtherGame;
        }
    }

    void SetAudioValue(float value)
    {
        AudioManager.Instance.SoundValue = value;
    }

    public override void Close(bool isOpenLast = true)
    {
        base.Close(false);
    }
}
