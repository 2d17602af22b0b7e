/*
 * Runs an alternating-press level: the left and right buttons must be pressed in turn, each within
 * one second of the last. curIndex counts the alternating presses and moves the level through
 * three stages. The CurControl setter enforces the rule, and NotClickBtn ends the attempt
 * according to which stage object is still active.
 */
using UnityEngine;

public class Level_16 : LevelFrame
{
    public enum Lv16Control
    {
        none,
        left,
        right,
    }

    int curIndex;

    Lv16Control curControl;
    Lv16Control CurControl
    {
        set
        {
            // Pressing the same direction twice fails at once: the pending timer is removed and
            // NotClickBtn runs immediately, without advancing curIndex.
            if (curControl == value)
            {
                GameController.Instance.isInput = false;
                SetTimeout.remove(NotClickBtn);
                NotClickBtn();
            }
            else
            {
                // Each new direction restarts the one-second window, so a pause longer than that
                // lets NotClickBtn fire.
                if (SetTimeout.contains(NotClickBtn))
                    SetTimeout.resetTime(NotClickBtn);
                else
                    SetTimeout.add(1.0f, NotClickBtn, true);

                curControl = value;
                curIndex++;
            }
        }
    }

    public override void Init()
    {
        base.Init();

        gz_ssAnim.pointEndAction = gzAnim.PlayAnim;

        gzAnim.onEndPlayEvent = delegate ()
        {
            OverFrame(false, 1);
        };

        UGUIEventListener.Get(leftBtn).onClick = delegate (GameObject a)
        {
            ClickBtn(Lv16Control.left);
        };

        UGUIEventListener.Get(rightBtn).onClick = delegate (GameObject a)
        {
            ClickBtn(Lv16Control.right);
        };
    }

    public override void Open()
    {
        base.Open();

        curIndex = 0;

        pang_zb.SetActive(true);
        pang_sb.SetActive(false);
        shou_cg.SetActive(false);
    }

    void ClickBtn(Lv16Control con)
    {
        CurControl = con;

        // Example: with presses alternating from the start, presses 1 to 8 stay in the pang stage,
        // the 9th starts shouAnim, and the 15th plays ganshouAnim and locks the buttons.
        if (curIndex <= 8)
        {
            if (pang_zb.activeSelf)
            {
                pangAnim.PlayAnim();
                pang_zb.SetActive(false);
            }
        }
        else if (curIndex > 8 && curIndex <= 14)
        {
            if (!shouAnim.gameObject.activeSelf)
            {
                shouAnim.PlayAnim();
                pang.SetActive(false);
            }
        }
        else if (curIndex > 14)
        {
            ganshouAnim.PlayAnim();
            shou.SetActive(false);
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);

            GameController.Instance.isInput = false;

            UGUIEventListener.Get(leftBtn).onClick = null;
            UGUIEventListener.Get(rightBtn).onClick = null;
        }
    }

    void NotClickBtn()
    {
        // The branch follows the stage. Failing while pang is active plays gz_ssAnim toward
        // OverFrame(false, 1); while shou is active, it counts as success with OverFrame(true, 2).
        if (pang.activeSelf)
        {
            gz_ssAnim.Play();
            pang.SetActive(false);
            pang_sb.SetActive(true);
            GameController.Instance.isInput = false;
        }
        else if (shou.activeSelf)
        {
            shou.SetActive(false);
            shou_cg.SetActive(true);
            OverFrame(true, 2);
        }
        else if (ganshou.activeSelf)
        {
            gz_ssAnim.Play();
            GameController.Instance.isInput = false;
        }
    }

    public GameObject leftBtn;
    public GameObject rightBtn;

    public GameObject pang_zb;
    public GameObject pang_sb;
    public GameObject shou_cg;

    public GameObject pang;
    public GameObject shou;
    public GameObject ganshou;

    public CommonAnimation gz_ssAnim;

    public MyAnimEvent gzAnim;
    public MyAnimEvent pangAnim;
    public MyAnimEvent shouAnim;
    public MyAnimEvent ganshouAnim;
}
