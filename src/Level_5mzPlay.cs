/*
 * Handles the runner's trigger contacts: every contact hides runAnim, a collider named "Obstacle"
 * or "Mao" starts the matching animation, and call then runs when it is set.
 */
using UnityEngine;

/// <summary>
/// 第五关碰撞管理器
/// </summary>
public class Level_5mzPlay : MonoBehaviour
{
    public GameObject runAnim;
    public MyAnimEvent fallAnim;
    public MyAnimEvent mz_maoAnim;
    public CommonAnimation common;
    public CallBack call;
    private void OnTriggerEnter2D(Collider2D collider)
    {
        runAnim.SetActive(false);
        if (collider.gameObject.name == "Obstacle")
        {
            fallAnim.PlayAnim();
        }
        else if (collider.gameObject.name == "Mao")
        {
            mz_maoAnim.PlayAnim();
        }

        if (call != null)
        {
            call();
        }
    }
    
}
