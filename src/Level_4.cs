/*
 * Runs a timed level: Open schedules MzFaDouAnim for 20 s, and it ends in OverFrame(false) unless
 * cancelled. Clicking sw_sc cancels it and plays mz_wqAnim, whose end leads to gzAnim either way,
 * through mz_yunAnim when hz_xjAnim is active or mz_hzAnim otherwise. Using caDj also cancels the
 * timer and plays mz_caAnim, whose end calls OverFrame; using xjDj plays hz_xjAnim.
 */
using UnityEngine;

public class Level_4 : LevelFrame
{
    public GameObject caDj;
    public GameObject xjDj;
    public GameObject mz_fadou;
    public GameObject mz_bk;
    public GameObject sw_sc;
    public MyAnimEvent gzAnim;
    public MyAnimEvent mz_wqAnim;
    public MyAnimEvent hz_xjAnim;
    public MyAnimEvent mz_hzAnim;
    public MyAnimEvent mz_yunAnim;
    public MyAnimEvent mz_caAnim;

    public override void Init()
    {
        base.Init();
        gzAnim.onEndPlayEvent = () =>
        {
            OverFrame(false);
        };
        mz_caAnim.onEndPlayEvent = () =>
        {
            OverFrame();
        };

        mz_hzAnim.onEndPlayEvent = () =>
        {
            gzAnim.PlayAnim();
        };

        mz_wqAnim.onEndPlayEvent = () =>
        {
            MzWenQuanAnimEnd();
        };
        mz_yunAnim.onEndPlayEvent = () =>
        {
            gzAnim.PlayAnim();
        };

        UGUIEventListener.Get(caDj).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(caDj, UseGoods);
        };

        UGUIEventListener.Get(xjDj).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(xjDj, UseGoods);
        };

        UGUIEventListener.Get(sw_sc).onClick = (go) =>
        {
            mz_wqAnim.PlayAnim();
            SetTimeout.remove(MzFaDouAnim);
        };
    }

    public override void Open()
    {
        base.Open();
        SetTimeout.add(20, MzFaDouAnim, true);
    }

    void MzFaDouAnim()
    {
        mz_fadou.SetActive(false);
        mz_bk.SetActive(true);
        gzAnim.PlayAnim();
        AudioManager.Instance.PlayTempSound(AudioSoundType.girl_canjiao_a);
        AudioManager.Instance.PlayTempSound(AudioSoundType.faguang);
    }

    void MzWenQuanAnimEnd()
    {
        // Using xjDj first only changes which animation comes before the loss here.
        if (hz_xjAnim.gameObject.activeSelf)
        {
            mz_yunAnim.PlayAnim();
        }
        else
        {
            mz_hzAnim.PlayAnim();
        }
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (xjDj.name == goodsName)
        {
            hz_xjAnim.PlayAnim();
        }
        else if (caDj.name == goodsName)
        {
            // The timer must be removed first, or it could still swap in mz_bk and play gzAnim
            // during the winning animation.
            SetTimeout.remove(MzFaDouAnim);
            mz_caAnim.PlayAnim();
        }
    }

    public override void Close()
    {
        base.Close();
        // Leaving the level cancels the timer so it cannot fire afterwards.
        SetTimeout.remove(MzFaDouAnim);
    }
}
