/*
 * Runs a level where the runner walks in to a go button, then walks to x 480 while two checks can
 * stop it. The go click plays bzAnim, whose end runs BaoziHide: if sw_bz has not been clicked
 * away, the bz state and gzAnim lead to OverFrame(false) and the 9-second MeetWsn check is
 * cancelled; otherwise MoveBack runs with moveTime 8. MeetWsn stops the run if wsnAnim is still
 * active, and reaching the end point swaps the sw_zcr objects and calls OverFrame.
 */
using UnityEngine;

public class Level_2 : LevelFrame
{
    public GameObject goBtn;
    public GameObject mz_stood;
    public GameObject mz_run;
    public GameObject mz_bz;
    public GameObject sw_bz;
    public GameObject sw_zcr1;
    public GameObject sw_zcr2;
    public MyAnimEvent gzAnim;
    public CommonAnimation mz_runAnim;
    public MyAnimEvent bzAnim;
    public MyAnimEvent wsnAnim;    
    public MyAnimEvent jcAnim;
    public MyAnimEvent gzAnim1;

    GameObject curState;

    GameObject CurState
    {
        set
        {
            if (curState != null)
            {
                curState.SetActive(false);
                // Changing state also pauses the run, so callers set the state before calling
                // Play, as ClickGoBtn does.
                mz_runAnim.Pause();
            }
            curState = value;
            curState.SetActive(true);
        }
    }

    public override void Init()
    {
        base.Init();
        bzAnim.onEndPlayEvent = BaoziHide;
        gzAnim.onEndPlayEvent = () =>
        {
            OverFrame(false, 1.5f);
        };
        gzAnim1.onEndPlayEvent = () =>
        {
            OverFrame(false, 1.5f);
        };

        mz_runAnim.pointEndAction = () =>
        {
            CurState = mz_stood;
            goBtn.SetActive(true);
        };

        UGUIEventListener.Get(wsnAnim.gameObject).onClick = (go) =>
        {
            jcAnim.PlayAnim();
        };

        UGUIEventListener.Get(sw_bz).onClick = (go) =>
        {
            sw_bz.SetActive(false);
        };

        UGUIEventListener.Get(goBtn).onClick = (go) =>
        {
            ClickGoBtn();
        };
    }

    public override void Open()
    {
        base.Open();

        goBtn.SetActive(false);
        sw_zcr2.SetActive(false);
        CurState = mz_run;
        mz_runAnim.Play();
    }

    void ClickGoBtn()
    {
        bzAnim.PlayAnim();
        CurState = mz_run;
        // The path is rebuilt from the current position to x 480 at the same height, over a time
        // of 14.
        mz_runAnim.time = 14;
        mz_runAnim.pointList.Clear();
        mz_runAnim.pointList.Add(mz_runAnim.transform.localPosition);
        mz_runAnim.pointList.Add(new Vector3(480, mz_runAnim.transform.localPosition.y));
        mz_runAnim.pointEndAction = MzRunAnimEnd;
        mz_runAnim.Play();
		goBtn.SetActive(false);

        MenuFrame.Instance.moveBtnPanel.ShowHide(false);
        // After go, clicking wsn no longer plays jcAnim.
        UGUIEventListener.Get(wsnAnim.gameObject).onClick = null;
        SetTimeout.add(9, MeetWsn, true);
    }

    void MeetWsn()
    {
        if (wsnAnim.gameObject.activeSelf)
        {
            wsnAnim.HideAnim();
            gzAnim1.PlayAnim();
            sw_zcr1.SetActive(false);
            mz_runAnim.gameObject.SetActive(false);
            AudioManager.Instance.PlayTempSound(AudioSoundType.girl_canjiao_a);
        }
    }

    void BaoziHide()
    {
        if (sw_bz.activeSelf)
        {
            CurState = mz_bz;
            AudioManager.Instance.PlayTempSound(AudioSoundType.girl_e);
            gzAnim.PlayAnim();
            SetTimeout.remove(MeetWsn);
        }
        else
        {
            moveTime = 8;
            MoveBack(false);
        }
    }

    void MzRunAnimEnd()
    {
        mz_runAnim.gameObject.SetActive(false);
        sw_zcr1.SetActive(false);
        sw_zcr2.SetActive(true);

        OverFrame();
    }

    public override void Close()
    {
        base.Close();
        // Cancels the pending check so it cannot fire after the level closes.
        SetTimeout.remove(MeetWsn);
    }
}
