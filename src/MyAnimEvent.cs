using UnityEngine;

/// <summary>
/// Plays its object's Animator clip, which also plays from the start whenever the object is shown.
/// onEndPlayEvent runs once each time the clip ends; onWinEvent and onLoseEvent run from the clip's
/// own animation events (WinEvent, LoseEvent).
/// </summary>
public class MyAnimEvent : MonoBehaviour
{
    public CallBack onEndPlayEvent;
    public CallBack onWinEvent;
    public CallBack onLoseEvent;

    bool isPlaying;

    /// <summary>
    /// Shows the object and plays its clip from the start.
    /// </summary>
    public void PlayAnim()
    {
        gameObject.SetActive(true);
        Animator anim = GameTool.GetCom<Animator>(gameObject);
        anim.Play(anim.GetCurrentAnimatorStateInfo(0).shortNameHash, 0, 0);
        isPlaying = true;
    }

    void OnEnable()
    {
        GameTool.GetCom<Animator>(gameObject);
        isPlaying = true;
    }

    public void HideAnim()
    {
        isPlaying = false;
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (isPlaying && GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
        {
            isPlaying = false;
            if (onEndPlayEvent != null)
                onEndPlayEvent();
        }
    }

    public void WinEvent()
    {
        if (onWinEvent != null)
            onWinEvent();
    }

    public void LoseEvent()
    {
        if (onLoseEvent != null)
            onLoseEvent();
    }
}
