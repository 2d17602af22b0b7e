/*
 * Runs a level around a machine button and three items. Open plays a running animation with input
 * blocked, and RunEndAction restores input and shows mz_zz. While mao_xx is active, clicking
 * fmjBtn plays mao_mzAnim, which leads to OverFrame(false). Otherwise successive clicks play
 * fmj_kl and then fmj_kqs, which reveal the klDJ and kqsDJ items; each item's own animation hands
 * input back when it reaches its point end. Using kqsDJ leads to OverFrame(true), and using klDJ
 * leads through gzAnim to OverFrame(false).
 */
using UnityEngine;

public class Level_14 : LevelFrame
{
    /// <summary>
    /// Set by the first dispensing click, so later clicks go to the fmj_kqs branch.
    /// </summary>
    bool iskl;

    public override void Init()
    {
        base.Init();

        gzAnim.onEndPlayEvent = delegate ()
        {
            OverFrame(false);
        };

        mao_mzAnim.onEndPlayEvent = delegate ()
        {
            gzAnim.PlayAnim();
        };

        mz_runAnim.pointEndAction = delegate ()
        {
            RunEndAction();
        };

        mz_kqsAnim.onEndPlayEvent = delegate ()
        {
            OverFrame(true);
        };

        mz_klAnim.onEndPlayEvent = delegate ()
        {
            gzAnim.PlayAnim();
        };

        fmj_kl.alphaEndAction = delegate ()
        {
            klDJ.SetActive(true);
        };

        fmj_kqs.alphaEndAction = delegate ()
        {
            kqsDJ.SetActive(true);
        };

        // Input stays blocked from the dispensing click until the revealed item's own animation
        // reaches its point end.
        klDJ.GetComponent<CommonAnimation>().pointEndAction = delegate ()
        {
            GameController.Instance.isInput = true;
        };

        kqsDJ.GetComponent<CommonAnimation>().pointEndAction = delegate ()
        {
            GameController.Instance.isInput = true;
        };

        UGUIEventListener.Get(fmjBtn).onClick = delegate (GameObject a)
        {
            ClickFmj();
        };

        UGUIEventListener.Get(lsDJ).onClick = delegate(GameObject a)
        {
            MenuFrame.Instance.AddGoods(lsDJ, UseGoods);
        };

        UGUIEventListener.Get(klDJ).onClick = delegate(GameObject a)
        {
            MenuFrame.Instance.AddGoods(klDJ, UseGoods);
        };

        UGUIEventListener.Get(kqsDJ).onClick = delegate(GameObject a)
        {
            MenuFrame.Instance.AddGoods(kqsDJ, UseGoods);
        };
    }

    public override void Open()
    {
        base.Open();
        // Input stays blocked until mz_runAnim reaches its point end and RunEndAction turns it
        // back on.
        mz_runAnim.Play();
        mz_zz.SetActive(false);
        GameController.Instance.isInput = false;
        AudioManager.Instance.PlayTempSound(AudioSoundType.paobu, 0, true);
    }

    void RunEndAction()
    {
        mz_zz.SetActive(true);
        mz_runAnim.gameObject.SetActive(false);
        GameController.Instance.isInput = true;
        AudioManager.Instance.StopSound(AudioSoundType.paobu);
    }

    void ClickFmj()
    {
        if (mao_xx.activeSelf)
        {
            mao_mzAnim.PlayAnim();
            mz_zz.SetActive(false);
        }
        else
        {
            if (iskl)
            {
                // A second dispense happens only after neither item is active; the button handler
                // is then removed, so it cannot dispense again.
                if(!klDJ.activeSelf && !kqsDJ.activeSelf)
                {
                    fmj_kqs.Play();
                    GameController.Instance.isInput = false;
                    UGUIEventListener.Get(fmjBtn).onClick = null;
                    AudioManager.Instance.PlayTempSound(AudioSoundType.toubi);
                }
            }
            else
            {
                iskl = true;
                fmj_kl.Play();
                GameController.Instance.isInput = false;
                AudioManager.Instance.PlayTempSound(AudioSoundType.toubi);
            }
            // Runs for both dispensing branches, even when the click dispensed nothing.
            mz_zz.transform.localPosition = mzFmjPos;
        }
    }

    public Vector3 mzFmjPos;

    public GameObject lsDJ;
    public GameObject klDJ;
    public GameObject kqsDJ;

    public GameObject mz_zz;
    public GameObject mao_xx;

    public GameObject fmjBtn;

    public CommonAnimation fmj_kl;
    public CommonAnimation fmj_kqs;
    public CommonAnimation mz_runAnim;

    public MyAnimEvent gzAnim;
    public MyAnimEvent mao_mzAnim;
    public MyAnimEvent mao_lsAnim;
    public MyAnimEvent mz_kqsAnim;
    public MyAnimEvent mz_klAnim;

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);

        // lsDJ only starts mao_lsAnim, and this class sets no end callback on it.
        if (lsDJ.name == goodsName)
        {
            mao_lsAnim.PlayAnim();
        }
        else if (klDJ.name == goodsName)
        {
            mz_klAnim.PlayAnim();
        }
        else if (kqsDJ.name == goodsName)
        {
            mz_kqsAnim.PlayAnim();
        }
    }
}
