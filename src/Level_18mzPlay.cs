/*
 * Runs a drag-and-collect mini-game: dragging moves the image sideways inside the canvas, and each
 * trigger contact hides the touched object, plays a sound and raises a counter that swaps the
 * sprite. Init must run first to hook dragging and set the starting sprite. The middle band of the
 * counter schedules a delayed success through SetTimeout, while going past it fails and cancels
 * that pending success; both endings set isEnd and report to lv18.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 十八关麻花东西管理器
/// </summary>
public class Level_18mzPlay : MonoBehaviour
{
    public Image playImage;
    public Sprite henshou;
    public Sprite shou;
    public Sprite yiban;
    public Sprite pang;
    public GameObject mz_sl;

    public Level_18 lv18;

    private bool isEnd;
    /// <summary>
    /// Starts at 1 and is raised before the checks, so the 9th contact gives 10 (new sprite), the
    /// 19th gives 20 (timer starts) and the 29th gives 30 (failure).
    /// </summary>
    private int curIndex = 1;

    public void Init()
    {
        UGUIEventListener.Get(gameObject).onDrag = DragPlay;
        playImage.sprite = henshou;
    }

    /// <summary>
    /// 拖动
    /// </summary>
    void DragPlay(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {
        Vector2 position;
        Camera uiCamera = GameController.Instance.mainCamera;

        RectTransform rect = FrameManager.Instance.canvas.transform as RectTransform;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, eventData.position, uiCamera, out position))
        {
            RectTransform tr = playImage.rectTransform;
            //限定x位置范围
            if (position.x > rect.offsetMax.x - tr.rect.xMax)
            {
                position.x = rect.offsetMax.x - tr.rect.xMax;
            }
            if (position.x < rect.offsetMin.x - tr.rect.xMin)
            {
                position.x = rect.offsetMin.x - tr.rect.xMin;
            }

            // Only x follows the pointer; y keeps the current height.
            position = new Vector3(position.x, transform.localPosition.y);
            transform.localPosition = position;
        }
    }

    /// <summary>
    /// 游戏成功
    /// </summary>
    void ChengGong()
    {
        isEnd = true;
        UGUIEventListener.Get(gameObject).onDrag = null;
        playImage.gameObject.SetActive(false);
        mz_sl.SetActive(true);
        lv18.OverFrame(true, 1);
        lv18.StopTouShi();
    }

    /// <summary>
    /// 游戏失败
    /// </summary>
    void ShiBai()
    {
        isEnd = true;
        lv18.StopTouShi();
        lv18.gz_ssAnim.Play();
        playImage.sprite = pang;
        playImage.SetNativeSize();
        // Removing the pending success keeps both endings from firing.
        SetTimeout.remove(ChengGong);
        UGUIEventListener.Get(gameObject).onDrag = null;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!isEnd)
        {
            curIndex++;
            collision.gameObject.SetActive(false);
            AudioManager.Instance.PlayTempSound(AudioSoundType.yao);

            if (curIndex > 9 && curIndex < 20)
            {
                playImage.sprite = shou;
                playImage.SetNativeSize();
            }
            else if (curIndex >= 20 && curIndex < 30)
            {
                playImage.sprite = yiban;
                playImage.SetNativeSize();

                if (SetTimeout.contains(ChengGong))
                {
                    SetTimeout.resetTime(ChengGong);
                }
                else
                {
                    SetTimeout.add(5, ChengGong, true);
                }
            }
            else if (curIndex >= 30)
            {
                ShiBai();
            }
        }
    }
}
