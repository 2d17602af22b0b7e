/*
 * Scripts one level as a chain of animations driven by collected items. Pickups go through
 * MenuFrame.AddGoods, and using one calls UseGoods, which shows ls or hs. Pressing goBtn plays
 * yun_xyAnim, and when it ends YunAnimEnd picks a follow-up from which of ls and hs is visible.
 * Only the hs path goes on through ce_zairenAnim to OverFrame(true); the other two end in gzAnim
 * and OverFrame(false).
 */
using UnityEngine;

/// <summary>
/// Level_6 是Unity的关卡场景脚本。
/// </summary>
public class Level_6 : LevelFrame
{
	public GameObject goBtn;
	public GameObject cut;
	
	
	public GameObject lsDJ;
	public GameObject hsDJ;
	public GameObject lm_zy;
	public GameObject lm_xiao;
	public GameObject mzZone;
	public GameObject ls;
	public GameObject hs;

	public MyAnimEvent gzAnim;
	public MyAnimEvent mz_msAnim;
	public MyAnimEvent mz_lsAnim;
	public MyAnimEvent mz_hsAnim;
	public MyAnimEvent ce_zairenAnim;
	public MyAnimEvent yun_xyAnim;


	public override void Init ()
	{
		base.Init ();

		gzAnim.onEndPlayEvent = delegate() {
			OverFrame(false);
		};

		mz_msAnim.onEndPlayEvent = delegate() {

			gzAnim.PlayAnim();


		};

		mz_lsAnim.onEndPlayEvent = delegate() {
			gzAnim.PlayAnim();
		};

		mz_hsAnim.onEndPlayEvent = delegate() {
			ce_zairenAnim.PlayAnim();
		};

		yun_xyAnim.onEndPlayEvent = delegate() {

			YunAnimEnd();

		};

		// When ce_zairenAnim raises its win event, the mz_hsAnim object is hidden.
		ce_zairenAnim.onWinEvent = delegate() {
			mz_hsAnim.gameObject.SetActive(false);

		};

		// Finishing ce_zairenAnim shows cut and lm_xiao, hides lm_zy, then ends the level as won.
		ce_zairenAnim.onEndPlayEvent =  delegate() {
			cut.SetActive(true);
			 lm_xiao.SetActive(true);
			 lm_zy.SetActive(false);
				OverFrame(true);

		};

		UGUIEventListener.Get (goBtn, AudioSoundType.None).onClick = (GameObject a) => {

			ClickGoBtn();
		    	
		};

		UGUIEventListener.Get (lsDJ, AudioSoundType.None).onClick = (GameObject a) => {

     		// AddGoods hides lsDJ and registers UseGoods as the callback that runs when the item
     		// is used.
     		MenuFrame.Instance.AddGoods(lsDJ, UseGoods);
		    	
		};

		UGUIEventListener.Get (hsDJ, AudioSoundType.None).onClick = (GameObject a) => {

		     MenuFrame.Instance.AddGoods(hsDJ, UseGoods);
		    	
		};

		// Picking the placed ls back up resets mzZone's name to "sw6-mz1", dropping any item name
		// UseGoods appended when mzZone was the target zone.
		UGUIEventListener.Get (ls, AudioSoundType.None).onClick = (GameObject a) => {

			MenuFrame.Instance.AddGoods(ls, UseGoods);
			mzZone.name = "sw6-mz1";

		};

		UGUIEventListener.Get (hs, AudioSoundType.None).onClick = (GameObject a) => {

			MenuFrame.Instance.AddGoods(hs, UseGoods);
			mzZone.name = "sw6-mz1";
		};



	}


	void ClickGoBtn()
	{
		yun_xyAnim.PlayAnim();
		// Hiding goBtn and the move panel keeps the sequence from being started again while it
		// plays.
		goBtn.SetActive(false);
	  	MenuFrame.Instance.moveBtnPanel.ShowHide(false);
	}

	void YunAnimEnd()
	{
        // ls is tested before hs, so if both were visible only mz_lsAnim would play.
        if (!ls.activeSelf && !hs.activeSelf)
        {
            mz_msAnim.PlayAnim();
        }
        else if(ls.activeSelf)
        {
            mz_lsAnim.PlayAnim();
        }
        else if(hs.activeSelf)
        {
            mz_hsAnim.PlayAnim();
        }

	}

	/// <summary>
	/// Matches the used item by GameObject name, shows ls or hs and appends the item's name to the
	/// zone's name; e.g. zone "Z" receiving item "X" becomes "ZX".
	/// </summary>
	public override void UseGoods(string goodsName, GameObject zoneGo)
	{
		base.UseGoods(goodsName, zoneGo);

		if (lsDJ.name == goodsName) {
			ls.SetActive(true);	
			zoneGo.name += lsDJ.name;
		
		} else if (hsDJ.name == goodsName) {
			hs.SetActive(true);
			zoneGo.name += hsDJ.name;
		}
	
	}


}
