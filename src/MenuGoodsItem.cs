/*
 * A single inventory slot. It shows a goods icon, can be dragged onto a scene target and can be
 * clicked to open a preview. SetGoodsData stores the goods and a use callback, then sets up the
 * child MenuGoods. A drag records the start position, then moves the icon once the pointer has
 * risen far enough. On drop, if MenuGoods reports a target, the callback gets the goods' IconID
 * and the target object. The slot is then used up and the callback is cleared. Otherwise the icon
 * returns to where the drag began.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MenuGoodsItem : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler
{
    public GoodsData GoodsData { get; set; }

    public MenuGoods goods;
    public RawImage togBg;

    private bool isMove;
    private Vector3 oldPos;
    /// <summary>
    /// Set by SetGoodsData and nulled after a successful use. While it is null, a drag puts the
    /// icon back at oldPos on every move, and a click may open the preview.
    /// </summary>
    private CallBack<string, GameObject> call;

    public void OnBeginDrag(PointerEventData eventData)
    {
        LogGoodsPos(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        SetGoodsPos(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        ValueGoodsPos(eventData);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        ClickGoods(eventData);
    }

    public void SetGoodsData(GoodsData goodsData, Sprite goodsIcon, CallBack<string, GameObject> callBack)
    {
        call = callBack;
        this.GoodsData = goodsData;
        SetGoodsSpriteOrPos(goodsIcon);
    }

    /// <summary>
    /// Empties the slot: it clears MenuGoods, drops the data and hides both objects with the icon
    /// back at the local origin.
    /// </summary>
    public void Init()
    {
        goods.Clear();
        GoodsData = null;
        gameObject.SetActive(false);
        goods.gameObject.SetActive(false);
        goods.GetComponent<RectTransform>().localPosition = Vector3.zero;
    }

    public void UseGoods()
    {
        goods.Clear();
        isMove = false;
        gameObject.SetActive(false);
        goods.gameObject.SetActive(false);
        goods.GetComponent<RectTransform>().position = oldPos;
        // GoodsData is still read here after the reset, so it must not be nulled before this line.
        // Its Sound string is turned into an AudioSoundType by GameTool.StrToEnum.
        AudioManager.Instance.PlayTempSound(GameTool.StrToEnum<AudioSoundType>(GoodsData.Sound));
    }

    void SetGoodsSpriteOrPos(Sprite goodsSpr)
    {
        goods.Init(GoodsData);
        goods.GetComponent<Image>().sprite = goodsSpr;
        goods.GetComponent<Image>().SetNativeSize();
        togBg.texture = goodsSpr.texture;
        togBg.SetNativeSize();
        goods.gameObject.SetActive(true);
        togBg.gameObject.SetActive(true);
        goods.GetComponent<RectTransform>().localPosition = Vector3.zero;
    }

    void ClickGoods(PointerEventData data)
    {
        // The preview opens only when the slot has no use callback and the goods has IsShow set.
        if (call == null && GoodsData != null)
        {
            if (GoodsData.IsShow)
                NodeManager.OpenNode<ShowNode>(null, true, true).SetIcon(GoodsData.ShowUrl);
        }
    }

    void LogGoodsPos(PointerEventData data)
    {
        oldPos = goods.transform.position;
    }

    void SetGoodsPos(PointerEventData data)
    {
        if (GoodsData != null && call != null && GameController.Instance.isInput)
        {
            Vector3 wpos;
            Camera uiCamera = GameController.Instance.mainCamera;
            RectTransform rect = FrameManager.Instance.canvas.transform as RectTransform;
            // The pointer's screen position is turned into a world point on the canvas plane,
            // using the main camera.
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rect, data.position, uiCamera, out wpos))
            {
                if (isMove)
                {
                    // The icon sits 0.5 left of and 0.5 above the pointer, so it is not hidden
                    // under the finger.
                    goods.transform.position = new Vector3(wpos.x - 0.5f, wpos.y + 0.5f);
                }
                else
                {
                    // Example: with oldPos.y = 1.0, a pointer at y = 1.4 does not start movement,
                    // but one at y = 1.6 does. Sideways or downward drags never move the icon.
                    isMove = (wpos.y - oldPos.y) > 0.5f;
                }
            }
        }
        else
        {
            goods.transform.position = oldPos;
        }
    }

    void ValueGoodsPos(PointerEventData data)
    {
        if (goods.isTrigger)
        {
            if (call != null)
            {
                // The callback runs first with the target. UseGoods then hides the slot, and call
                // is nulled so the same goods can't be used twice.
                call(GoodsData.IconID, goods.triggerGo);
                UseGoods();
                call = null;
            }
        }
        else
        {
            isMove = false;
            // Dropped with no target, so the icon goes back to where the drag began.
            goods.transform.position = oldPos;
        }
    }

}
