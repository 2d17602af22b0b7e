/*
 * Runs a level with two branches chosen at the go click: if kgBtn is still shown, dfsAnim plays
 * and leads to OverFrame(false); otherwise nsAnim plays, shows zj_ns and ends the same way.
 * Clicking nsAnim's object plays ns_fhAnim at niao's position, and its end runs ClickNiao, where
 * using the kxtDJ item beforehand decides between winning and losing.
 */
using UnityEngine;

public class Level_3 : LevelFrame
{
    public GameObject goBtn;
    public GameObject kxtDJ;
    public GameObject kgBtn;
    public GameObject zj_ns;
    public GameObject niao;
    public GameObject cut;
    public MyAnimEvent gzAnim;
    public MyAnimEvent dfsAnim;
    public MyAnimEvent nsAnim;
    public MyAnimEvent ns_fhAnim;
    public MyAnimEvent zj_kcAnim;
    public MyAnimEvent zj_jwAnim;

    /// <summary>
    /// Set once kxtDJ is used and never cleared here; ClickNiao reads it.
    /// </summary>
    bool isUse;

    public override void Init()
    {
        base.Init();
        gzAnim.onEndPlayEvent = () =>
        {
            OverFrame(false);
        };
        nsAnim.onEndPlayEvent = () =>
        {
            zj_ns.SetActive(true);
            gzAnim.PlayAnim();
        };
        dfsAnim.onEndPlayEvent = () =>
        {
            gzAnim.PlayAnim();
        };

        ns_fhAnim.onEndPlayEvent = () =>
        {
            ClickNiao();
        };

        // cut is visible only between the win event and the end of zj_jwAnim.
        zj_jwAnim.onWinEvent = () =>
        {
            cut.SetActive(true);
        };

        zj_jwAnim.onEndPlayEvent = () =>
        {
            cut.SetActive(false);
            OverFrame();
        };

        zj_kcAnim.onEndPlayEvent = () =>
        {
            gzAnim.PlayAnim();
        };

        UGUIEventListener.Get(goBtn).onClick = (go) =>
        {
            ClickGoBtn();
        };

        UGUIEventListener.Get(kgBtn).onClick = (go) =>
        {
            kgBtn.SetActive(false);
        };

        UGUIEventListener.Get(kxtDJ).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(kxtDJ, UseGoods);
        };

        UGUIEventListener.Get(nsAnim.gameObject).onClick = (go) =>
        {
            ns_fhAnim.transform.position = niao.transform.position;
            ns_fhAnim.PlayAnim();
        };
    }

    void ClickNiao()
    {
        if (isUse)
        {
            zj_jwAnim.PlayAnim();
        }
        else
        {
            // Without the item, zj_kcAnim plays and its end leads to gzAnim and a loss.
            zj_kcAnim.PlayAnim();
        }
    }

    void ClickGoBtn()
    {
        if (kgBtn.activeSelf)
        {
            dfsAnim.PlayAnim();
        }
        else
        {
            nsAnim.PlayAnim();
        }
        goBtn.SetActive(false);
        MenuFrame.Instance.moveBtnPanel.ShowHide(false);
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (kxtDJ.name == goodsName)
        {
            isUse = true;
        }
    }
}
