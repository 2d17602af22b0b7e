/*
 * Title screen frame. Init prepares the level selection panel, and Open loads level data, sets
 * localized title and start button sprites and wires the audio toggle, start, like and other-game
 * buttons. Open also starts the background music and shows the buttons. Start reveals selectPanel,
 * and the like and other-game buttons go to GameController's store links.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MainFrame : Frame
{
    public Toggle audioBtn;
    public Image title;
    public Image startBtn;
    public GameObject dianZanBtn;
    public MainSelectPanel selectPanel;
    public List<GameObject> btnList; 

    public override void Init()
    {
        base.Init();
        selectPanel.Init();
    }

    public override void Open()
    {
        base.Open();

        // Level data must be loaded before selectPanel.Open, which reads levelDataList to fill its
        // tiles.
        Singleton<DataManage>.Instance.Init();

        SetTitleIcon();

        selectPanel.Open();

        // The toggle is set to the current mute state before the listener is added, so this first
        // assignment doesn't call AudioPlay.
        audioBtn.isOn = AudioManager.Instance.MusicMute;
        audioBtn.onValueChanged.AddListener(AudioPlay);

        UGUIEventListener.Get(startBtn.gameObject).onClick = (GameObject a) =>
        {
            ClickStart();
        };
        UGUIEventListener.Get(dianZanBtn).onClick = (GameObject a) =>
        {
            GameController.Instance.DianZan();
        };
        AudioManager.Instance.PlayMusic(AudioSoundType.bg);

        foreach (var item in btnList)
        {
            // Each button's GameObject name must be a numeric index into
            // GameController.androidName, as OtherGame parses it.
            UGUIEventListener.Get(item).onClick = GameController.Instance.OtherGame;
        }

        ShowHideBtn(true);
    }

    public void ShowCollect()
    {
    }

    void ClickMoreGame()
    {
        GameController.Instance.MoreGame();
    }

    void ClickStart()
    {
        selectPanel.Show();
    }

    void SetTitleIcon()
    {
        var lang = GameController.Instance.gameLanguage;
        // Only "en" is refined here: GameController maps Korean to "en", and this turns it into
        // "ko" art.
        if (lang == "en")
            lang = Application.systemLanguage == SystemLanguage.Korean ? "ko" : "en";
        // Sprite path is UtilPath.lang plus the code plus a suffix, e.g. "ko" gives UtilPath.lang
        // + "ko" + UtilPath.title.
        GameTool.SetImageSprite(title, UtilPath.lang + lang + UtilPath.title);
        GameTool.SetImageSprite(startBtn, UtilPath.lang + lang + UtilPath.startbtn);
        // Only the title is resized to its sprite; the start button keeps its layout size.
        title.SetNativeSize();
    }

    void AudioPlay(bool isOn)
    {
        AudioManager.Instance.MuteAllSound(isOn);
    }

    void ShowHideBtn(bool isShow)
    {
        audioBtn.gameObject.SetActive(isShow);
        startBtn.gameObject.SetActive(isShow);
        dianZanBtn.SetActive(isShow);
    }
}
