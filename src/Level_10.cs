/*
 * Runs a driving level in which the character swipes between lanes while two scrolling maps bring
 * cars past. A trigger hit fails the level, and reaching the end of dyMove passes it. Open sets up
 * both car layouts and starts the character's intro. The end of that intro enables swiping and map
 * scrolling, and a hit stops both.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class Level_10 : LevelFrame {

	public GameObject car0;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public GameObject cut;

	public MoveMap dyMove;
    public MoveMap moveMap;
    public MoveMap moveMap1;
    public Level_10mzPlay mzPlay;
	public SlideOrientationUnits sliderUnits;
    public MyAnimEvent gzAnim;

    private int mapShowNum;

    private int mapShowNum1;
    // Use this for initialization
    public override void Init()
    {
        base.Init();
        gzAnim.onEndPlayEvent = () =>{
            OverFrame(false);
        };
        mzPlay.sdAnim.onEndPlayEvent = () =>{
            gzAnim.PlayAnim();
        };

        mzPlay.call = () =>
        {
			sliderUnits.Close();
            moveMap.isPlaying = moveMap1.isPlaying = false;
        };
        mzPlay.common.pointEndAction = () =>
        {
			sliderUnits.Init(GetVec);
            moveMap.isPlaying = moveMap1.isPlaying = true;
        };
        moveMap.endCallBack = MoveMapEndCall;
        moveMap1.endCallBack = MoveMap1EndCall;
        dyMove.endCallBack = () =>
        {
            cut.SetActive(true);
            mzPlay.ShowChengGong();
            dyMove.isPlaying = moveMap.isPlaying = moveMap1.isPlaying = false;
            dyMove.transform.localPosition = dyMove.endPos;
            OverFrame(true);
        };
    }

    /// <summary>
    /// Each moveMap loop shows the next car layout. At mapShowNum 0 no cars show, at 1 car0 and
    /// car2, at 2 car1 and car2, and at 3 and above none.
    /// </summary>
    void MoveMapEndCall()
    {
        car0.SetActive(mapShowNum == 1);
        car1.SetActive(mapShowNum == 2);
        car2.SetActive(mapShowNum == 1 || mapShowNum == 2);
        mapShowNum++;
    }

    void MoveMap1EndCall()
    {
        car3.SetActive(mapShowNum1 == 0 || mapShowNum1 == 2);
        car4.SetActive(mapShowNum1 == 0 || mapShowNum1 == 1);
        car5.SetActive(mapShowNum1 == 2);
        // dyMove runs only while mapShowNum equals 4, that is after Open's call plus three more
        // moveMap loops. A later moveMap1 loop at another count sets it back to false.
        dyMove.isPlaying = mapShowNum == 4;
        mapShowNum1++;
    }
	/// <summary>
	/// Shifts the character 220 units per swipe and clamps y to the range -220 to 220. For example,
	/// from 0 one up swipe gives 220 and a second up swipe stays at 220. Left and right swipes are
	/// ignored.
	/// </summary>
	void GetVec(SlideOrientationUnits.SliderVector arg){
		float y = 0;
		switch (arg) {
		case SlideOrientationUnits.SliderVector.up:
			y = mzPlay.transform.localPosition.y;
			y += 220;
			if(y>220){
				y = 220;
			}
			mzPlay.transform.localPosition = new Vector3(mzPlay.transform.localPosition.x,y);
			break;
		case SlideOrientationUnits.SliderVector.down:
			y = mzPlay.transform.localPosition.y;
			y -= 220;
			if(y<-220){
				y = -220;
			}
			mzPlay.transform.localPosition = new Vector3(mzPlay.transform.localPosition.x,y);
			break;
		}
	}

    public override void Open()
    {
        base.Open();
        MoveMapEndCall();
        MoveMap1EndCall();
        mzPlay.common.Play();
        cut.SetActive(false);
		AudioManager.Instance.PlayTempSound (AudioSoundType.kaiche, loop: true);
    }
}
