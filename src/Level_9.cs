/*
 * Scripts a level with three items. bqlDJ plays mz_bqlAnim, and ykqDJ plays mz_ktAnim while
 * showing kongtiao and playing chuanglian; both end in gzAnim and a lost level. yfDJ plays
 * mz_yfAnim, whose end wins. Pickups pass through MenuFrame.AddGoods, which hides each one and
 * later calls UseGoods with its name.
 */
using UnityEngine;

public class Level_9 : LevelFrame
{

	public GameObject yfDJ;
	public GameObject bqlDJ;
	public GameObject ykqDJ;
	public GameObject kongtiao;
	
	public MyAnimEvent gzAnim;
	public MyAnimEvent mz_bqlAnim;
	public MyAnimEvent mz_ktAnim;
	public MyAnimEvent mz_yfAnim;

	public override void Init ()
	{
		base.Init ();
	
		gzAnim.onEndPlayEvent = delegate() {
			OverFrame(false);	
		};
		
		mz_yfAnim.onEndPlayEvent = delegate() {
			OverFrame(true);	
		};


		// At its win event mz_ktAnim's GameObject is renamed "mz_dou", so any lookup by name
		// afterwards must use the new name.
		mz_ktAnim.onWinEvent = delegate() {

			mz_ktAnim.gameObject.name = "mz_dou";

		};

		mz_ktAnim.onEndPlayEvent = delegate() {

			 gzAnim.PlayAnim();
		};
		

		mz_bqlAnim.onEndPlayEvent = delegate() {

			gzAnim.PlayAnim();

		};



		UGUIEventListener.Get (yfDJ, AudioSoundType.None).onClick = delegate(GameObject a) {

			MenuFrame.Instance.AddGoods(yfDJ,UseGoods);
			
		};

		UGUIEventListener.Get (bqlDJ, AudioSoundType.None).onClick = delegate(GameObject a) {

			MenuFrame.Instance.AddGoods(bqlDJ,UseGoods);
			
		};
		
		UGUIEventListener.Get (ykqDJ, AudioSoundType.None).onClick = delegate(GameObject a) {

			MenuFrame.Instance.AddGoods(ykqDJ,UseGoods);
			
		};


	}

	public override void UseGoods (string goodsName, GameObject zoneGo)
	{
		base.UseGoods(goodsName, zoneGo);
		// Each use runs only the first branch whose pickup name matches.
		if (bqlDJ.name == goodsName) {
			mz_bqlAnim.PlayAnim();
		} else if (ykqDJ.name == goodsName) {
			mz_ktAnim.PlayAnim();
			     kongtiao.SetActive(true);
			AudioManager.Instance.PlaySound(AudioSoundType.chuanglian);
		} 
		else if (yfDJ.name == goodsName) {
			mz_yfAnim.PlayAnim();
		}
	}




}
