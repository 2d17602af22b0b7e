/*
 * Runs a timed level: Open starts yt_kjAnim, and if it reaches its point end, yt_yaoAnim plays and
 * leads through gzAnim to OverFrame(false). Using the zfDJ item before then pauses yt_kjAnim,
 * swaps the yt_run object for yt_stood and plays yt_xaAnim, whose end calls OverFrame(true). The
 * bzDJ and fzlDJ items only toggle scene objects.
 */
using UnityEngine;

public class Level_12 : LevelFrame
{
    public override void Init()
    {
        base.Init();

        yt_xaAnim.onLoseEvent = delegate ()
        {
            mz_bs.SetActive(false);
            mz_kx.SetActive(true);
        };

        yt_xaAnim.onWinEvent = delegate ()
        {
            yt_kjAnim.gameObject.SetActive(false);
        };

        yt_yaoAnim.onEndPlayEvent = delegate ()
        {
            gzAnim.PlayAnim();
        };

        yt_xaAnim.onEndPlayEvent = delegate ()
        {
            OverFrame(true);
        };

        gzAnim.onEndPlayEvent = delegate ()
        {
            OverFrame(false);
        };

        yt_kjAnim.pointEndAction = delegate ()
        {
            yt_yaoAnim.PlayAnim();
            yt_kjAnim.gameObject.SetActive(false);
        };

        UGUIEventListener.Get(bzDJ).onClick = delegate (GameObject a)
        {
            MenuFrame.Instance.AddGoods(bzDJ, UseGoods);
        };

        UGUIEventListener.Get(zfDJ).onClick = delegate (GameObject a)
        {
            MenuFrame.Instance.AddGoods(zfDJ, UseGoods);
        };

        UGUIEventListener.Get(fzlDJ).onClick = delegate (GameObject a)
        {
            MenuFrame.Instance.AddGoods(fzlDJ, UseGoods);
        };
    }

    public override void Open()
    {
        base.Open();
        // The time is assigned before Play, so the value is in place when playback starts on each
        // Open.
        yt_kjAnim.time = 8;
        yt_kjAnim.Play();
    }

    public GameObject zfDJ;
    public GameObject fzlDJ;
    public GameObject bzDJ;

    public GameObject zf;
    public GameObject fzl;
    public GameObject bz;
    public GameObject fzl_yao;
    public GameObject bz_yao;
    public GameObject yt_run;
    public GameObject yt_stood;
    public GameObject mz_bs;
    public GameObject mz_kx;

    public MyAnimEvent gzAnim;
    public MyAnimEvent yt_xaAnim;
    public MyAnimEvent yt_yaoAnim;

    public CommonAnimation yt_kjAnim;

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);

        // Each use shows a pair only when it matches the item and hides both pairs otherwise, so
        // using fzlDJ after bzDJ hides the bz objects again.
        bz.SetActive(bzDJ.name == goodsName);
        bz_yao.SetActive(bzDJ.name == goodsName);
        fzl.SetActive(fzlDJ.name == goodsName);
        fzl_yao.SetActive(fzlDJ.name == goodsName);

        if (zfDJ.name == goodsName)
        {
            yt_kjAnim.Pause();
            yt_run.SetActive(false);
            yt_stood.SetActive(true);
            yt_xaAnim.PlayAnim();
        }
    }
}
