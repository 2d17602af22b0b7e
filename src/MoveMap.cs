/*
 * Each frame, scrolls the object along vec at speed units per second. When its local position on
 * the chosen axis drops below endPos, it jumps back to StartPos and fires endCallBack. After that
 * it keeps playing only if loop is set.
 */
using UnityEngine;

public class MoveMap : MonoBehaviour
{
    public float speed;
    /// <summary> 开始位置 </summary>
    public Vector3 StartPos;
    /// <summary> 结束位置 </summary>
    public Vector3 endPos;
    /// <summary> 结束回调 </summary>
    public CallBack endCallBack;

    /// <summary> 是X方向移动还是Y方向移动 </summary>
    public bool moveXOrMoveY = true;
    /// <summary> 是否播放中 </summary>
    public bool isPlaying = true;
    /// <summary> 是否循环播放 </summary>
    public bool loop = true;
    /// <summary> 正方向 </summary>
    public Vector3 vec = new Vector3(-1, 0);

    void Update()
    {
        if (isPlaying)
        {
            // Translate moves in the object's own space, so vec is scaled by speed and the frame
            // time.
            transform.Translate(vec * speed * Time.deltaTime);
            if (moveXOrMoveY)
            {
                // Example: with vec (-1,0), speed 2, StartPos x=10 and endPos x=0, x drops by 2
                // each second. After about 5 s it goes below 0 and is reset to 10. Only movement
                // toward smaller values can end a pass.
                if (transform.localPosition.x < endPos.x)
                {
                    ResetPos(StartPos);
                    if (endCallBack != null) endCallBack();
                    // With loop false, the object stops at StartPos after the first pass.
                    isPlaying = loop;
                }
            }
            else
            {
                if (transform.localPosition.y < endPos.y)
                {
                    ResetPos(StartPos);
                    if (endCallBack != null) endCallBack();
                    isPlaying = loop;
                }
            }
        }
    }

    public void ResetPos(Vector3 setPos)
    {
        transform.localPosition = setPos;
    }
}
