/*
 * Runs a level where the player may use two items before pressing a go button, and the items used
 * decide the outcome. Clicking an item hands it to MenuFrame with UseGoods as the callback, and
 * UseGoods records the item's effect in scene state: it raises xmbCanvas alpha or activates nz_dz.
 * The go button plays ds_hpAnim, whose end handler reads that state to pick one animation chain.
 * The nz_jh and nz_jd chains, like the timed branch, end in OverFrame(false) through gzAnim;
 * nz_yunAnim calls OverFrame(true).
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_11 : LevelFrame
{
    public override void Init()
    {
        base.Init();

        ds_hpAnim.onEndPlayEvent = Ds_hpAnimEnd;

        nz_jhAnim.onEndPlayEvent = gzAnim.PlayAnim;

        gzAnim.onEndPlayEvent = delegate ()
        {
            OverFrame(false);
        };

        nz_jhAnim.onWinEvent = delegate ()
        {
            dzDJ.SetActive(false);
        };

        nz_jhAnim.onLoseEvent = delegate ()
        {
            mz_yun.SetActive(true);
            mz_paAnim.HideAnim();
        };

        nz_jdAnim.onWinEvent = delegate ()
        {
            mz_yun.SetActive(true);
            mz_paAnim.HideAnim();
        };

        nz_jdAnim.onEndPlayEvent = delegate ()
        {
            gzAnim.PlayAnim();
        };

        nz_yunAnim.onEndPlayEvent = delegate ()
        {
            mz_cg.SetActive(true);
            mz_paAnim.HideAnim();
            OverFrame(true);
        };

        UGUIEventListener.Get(goBtn).onClick = ClickGoBtn;

        UGUIEventListener.Get(dzDJ).onClick = delegate (GameObject a)
        {
            MenuFrame.Instance.AddGoods(dzDJ, UseGoods);
        };

        UGUIEventListener.Get(xmbDJ).onClick = delegate (GameObject a)
        {
            MenuFrame.Instance.AddGoods(xmbDJ, UseGoods);
        };
    }

    void Ds_hpAnimEnd()
    {
        // Alpha 0 means xmbDJ was never used, since UseGoods is what raises it to 1; this branch
        // blocks input and starts gzAnim half a second later.
        if (xmbCanvas.alpha == 0)
        {
            mz_sd.SetActive(true);
            SetTimeout.add(0.5f, gzAnim.PlayAnim, true);
            GameController.Instance.isInput = false;
            AudioManager.Instance.PlayTempSound(AudioSoundType.qiaoqiang);
        }
        else
        {
            mz_paAnim.PlayAnim();

            // Checked in order: dzDJ still active selects nz_jhAnim; otherwise nz_dz, shown by
            // using dzDJ, selects nz_jdAnim; otherwise nz_yunAnim, the only chain whose end calls
            // OverFrame(true).
            if (dzDJ.activeSelf)
                nz_jhAnim.PlayAnim();
            else if (nz_dz.activeSelf)
                nz_jdAnim.PlayAnim();
            else
                nz_yunAnim.PlayAnim();
        }
    }

    public CanvasGroup xmbCanvas;
    public GameObject goBtn;

    public GameObject dzDJ;
    public GameObject xmbDJ;

    public GameObject mz_sd;
    public GameObject mz_yun;
    public GameObject mz_cg;

    public GameObject nz_dz;

    public MyAnimEvent gzAnim;
    public MyAnimEvent ds_hpAnim;
    public MyAnimEvent mz_paAnim;
    public MyAnimEvent nz_jhAnim;
    public MyAnimEvent nz_jdAnim;
    public MyAnimEvent nz_yunAnim;

    void ClickGoBtn(GameObject go)
    {
        go.SetActive(false);
        ds_hpAnim.PlayAnim();

        MenuFrame.Instance.moveBtnPanel.ShowHide(false);
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);

        if (xmbDJ.name == goodsName)
        {
            xmbCanvas.alpha = 1;
        }
        else if (dzDJ.name == goodsName)
        {
            nz_dz.SetActive(true);
            zoneGo.SetActive(false);
        }
    }
}
