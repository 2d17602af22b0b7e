/*
 * Runs a round-based choice level over two parallel lists of Level_13fsPlay, consumed from index 0
 * each round. The left or right button picks that side's head entry. A fan entry plays mz_wsAnim,
 * whose end starts the next round; any other entry plays mz_wsnAnim, which leads through gzAnim to
 * OverFrame(false). Each new round arms a one-second timer on the fan entry through CurFans, and
 * if it fires first, NoHandshake clears the buttons and plays gzAnim. When the left list is empty,
 * the level ends with OverFrame(true).
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level_13 : LevelFrame
{
    public Image banner;

    public override void Init()
    {
        base.Init();

        gzAnim.onEndPlayEvent = delegate ()
        {
            OverFrame(false);
        };

        mz_wsAnim.onEndPlayEvent = delegate ()
        {
            WoShouAnimEnd();
        };

        mz_wsnAnim.onEndPlayEvent = delegate ()
        {
            gzAnim.PlayAnim();
        };

        UGUIEventListener.Get(leftBtn).onClick = delegate (GameObject a)
        {
            SelectLeftRight(true);
        };

        UGUIEventListener.Get(rightBtn).onClick = delegate (GameObject a)
        {
            SelectLeftRight(false);
        };
    }

    void WoShouAnimEnd()
    {
        mz_zx.SetActive(true);

        // Rounds are counted by the left list, but both lists lose one entry per choice, so they
        // are expected to hold the same count.
        if (leftFansList.Count > 0)
        {
            isChoose = true;
            // When the left head is not a fan, the right head is timed without its isFan being
            // checked.
            if (leftFansList[0].isFan)
                CurFans = leftFansList[0];
            else
                CurFans = rightFansList[0];

            wsn_run0.SetActive(false);
            wsn_run1.SetActive(false);
        }
        else
            OverFrame(true);
    }

    /// <summary>
    /// Takes one choice a round: further presses are ignored until the next round starts in
    /// WoShouAnimEnd, and the buttons are cleared on a timeout.
    /// </summary>
    void SelectLeftRight(bool isOn)
    {
        if (!isChoose)
            return;
        isChoose = false;

        Level_13fsPlay fsPlay;

        if (isOn)
            fsPlay = leftFansList[0];
        else
            fsPlay = rightFansList[0];

        // Assigning null only cancels the pending timer; the field keeps the old reference until
        // WoShouAnimEnd assigns the next fan.
        CurFans = null;

        if (fsPlay.isFan)
        {
            // The Y angle of -180 mirrors the animation toward the left side and 0 faces it right;
            // X and Z keep the object's own tilt.
            mz_wsAnim.transform.localRotation = Quaternion.Euler(new Vector3(mz_wsAnim.transform.localEulerAngles.x, isOn ? -180 : 0, mz_wsAnim.transform.localEulerAngles.z));
            mz_wsAnim.PlayAnim();

            if (isOn)
                wsn_run1.SetActive(true);
            else
                wsn_run0.SetActive(true);
        }
        else
        {
            mz_wsnAnim.transform.localRotation = Quaternion.Euler(new Vector3(mz_wsnAnim.transform.localEulerAngles.x, isOn ? -180 : 0, mz_wsnAnim.transform.localEulerAngles.z));
            mz_wsnAnim.PlayAnim();

            if (isOn)
                fan_sx1.SetActive(true);
            else
                fan_sx0.SetActive(true);
        }

        leftFansList[0].gameObject.SetActive(false);
        rightFansList[0].gameObject.SetActive(false);

        leftFansList.RemoveAt(0);
        rightFansList.RemoveAt(0);
    }

    public void NoHandshake(Level_13fsPlay fsPlay)
    {
        // Clearing both handlers stops SelectLeftRight from running once the timer has decided the
        // round.
        UGUIEventListener.Get(leftBtn).onClick = null;

        UGUIEventListener.Get(rightBtn).onClick = null;

        // A left-side fan shows fan_sx0 and wsn_run1; a right-side fan shows the opposite pair.
        if (fsPlay.isleft)
        {
            fan_sx0.SetActive(true);
            wsn_run1.SetActive(true);
        }
        else
        {
            fan_sx1.SetActive(true);
            wsn_run0.SetActive(true);
        }

        gzAnim.PlayAnim();
    }

    public override void Open()
    {
        base.Open();
        // The sprite path joins the language prefix, the current game language and "_4", so the
        // banner follows the selected language.
        GameTool.SetImageSprite(banner, UtilPath.lang + GameController.Instance.gameLanguage + "_4");
    }

    public GameObject leftBtn;
    public GameObject rightBtn;

    public GameObject mz_zx;
    public GameObject fan_sx0;
    public GameObject fan_sx1;
    public GameObject wsn_run0;
    public GameObject wsn_run1;

    public MyAnimEvent gzAnim;
    public MyAnimEvent mz_wsAnim;
    public MyAnimEvent mz_wsnAnim;

    public List<Level_13fsPlay> leftFansList;
    public List<Level_13fsPlay> rightFansList;

    /// <summary>
    /// Starts true, so the first choice after Init can be made with no timer running; later rounds
    /// reopen it in WoShouAnimEnd.
    /// </summary>
    bool isChoose = true;

    Level_13fsPlay curFans;
    Level_13fsPlay CurFans
    {
        get
        {
            return curFans;
        }
        set
        {
            if (value == null)
            {
                if (curFans != null)
                    curFans.RemoveTimer();
            }
            else
            {
                curFans = value;
                curFans.PlayTimer(this);
            }
        }
    }
}
