/*
 * Runs a level decided when yt_run reaches its point end. If yjDJ has been used by then, yt_ccAnim
 * plays and ends with OverFrame(true); otherwise yt_yaoAnim leads through gzAnim to
 * OverFrame(false).
 */
using UnityEngine;


public class Level_15 : LevelFrame
{
    public override void Init()
    {
        base.Init();

        yt_run.pointEndAction = YtPointEnd;

        gzAnim.onEndPlayEvent = delegate ()
        {
            OverFrame(false);
        };

        yt_ccAnim.onEndPlayEvent = delegate ()
        {
            OverFrame(true);
        };

        yt_yaoAnim.onEndPlayEvent = delegate ()
        {
            gzAnim.PlayAnim();
        };

        UGUIEventListener.Get(yjDJ).onClick = delegate (GameObject a)
        {
            MenuFrame.Instance.AddGoods(yjDJ, UseGoods);
        };
     }

    public override void Open()
    {
        base.Open();
        yt_run.Play();
    }

    void YtPointEnd()
    {
        // UseGoods activates yt_run_yj, so here its state stands for whether yjDJ was used in
        // time.
        if (yt_run_yj.activeSelf)
        {
            yt_run.gameObject.SetActive(false);
            yt_ccAnim.PlayAnim();
        }
        else
            yt_yaoAnim.PlayAnim();
    }

    public GameObject yjDJ;

    public GameObject yt_run_yj;
    public GameObject yt_run_xz;

    public CommonAnimation yt_run;

    public MyAnimEvent gzAnim;
    public MyAnimEvent yt_ccAnim;
    public MyAnimEvent yt_yaoAnim;

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);

        if (yjDJ.name == goodsName)
        {
            yt_run_yj.SetActive(true);
            yt_run_xz.SetActive(false);
        }
    }
}
