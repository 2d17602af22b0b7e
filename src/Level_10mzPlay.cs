/*
 * Any 2D trigger entry hides runAnim, plays sdAnim, fires call and stops the looping kaiche sound.
 * ShowChengGong is the success counterpart and shows mz_cg instead.
 */
using UnityEngine;

public class Level_10mzPlay : MonoBehaviour {

    public CallBack call;
    public GameObject mz_cg;
    public GameObject runAnim;
    public MyAnimEvent sdAnim;
    public CommonAnimation common;

    void OnTriggerEnter2D(Collider2D collision)
    {
        runAnim.SetActive(false);
        sdAnim.PlayAnim();
        if (call != null)
            call();
		AudioManager.Instance.StopSound (AudioSoundType.kaiche);
    }

    public void ShowChengGong()
    {
        mz_cg.SetActive(true);
        runAnim.SetActive(false);
		AudioManager.Instance.StopSound (AudioSoundType.kaiche);
    }
}
