/*
 * Runs a level where the runner walks in, stops at a go button, then walks to x 575 while two
 * timed checks can end the run early. Init wires animation end events and clicks; Open starts the
 * entry run and turns input off until that run ends. After the go click, the 3-second check plays
 * mao_mzAnim, then gzAnim and OverFrame(false), if mao is still active, and cancels the 9.5-second
 * check. Otherwise that later check does the same with ufo_mzAnim if ufo is active; reaching the
 * end point calls OverFrame.
 */
using UnityEngine;

public class Level_19 : LevelFrame
{
    public GameObject mao;
    public GameObject laoshu;

    public GameObject ytDJ;
    public GameObject ufo;

    public GameObject goBtn;
    public GameObject run;
    public GameObject stood;
    public GameObject chenggong;
    public CommonAnimation mz_run;
    public MyAnimEvent gzAnim;
    public MyAnimEvent mao_lsAnim;
    public MyAnimEvent mao_mzAnim;
    public MyAnimEvent ufo_ytAnim;
    public MyAnimEvent ufo_mzAnim;

    GameObject curState;

    /// <summary>
    /// Only one state object is shown at a time: the previous one is hidden before the new one is
    /// shown, and the value must not be null.
    /// </summary>
    GameObject CurState
    {
        set
        {
            if (curState != null)
            {
                curState.SetActive(false);
            }
            curState = value;
            curState.SetActive(true);
        }
    }

    public override void Init()
    {
        base.Init();

        gzAnim.onEndPlayEvent = () =>
        {
            OverFrame(false);
        };

        mao_mzAnim.onEndPlayEvent = () =>
        {
            gzAnim.PlayAnim();
        };

        mz_run.pointEndAction = () =>
        {
            CurState = stood;
            goBtn.SetActive(true);
            GameController.Instance.isInput = true;
        };

        ufo_mzAnim.onEndPlayEvent = () =>
        {
            gzAnim.transform.localPosition = new Vector3(680, gzAnim.transform.localPosition.y);
            gzAnim.PlayAnim();
        };

        UGUIEventListener.Get(goBtn).onClick = (go) =>
        {
            ClickGoBtn();
        };

        UGUIEventListener.Get(ytDJ).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(ytDJ, UseGoods);
        };

        UGUIEventListener.Get(laoshu).onClick = (go) =>
        {
            laoshu.SetActive(false);
            mao_lsAnim.PlayAnim();
        };
    }

    public override void Open()
    {
        base.Open();

        CurState = run;
        mz_run.Play();
        goBtn.SetActive(false);
        GameController.Instance.isInput = false;
    }

    void ClickGoBtn()
    {
		goBtn.SetActive(false);
        CurState = run;
        mz_run.time = 14;
        mz_run.pointList.Clear();
        mz_run.pointList.Add(mz_run.transform.localPosition);
        mz_run.pointList.Add(new Vector3(575, mz_run.transform.localPosition.y));
        // Replaces the Init-time end action, so arriving now finishes the level instead of showing
        // the go button again.
        mz_run.pointEndAction = () =>
        {
            OverFrame();
            CurState = chenggong;
        };
        mz_run.Play();

        SetTimeout.add(3, MaoAnim, true);
        SetTimeout.add(9.5f, FeiDieAnim, true);

        MenuFrame.Instance.moveBtnPanel.ShowHide(false);
    }

    void FeiDieAnim()
    {
        if (ufo.activeSelf)
        {
            mz_run.gameObject.SetActive(false);
            ufo_mzAnim.PlayAnim();
        }
    }

    void MaoAnim()
    {
        if (mao.activeSelf)
        {
            SetTimeout.remove(FeiDieAnim);
            mz_run.gameObject.SetActive(false);
            mao_mzAnim.PlayAnim();
        }
        else
        {
            // When mao is gone, the run is handed to MoveBack with a moveTime of 8.
            moveTime = 8;
            MoveBack(false);
        }
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (ytDJ.name == goodsName)
        {
            ufo_ytAnim.PlayAnim();
        }
    }
}
