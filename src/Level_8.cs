/*
 * Scripts a timed level. Open starts mz_run moving, and when it reaches its last point PointEnd
 * swaps in mz_tang, plays girl_tanqi and schedules SetTimeOutEnd after a delay of 5. Before then
 * the player must use both items: mtDJ shows mupen and mupen_shui and hides jiaoqi, and mmDJ shows
 * mianmo. SetTimeOutEnd wins with gz_sqAnim and OverFrame(true, 0.5f) only if mianmo and mupen are
 * both active; otherwise gz_gxAnim plays and the level is lost.
 */
using UnityEngine;

public class Level_8 : LevelFrame
{
	public GameObject mtDJ;
	public GameObject mmDJ;
	public GameObject mz_tang;
	public GameObject jiaoqi;
	public GameObject mupen;
	public GameObject mupen_shui;
	public GameObject mianmo;

	public MyAnimEvent gz_gxAnim;
	public MyAnimEvent gz_sqAnim;
    public CommonAnimation mz_run;

	public override void Init ()
	{
		base.Init ();

		mz_run.pointEndAction = PointEnd;



		gz_sqAnim.onEndPlayEvent = delegate() {
			OverFrame(true,0.5f);
		};

		gz_gxAnim.onEndPlayEvent = delegate() {
			OverFrame(false);
		};


		UGUIEventListener.Get (mtDJ, AudioSoundType.None).onClick = delegate(GameObject a) {
			MenuFrame.Instance.AddGoods(mtDJ,UseGoods);
			
		};
		
		UGUIEventListener.Get (mmDJ, AudioSoundType.None).onClick = delegate(GameObject a) {
			MenuFrame.Instance.AddGoods(mmDJ,UseGoods);
			
		};


	}

	public override void Open ()
	{
		base.Open ();
		// mz_run starts in Open rather than Init, so the run and the timer after it begin when the
		// level is opened.
		mz_run.Play();
	}

	void PointEnd()
	{
		mz_tang.SetActive(true);
		mz_run.gameObject.SetActive(false);
		SetTimeout.add(5,SetTimeOutEnd);
		AudioManager.Instance.PlayTempSound(AudioSoundType.girl_tanqi);
	}


	void SetTimeOutEnd()
	{
		// Both items must be used before the timer fires; e.g. using only mtDJ leaves mianmo
		// hidden, so the losing animation plays.
		if (!mianmo.activeSelf || !mupen.activeSelf) {
			gz_gxAnim.PlayAnim();
		}else{
			gz_sqAnim.PlayAnim();
		}



	}


	public override void UseGoods (string goodsName, GameObject zoneGo)
	{
		base.UseGoods (goodsName, zoneGo);
		if (mtDJ.name == goodsName) {
			mupen.SetActive(true);
			jiaoqi.SetActive(false);
			mupen_shui.SetActive(true);
		} else if (mmDJ.name == goodsName) {
			mianmo.SetActive(true);
	
		}



	}

}
