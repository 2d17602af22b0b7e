/*
 * In-level menu holding the player's item inventory. OnOpen registers Instance, wires the hint and
 * menu buttons and calls Sync, which copies this level's goods from DataManage and resets every
 * slot. Level scripts call AddGoods with a pickup, and a panel shows its icon. Pressing trueBtn
 * runs getCallBack and places the item in a free slot, combining it with an owned item when its
 * data allows. A slot whose GoodsData is null is free; new slots are instantiated from prefab
 * under grid only when none is free.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuFrame : BehaviorWrapper
{
    public static MenuFrame Instance;

    public Text levelNum;
    public GameObject levelImg;
    public GameObject tiShiBtn;
    public GameObject menuBtn;
    public MenuMovePanel moveBtnPanel;

    /// <summary>
    /// Sync fills this with new GoodsData objects, so setting fields on these entries leaves
    /// DataManage's entries unchanged.
    /// </summary>
    public List<GoodsData> goodsDataList = new List<GoodsData>();
    public Transform grid;
    public MenuGoodsItem prefab;
    public GameObject getGoodsPanel;
    public GameObject trueBtn;
    public Image getGoodsIcon;
    List<MenuGoodsItem> goodsList = new List<MenuGoodsItem>();

    /// <summary>
    /// Optional hook run when the player confirms a collected item, before the item goes into a
    /// slot.
    /// </summary>
    public CallBack getCallBack;

    // Use this for initialization
    public void OnOpen()
    {
        if (Instance == null)
            Instance = this;
        moveBtnPanel.Open();

        UGUIEventListener.Get(tiShiBtn).onClick = (GameObject a) =>
        {
            OnClickTiShi();
        };
        UGUIEventListener.Get(menuBtn).onClick = (GameObject a) =>
        {
			OnClickMenu();
        };
        Sync();
    }

    public void Sync()
    {
        // Level data is rebuilt only while a frame is open, but the slots are reset either way.
        if (FrameManager.Instance.CurrentFrame != null)
        {
            SetTiShiImage();
            goodsDataList.Clear();
            moveBtnPanel.ShowHide(true);
            getGoodsPanel.SetActive(false);
            // Filters by GameController.CurLevel, which must be set before this runs.
            var list = Singleton<DataManage>.Instance.goodsDataList.FindAll(p => p.CurLevel == GameController.Instance.CurLevel);
            for (int i = 0; i < list.Count; i++)
            {
                var dataNew = new GoodsData()
                {
                    CurLevel = list[i].CurLevel,
                    IconID = list[i].IconID,
                    IsUse = list[i].IsUse,
                    IsShow = list[i].IsShow,
                    UseTarget = list[i].UseTarget,
                    ShowUrl = list[i].ShowUrl,
                    Sound = list[i].Sound,
                    CombineItemID = list[i].CombineItemID,
                    ComposeID = list[i].ComposeID,
                    IsCanCombine = list[i].IsCanCombine,
                };
                goodsDataList.Add(dataNew);
            }
        }
        if (goodsList.Count > 0)
        {
            foreach (var item in goodsList)
            {
                // Init empties each slot, the same call RemoveGoods uses.
                item.Init();
            }
        }
    }

    public void AddGoods(GameObject go, CallBack<string, GameObject> callBack)
    {
        // The pickup's name must match an IconID in this level's goods; the pickup is hidden even
        // if no data was found.
        AddGoods(go.name, callBack);
        go.SetActive(false);
    }

    public void AddGoods(string goodsName, CallBack<string, GameObject> callBack)
    {
        // With no goods for this level nothing is shown and no slot is filled.
        if (goodsDataList.Count < 1)
        {
            Debug.Log("没有数据");
            return;
        }
        // A name with no matching IconID yields null here, so the lookup below needs a match.
        var data = goodsDataList.Find(p => p.IconID == goodsName);
        var goodsIcon = ResourcesManager.Instance.GetSprite(UtilPath.goods + data.IconID);
        getGoodsIcon.sprite = goodsIcon;
        getGoodsIcon.SetNativeSize();
        getGoodsPanel.SetActive(true);
        AudioManager.Instance.PlayTempSound(AudioSoundType.goods_get);
        // Reassigned on each pickup, so only the latest confirmation stays wired; the closure
        // keeps its data, icon and callback.
        UGUIEventListener.Get(trueBtn).onClick = (GameObject a) =>
        {
            if (getCallBack != null)
                getCallBack();
            getGoodsPanel.SetActive(false);
            InstantiateGoodsItem(callBack, data, goodsIcon);
        };
    }

    private void InstantiateGoodsItem(CallBack<string, GameObject> callBack, GoodsData data, Sprite goodsIcon)
    {
        var itemNew = GetNewGoodsItem();
        if (itemNew != null)
        {
            MenuGoodsItem itemLast = null;
            // e.g. holding A and collecting B whose ComposeID is A and CombineItemID is C: A's
            // slot is emptied and the new slot gets C.
            if (data.IsCanCombine)
            {
                itemLast = FindGoods(data.ComposeID);
            }
            if (itemLast != null)
			{
                RemoveGoods(itemLast);
                var newData = goodsDataList.Find(p => p.IconID == data.CombineItemID);
                var newIcon = ResourcesManager.Instance.GetSprite(UtilPath.goods + newData.IconID);
                itemNew.SetGoodsData(newData, newIcon, callBack);
            }
            else
            {
                itemNew.SetGoodsData(data, goodsIcon, callBack);
            }
            itemNew.gameObject.SetActive(true);
        }
    }


    MenuGoodsItem GetNewGoodsItem()
    {
        // Reuses the first empty slot; a new slot is named "Item" plus its index, e.g. the fourth
        // is "Item3".
        var itemNew = goodsList.Find(p => p.GoodsData == null);
        if (itemNew == null)
        {
            var goNew = GameObject.Instantiate(prefab.gameObject, grid);
            goNew.name = "Item" + goodsList.Count;
            itemNew = GameTool.GetCom<MenuGoodsItem>(goNew);
            itemNew.Init();
            goNew.SetActive(true);
            goodsList.Add(itemNew);
        }
        return itemNew;
    }

    public void RemoveGoods(MenuGoodsItem goods)
    {
        // Goes through the IconID, so it empties the first slot holding that id, which need not be
        // this exact slot if two share it.
        RemoveGoods(goods.GoodsData.IconID);
    }

    public void RemoveGoods(string goodsName)
    {
        var curItem = FindGoods(goodsName);
        if (curItem != null)
        {
            curItem.Init();
        }
        else
        {
            Debug.Log("物品不存在");
        }
    }

    public MenuGoodsItem FindGoods(string goodsName)
    {
        return goodsList.Find(p => p.GoodsData != null && p.GoodsData.IconID == goodsName);
    }

    void OnClickTiShi()
    {
        GameController.Instance.OpenTiShi();
    }

    void OnClickMenu()
    {
        NodeManager.OpenNode("MenuNode", true);
    }

    public void SetTiShiImage()
    {
        var levelData =
            Singleton<DataManage>.Instance.levelDataList.Find(p => p.id == GameController.Instance.CurLevel);
        // btn_tishiyou when the level has a hint, btn_tishiwu otherwise, the same flag
        // GameController.OpenTiShi uses to pick its dialog.
        GameTool.SetImageSprite(tiShiBtn.GetComponent<Image>(),
            UtilPath.com + (levelData.hint ? "btn_tishiyou" : "btn_tishiwu"), true);
    }
}
