/*
 * Runs a level driven by a switch and the go button. Toggling kgBtn plays ls_gbAnim when on or
 * ls_ycAnim when off; the latter's end starts the entry run, whose arrival shows the go button and
 * restores input, while ls_gbAnim's end unhooks the switch. After go, the runner heads to x 275
 * with a check at 2 s on the switch and one at 11 s on xzDJ, and either can swap in the fall
 * object, whose end calls OverFrame(false). Arriving plays mz_xzAnim, and its end wins only if
 * clBtn is on.
 */
using UnityEngine;
using UnityEngine.Events;

public class Level_20 : LevelFrame
{
    public RadioButton kgBtn;
    public RadioButton clBtn;
    public GameObject goBtn;
    public GameObject xzDJ;
    public GameObject mz_run;
    public GameObject mz_stood;
    public GameObject shui;
    public GameObject mz_cg;
    public GameObject mz_sb;

    public CommonAnimation mz_runAnim;
    public MyAnimEvent gzAnim;
    public MyAnimEvent ls_ycAnim;
    public MyAnimEvent ls_gbAnim;
    public MyAnimEvent mz_fallAnim;
    public MyAnimEvent mz_xzAnim;

    GameObject curState;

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

        kgBtn.onValueChange = LiuShuiChange;

        gzAnim.onEndPlayEvent = () =>
        {
            OverFrame(false);
        };

        mz_fallAnim.onEndPlayEvent = () =>
        {
            OverFrame(false);
        };

        mz_runAnim.pointEndAction = () =>
        {
            StartRunEnd();
        };

        ls_ycAnim.onEndPlayEvent = () =>
        {
            mz_runAnim.Play();
            GameController.Instance.isInput = false;
        };

        ls_gbAnim.onEndPlayEvent = () =>
        {
            kgBtn.onValueChange = null;
        };

        mz_xzAnim.onEndPlayEvent = YuGang;

        UGUIEventListener.Get(goBtn).onClick = (go) =>
        {
            ClickGoBtn();
        };

        UGUIEventListener.Get(xzDJ).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(xzDJ, UseGoods);
        };
    }

    void StartRunEnd()
    {
        CurState = mz_stood;
        goBtn.SetActive(true);
        // Masks stays on while the character moves and is lifted only here, when the player may
        // act.
        Masks.SetActive(false);
        GameController.Instance.isInput = true;
    }

    public override void Open()
    {
        base.Open();

        // Open does not call Play itself; the run starts when ls_ycAnim ends.
        CurState = mz_run;
        kgBtn.SetValue(false);
        Masks.SetActive(true);
        GameController.Instance.isInput = false;
    }

    void ClickGoBtn()
    {
        goBtn.SetActive(false);
        CurState = mz_run;
        mz_runAnim.time = 14;
        mz_runAnim.pointList.Clear();
        mz_runAnim.pointList.Add(mz_runAnim.transform.localPosition);
        mz_runAnim.pointList.Add(new Vector3(275, mz_runAnim.transform.localPosition.y));
        mz_runAnim.pointEndAction = () =>
        {
            mz_xzAnim.PlayAnim();
            shui.SetActive(true);
            AudioManager.Instance.PlayTempSound(AudioSoundType.shui2);
        };
        mz_runAnim.Play();
        Masks.SetActive(true);

        // Both checks are timed from the go click.
        SetTimeout.add(2, LiuShuiFall, true);
        SetTimeout.add(11, XiangZhaoFall, true);

        MenuFrame.Instance.moveBtnPanel.ShowHide(false);
    }

    void LiuShuiFall()
    {
        // With the switch on, the run is handed to MoveBack with a moveTime of 11; otherwise the
        // runner falls and the 11-second check is cancelled so the fall cannot happen twice.
        if (kgBtn.isTrue)
        {
            moveTime = 11;
            MoveBack(false);
        }
        else
        {
            mz_runAnim.Pause();
            CurState = mz_fallAnim.gameObject;
            SetTimeout.remove(XiangZhaoFall);
        }
    }

    void XiangZhaoFall()
    {
        // The fall happens only while xzDJ is still active.
        if (xzDJ.activeSelf)
        {
            mz_runAnim.Pause();
            CurState = mz_fallAnim.gameObject;
        }
    }

    void YuGang()
    {
        if (clBtn.isTrue)
        {
            AudioManager.Instance.PlayTempSound(AudioSoundType.heihei);
            mz_cg.SetActive(true);
            OverFrame();
        }
        else
        {
            AudioManager.Instance.PlayTempSound(AudioSoundType.girl_canjiao_a);
            mz_sb.SetActive(true);
            gzAnim.PlayAnim();
        }
    }

    void LiuShuiChange(bool isTrue)
    {
        if (isTrue)
        {
            ls_gbAnim.PlayAnim();
        }
        else
        {
            ls_ycAnim.PlayAnim();
        }
    }
}
