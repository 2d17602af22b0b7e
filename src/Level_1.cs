/*
 * Runs one puzzle level in which the player changes the scene with items and then presses a go
 * button to see the outcome. Init wires each animation's end, win and lose callbacks into chains,
 * so after a click the scene advances only through animation events. Four objects, sw_mz1, sw_mz2,
 * sw_ydf1 and sw_ydf2, act as the level state: UseGoods swaps which one is active, and ClickGoBtn
 * plays the animation for the first active one. Open must run after Init, because the start
 * animation's end handler is what reveals sw_mz1 and the go button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class Level_1 : LevelFrame
{
    public GameObject sanDJ;
    public GameObject xgDJ;
    public GameObject ydfDJ;
    public GameObject sw_mz1;
    public GameObject sw_mz2;
    public GameObject sw_ydf1;
    public GameObject sw_ydf2;
    public GameObject goBtn;
    public MyAnimEvent startAnim;
    public MyAnimEvent mz_sdAnim;
    public MyAnimEvent mz_sd2Anim;
    public MyAnimEvent ydf_sdAnim;
    public MyAnimEvent ydf_sd2Anim;
    public MyAnimEvent gzAnim;
    public MyAnimEvent mz_zouAnim;
    public MyAnimEvent ydf_zouAnim;
    public MyAnimEvent mz_zou2Anim;
    public MyAnimEvent ydf_zou2Anim;
    public MyAnimEvent gzAnim1;
    public MyAnimEvent fengAnim;

    public override void Init()
    {
        base.Init();
        // Both gz animations report a failed level, and every losing end below leads into one of
        // them.
        gzAnim.onEndPlayEvent = () => { OverFrame(false); };
        gzAnim1.onEndPlayEvent = () => { OverFrame(false); };
        // Every sd animation, which ClickGoBtn picks while xgDJ is still active, ends in gzAnim
        // and so in a fail.
        mz_sdAnim.onEndPlayEvent = gzAnim.PlayAnim;
        mz_sd2Anim.onEndPlayEvent = gzAnim.PlayAnim;
        ydf_sdAnim.onEndPlayEvent = gzAnim.PlayAnim;
        ydf_sd2Anim.onEndPlayEvent = gzAnim.PlayAnim;
        // Each walking animation reports a loss by playing fengAnim and a win by setting moveTime
        // to 3 and calling MoveBack. Only ydf_zouAnim's end passes the level; the other three end
        // in gzAnim1.
        mz_zouAnim.onLoseEvent = () =>
        {
            fengAnim.PlayAnim();
        };
        mz_zouAnim.onWinEvent = () =>
        {
            moveTime = 3;
            MoveBack();
        };
        mz_zouAnim.onEndPlayEvent = () =>
        {
            gzAnim1.PlayAnim();
            AudioManager.Instance.PlayTempSound(AudioSoundType.girl_canjiao_a);
        };
        mz_zou2Anim.onLoseEvent = () =>
        {
            fengAnim.PlayAnim();
        };
        mz_zou2Anim.onWinEvent = () =>
        {
            moveTime = 3;
            MoveBack();
        };
        mz_zou2Anim.onEndPlayEvent = () =>
        {
            gzAnim1.PlayAnim();
        };
        ydf_zouAnim.onLoseEvent = () =>
        {
            fengAnim.PlayAnim();
        };
        ydf_zouAnim.onWinEvent = () =>
        {
            moveTime = 3;
            MoveBack();
        };
        // This is the only success path. It needs xgDJ inactive and sw_ydf1 active, which UseGoods
        // reaches only when ydfDJ is applied to sw_mz1 and sanDJ is never applied.
        ydf_zouAnim.onEndPlayEvent = () =>
        {
            OverFrame(true);
            AudioManager.Instance.PlayTempSound(AudioSoundType.heihei);
        };
        ydf_zou2Anim.onLoseEvent = () =>
        {
            fengAnim.PlayAnim();
        };
        ydf_zou2Anim.onWinEvent = () =>
        {
            moveTime = 3;
            MoveBack();
        };
        ydf_zou2Anim.onEndPlayEvent = () =>
        {
            gzAnim1.PlayAnim();
        };
        startAnim.onEndPlayEvent = () =>
        {
            sw_mz1.SetActive(true);
            goBtn.SetActive(true);
        };
        // goBtn passes AudioSoundType.None, while the item listeners use the one-argument form of
        // Get.
        UGUIEventListener.Get(goBtn, AudioSoundType.None).onClick = (GameObject a) =>
        {
            ClickGoBtn();
        };
        UGUIEventListener.Get(xgDJ).onClick = (GameObject a) =>
        {
            MenuFrame.Instance.AddGoods(xgDJ, UseGoods);
        };
        UGUIEventListener.Get(sanDJ).onClick = (GameObject a) =>
        {
            MenuFrame.Instance.AddGoods(sanDJ,UseGoods);
        };
        // ydfDJ passes its name string to AddGoods, while xgDJ and sanDJ pass the GameObject
        // itself.
        UGUIEventListener.Get(ydfDJ).onClick += (GameObject a) =>
        {
            MenuFrame.Instance.AddGoods(ydfDJ.name, UseGoods);
        };
    }

    public override void Open()
    {
        base.Open();
        startAnim.PlayAnim();
    }

    /// <summary>
    /// Picks the outcome from two inputs. Whether xgDJ is still active chooses the sd family, which
    /// always fails, or the zou family. The first active sw_ object in the order mz1, mz2, ydf1,
    /// ydf2 chooses the variant. That state object, goBtn and the move panel are then hidden, so
    /// the outcome runs once per click.
    /// </summary>
    void ClickGoBtn()
    {
        if (xgDJ.activeSelf)
        {
            if (sw_mz1.activeSelf)
            {
                mz_sdAnim.PlayAnim();
                sw_mz1.SetActive(false);
            }
            else if (sw_mz2.activeSelf)
            {
                mz_sd2Anim.PlayAnim();
                sw_mz2.SetActive(false);
            }
            else if (sw_ydf1.activeSelf)
            {
                ydf_sdAnim.PlayAnim();
                sw_ydf1.SetActive(false);
            }
            else if(sw_ydf2.activeSelf)
            {
                ydf_sd2Anim.PlayAnim();
                sw_ydf2.SetActive(false);
            }
        }
        else
        {
            if (sw_mz1.activeSelf)
            {
                mz_zouAnim.PlayAnim();
                sw_mz1.SetActive(false);
            }
            else if (sw_mz2.activeSelf)
            {
                mz_zou2Anim.PlayAnim();
                sw_mz2.SetActive(false);
            }
            else if (sw_ydf1.activeSelf)
            {
                ydf_zouAnim.PlayAnim();
                sw_ydf1.SetActive(false);
            }
            else if (sw_ydf2.activeSelf)
            {
                ydf_zou2Anim.PlayAnim();
                sw_ydf2.SetActive(false);
            }
        }
        goBtn.SetActive(false);
        MenuFrame.Instance.moveBtnPanel.ShowHide(false);
    }

    /// <summary>
    /// Applies an item to a zone by swapping state objects. sanDJ turns mz1 into mz2 and ydf1 into
    /// ydf2, and ydfDJ turns mz1 into ydf1 and mz2 into ydf2. Any other item or zone changes
    /// nothing beyond the base call. Matching is by GameObject name, so these names must differ
    /// from one another.
    /// </summary>
    public override void UseGoods(string goodsName,GameObject zoneGo)
    {
        base.UseGoods(goodsName,zoneGo);
        if (sanDJ.name == goodsName)
        {
            if (zoneGo.name == sw_mz1.name)
            {
                sw_mz1.SetActive(false);
                sw_mz2.SetActive(true);
            }
            else if (zoneGo.name == sw_ydf1.name)
            {
                sw_ydf1.SetActive(false);
                sw_ydf2.SetActive(true);
            }
        }
        else if (ydfDJ.name == goodsName)
        {
            if (zoneGo.name == sw_mz1.name)
            {
                sw_mz1.SetActive(false);
                sw_ydf1.SetActive(true);
            }
            else if (zoneGo.name == sw_mz2.name)
            {
                sw_mz2.SetActive(false);
                sw_ydf2.SetActive(true);
            }
        }
    }
}
