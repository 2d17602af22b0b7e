/*
 * Scripts a level in which the item used decides the outcome. tzDJ and qqDJ play animations that
 * lead into gzAnim and a lost level. pzDJ hides mz1 and nz1 and plays pz_zwAnim, whose end wins
 * the level. Pickups are collected through MenuFrame.AddGoods with UseGoods as the callback, and
 * UseGoods picks its branch by comparing the item name with each pickup object's name.
 */
using UnityEngine;

public class Level_7 : LevelFrame
{

   public GameObject tzDJ;   
   public GameObject qqDJ;

   public GameObject pzDJ;



    public GameObject nz1;
	public GameObject mz1;
    
	public MyAnimEvent gzAnim;
	public MyAnimEvent tz_paAnim;
	public MyAnimEvent qq_feiAnim;
	public MyAnimEvent pz_zwAnim;
	public override void Init ()
	{
		base.Init ();



		gzAnim.onEndPlayEvent = delegate() {
			OverFrame(false);
		};

		pz_zwAnim.onEndPlayEvent = delegate() {
			OverFrame(true);	
		};

		tz_paAnim.onEndPlayEvent = delegate() {
           gzAnim.PlayAnim();
			
		};

		qq_feiAnim.onEndPlayEvent = delegate() {
			gzAnim.PlayAnim();
		};



		// Each pickup is hidden by AddGoods and later handed to UseGoods by name.
		UGUIEventListener.Get (tzDJ, AudioSoundType.None).onClick = delegate(GameObject a) {
			
			MenuFrame.Instance.AddGoods(tzDJ,UseGoods);

		};

		UGUIEventListener.Get (qqDJ, AudioSoundType.None).onClick = delegate(GameObject a) {
			
			MenuFrame.Instance.AddGoods(qqDJ,UseGoods);
			
		};

		UGUIEventListener.Get (pzDJ, AudioSoundType.None).onClick = delegate(GameObject a) {
			
			MenuFrame.Instance.AddGoods(pzDJ,UseGoods);
			
		};


	}

	public override void UseGoods (string goodsName, GameObject zoneGo)
	{
		base.UseGoods (goodsName, zoneGo);
		// The first matching name wins; an unmatched name only runs the base handling.
		if (tzDJ.name == goodsName) {
			tz_paAnim.PlayAnim();
		} else if (qqDJ.name == goodsName) {
			nz1.SetActive(false);
			qq_feiAnim.PlayAnim();
		} else if (pzDJ.name == goodsName) {
			mz1.SetActive(false);
			nz1.SetActive(false);
			pz_zwAnim.PlayAnim();
		}
	}




}
