/*
 * Runs a level where the player feeds an animal and combines two items. Open plays an opening
 * animation, and its end blocks input for one second while fadou shows. Using caoDJ plays
 * mz_wcAnim, which sets isWeiCao. Clicking yangtuo before that leads through gzAnim to
 * OverFrame(false); clicking it afterward grants the "d17-mxt" item. Combining that item with
 * myzDJ plays mz_zmyAnim, which grants "d17-my", and using that calls OverFrame(true).
 */
using UnityEngine;

public class Level_17 : LevelFrame
{
    bool isWeiCao;

    public override void Init()
    {
        base.Init();

        mz_trAnim.onEndPlayEvent = gzAnim.PlayAnim;

        mz_gfAnim.onEndPlayEvent = FaDou;

        gzAnim.onEndPlayEvent = delegate ()
        {
            OverFrame(false);
        };

        mz_wcAnim.onEndPlayEvent = delegate ()
        {
            isWeiCao = true;
            mz_yt.SetActive(true);
        };

        mz_ymAnim.onEndPlayEvent = delegate ()
        {
            // Items granted by string are matched in UseGoods against the same literal, so the two
            // must stay equal.
            MenuFrame.Instance.AddGoods("d17-mxt", UseGoods);
            yangtuo.SetActive(false);
            mz_yt.SetActive(true);
        };

        mz_zmyAnim.onEndPlayEvent = delegate ()
        {
            MenuFrame.Instance.AddGoods("d17-my", UseGoods);
            mz_yt.SetActive(true);
        };

        UGUIEventListener.Get(caoDJ).onClick = delegate (GameObject a)
        {
            MenuFrame.Instance.AddGoods(caoDJ, UseGoods);
        };

        UGUIEventListener.Get(myzDJ).onClick = delegate (GameObject a)
        {
            MenuFrame.Instance.AddGoods(myzDJ, UseGoods);
        };

        UGUIEventListener.Get(yangtuo).onClick = delegate (GameObject a)
        {
            ClickYangTuo();
        };
    }

    public override void Open()
    {
        base.Open();

        fadou.SetActive(false);
        mxt.SetActive(false);
        myz.SetActive(false);

        mz_gfAnim.PlayAnim();
    }

    void FaDou()
    {
        GameController.Instance.isInput = false;
        fadou.SetActive(true);

        // The delayed callback is what turns input back on, so the player cannot act during the
        // one-second display.
        SetTimeout.add(1.0f, delegate ()
        {
            fadou.SetActive(false);
            GameController.Instance.isInput = true;
        }, true);
    }

    void ClickYangTuo()
    {
        if (isWeiCao)
        {
            mz_ymAnim.PlayAnim();
        }
        else
        {
            mz_trAnim.PlayAnim();
        }
    }

    public GameObject caoDJ;
    public GameObject myzDJ;

    public GameObject fadou;
    public GameObject mxt;
    public GameObject myz;
    public GameObject yangtuo;
    public GameObject mz_my;
    public GameObject mz_yt;

    public MyAnimEvent gzAnim;

    public MyAnimEvent mz_gfAnim;
    public MyAnimEvent mz_trAnim;

    public MyAnimEvent mz_wcAnim;
    public MyAnimEvent mz_ymAnim;
    public MyAnimEvent mz_zmyAnim;

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);

        if(caoDJ.name == goodsName)
        {
            mz_wcAnim.PlayAnim();
        }
        else if(myzDJ.name == goodsName)
        {
            // The two parts can be used in either order: the first use only shows its part, and
            // the second finds the other part shown, hides it and plays mz_zmyAnim.
            if (mxt.activeSelf)
            {
                mz_zmyAnim.PlayAnim();
                mxt.SetActive(false);
            }
            else
                myz.SetActive(true);
        }
        else if ("d17-mxt" == goodsName)
        {
            if (myz.activeSelf)
            {
                mz_zmyAnim.PlayAnim();
                myz.SetActive(false);
            }
            else
                mxt.SetActive(true);
        }
        else if ("d17-my" == goodsName)
        {
            mz_yt.SetActive(false);
            mz_my.SetActive(true);
            OverFrame(true);
        }
    }

}
