/*
 * Runs a lane-switching scroller: Open plays the runner's entry path, and its end hooks swipes to
 * GetVec and starts moveMap and moveMap1. Each end of those maps shows the next set of fallGoods
 * by its own counter, and the third moveMap end starts wtMap, whose arrival hides the runner and
 * plays wtAnim, ending in OverFrame. Any collision reported by mzPlay stops all maps, and its fall
 * or mao animation leads to gzAnim and OverFrame(false).
 */
using UnityEngine;

public class Level_5 : LevelFrame
{
    public MoveMap wtMap;

    public MoveMap moveMap;
    public MoveMap moveMap1;

    public Level_5mzPlay mzPlay;

    public SlideOrientationUnits sliderUnits;

    public MyAnimEvent gzAnim;
    public MyAnimEvent mao_runAnim;
    public MyAnimEvent wtAnim;

    public GameObject fallGoods0;
    public GameObject fallGoods1;
    public GameObject fallGoods2;
    public GameObject fallGoods3;
    public GameObject fallGoods4;
    public GameObject fallGoods5;
    public GameObject fallGoods6;
    public GameObject fallGoods7;
    public GameObject fallGoods8;
    public GameObject fallGoods9;
    public GameObject fallGoods10;

    private int mapShowNum;
    private int mapShowNum1 = 1;

    public override void Init()
    {
        base.Init();

        wtAnim.onEndPlayEvent = () =>
        {
            OverFrame();
        };

        gzAnim.onEndPlayEvent = () =>
        {
            OverFrame(false);
        };

        // All maps start stopped so nothing scrolls until the entry path ends.
        wtMap.isPlaying = moveMap.isPlaying = moveMap1.isPlaying = false;

        mzPlay.fallAnim.onEndPlayEvent = () =>
        {
            gzAnim.PlayAnim();
        };

        mzPlay.mz_maoAnim.onEndPlayEvent = () =>
        {
            gzAnim.PlayAnim();
        };

        UGUIEventListener.Get(fallGoods10).onClick = (go) =>
        {
            mao_runAnim.PlayAnim();
        };

        // Called on any collision: hides the swipe control and stops all three maps so scrolling
        // freezes during the loss animation and the final map cannot arrive.
        mzPlay.call = () =>
        {
            sliderUnits.gameObject.SetActive(false);
            wtMap.isPlaying = moveMap.isPlaying = moveMap1.isPlaying = false;
        };

        mzPlay.common.pointEndAction = () =>
        {
            sliderUnits.Init(GetVec);
            moveMap.isPlaying = moveMap1.isPlaying = true;
        };

        moveMap.endCallBack = () =>
        {
            // mapShowNum starts at 0, so the first end shows goods 2 and 3, the second shows 6 and
            // 7, and the third hides them and starts wtMap.
            fallGoods2.SetActive(mapShowNum == 0);
            fallGoods3.SetActive(mapShowNum == 0);

            fallGoods6.SetActive(mapShowNum == 1);
            fallGoods7.SetActive(mapShowNum == 1);

            wtMap.isPlaying = mapShowNum == 2;
            mapShowNum++;
        };

        moveMap1.endCallBack = () =>
        {
            // mapShowNum1 starts at 1, so the first end shows goods 4 and 5 and the second shows
            // 8, 9 and 10, hiding the others.
            fallGoods0.SetActive(mapShowNum1 == 0);
            fallGoods1.SetActive(mapShowNum1 == 0);

            fallGoods4.SetActive(mapShowNum1 == 1);
            fallGoods5.SetActive(mapShowNum1 == 1);

            fallGoods8.SetActive(mapShowNum1 == 2);
            fallGoods9.SetActive(mapShowNum1 == 2);
            fallGoods10.SetActive(mapShowNum1 == 2);

            mapShowNum1++;
        };

        wtMap.endCallBack = () =>
        {
            wtMap.isPlaying = moveMap.isPlaying = moveMap1.isPlaying = false;
            // Snapping to endPos keeps the final frame exact.
            wtMap.transform.localPosition = wtMap.endPos;
            mzPlay.gameObject.SetActive(false);
            wtAnim.PlayAnim();
        };
    }

    public void GetVec(SlideOrientationUnits.SliderVector sliderVector)
    {
        float x = 0;
        switch (sliderVector)
        {
            case SlideOrientationUnits.SliderVector.none:
                break;
            case SlideOrientationUnits.SliderVector.left:
                // Each swipe moves one 160-unit lane, with x clamped to the range -160 to 160:
                // from 0, left gives -160, and another left gives -320, which is clamped back to
                // -160.
                x = mzPlay.transform.localPosition.x;
                x -= 160;
                if (x < -160)
                {
                    x = -160;
                }
                mzPlay.transform.localPosition = new Vector3(x, mzPlay.transform.localPosition.y);
                break;
            case SlideOrientationUnits.SliderVector.right:
                x = mzPlay.transform.localPosition.x;
                x += 160;
                if (x > 160)
                {
                    x = 160;
                }
                mzPlay.transform.localPosition = new Vector3(x, mzPlay.transform.localPosition.y);
                break;
            default:
                break;
        }
    }

    public override void Open()
    {
        base.Open();
        mzPlay.common.Play();
    }
}
