/*
 * Plays through level 7's inventory: scene items are tapped, taken with trueBtn and their slots
 * dragged onto targets. Each test then checks the screen text and the slot lookups of
 * MenuFrame.Instance.
 */
using Xunit;

public class InventoryTests
{
    [Fact]
    public void APickedUpItemFillsASlotSnapsBackOffItsTargetIsUsedOnItAndFreesTheSlot()
    {
        Play.OpenLevel(7);
        Play.Do("tap pzDJ");
        var screen = Play.Show();
        Assert.Contains("getGoodsIcon [pzDJ]", screen);
        Assert.Contains("sound: goods_get", screen);
        Play.Do("tap trueBtn", "drag Item0 tzDJ");
        // After the drag onto tzDJ, the goods icon is back at its slot's position and the item is
        // still held.
        Assert.Equal(Host.Find("Item0").transform.position, Host.Find("Item0/goods").transform.position);
        Assert.Contains("goods [pzDJ]", Play.Show());
        Play.Do("drag Item0 mz1");
        screen = Play.Show();
        Assert.DoesNotContain("Item0", screen);
        Assert.Contains("pz_zwAnim", screen);
        Assert.Contains("sound: goods_use", screen);
    }

    [Fact]
    public void AnItemThatCombinesWithOneHeldBecomesTheCombinedItemAndItsSlotIsReused()
    {
        Play.OpenLevel(7);
        var menu = MenuFrame.Instance;
        menu.goodsDataList.Find(p => p.IconID == "qqDJ").IsCanCombine = true;
        menu.goodsDataList.Find(p => p.IconID == "qqDJ").ComposeID = "tzDJ";
        menu.goodsDataList.Find(p => p.IconID == "qqDJ").CombineItemID = "pzDJ";
        Play.Do("tap tzDJ", "tap trueBtn", "tap qqDJ", "tap trueBtn");
        Assert.Null(menu.FindGoods("tzDJ"));
        Assert.Null(menu.FindGoods("qqDJ"));
        // The combined pzDJ takes Item1 and leaves Item0 free, so the next pzDJ taken from the
        // scene fills Item0 and no Item2 appears.
        Assert.Equal("Item1", menu.FindGoods("pzDJ").name);
        Play.Do("tap pzDJ", "tap trueBtn");
        Assert.Equal("Item0", menu.FindGoods("pzDJ").name);
        Assert.DoesNotContain("Item2", Play.Show());
    }

    [Fact]
    public void ATapOnAShownItemWithoutUseOpensItsPicture()
    {
        Play.OpenLevel(7);
        Play.Do("tap tzDJ", "tap trueBtn");
        var slot = MenuFrame.Instance.FindGoods("tzDJ");
        // Gives the slot data that shows the pzDJ picture and has no use targets, so a tap on the
        // slot opens ShowNode.
        slot.SetGoodsData(new GoodsData { IconID = "tzDJ", IsShow = true, ShowUrl = "pzDJ", UseTarget = new string[0] },
            ResourcesManager.Instance.GetSprite("Goods/tzDJ"), null);
        Play.Do("tap Item0");
        Assert.Contains("ShowNode\n    icon [pzDJ]", Play.Show());
        Play.Do("tap ShowNode/closeBtn");
        Assert.DoesNotContain("ShowNode", Play.Show());
    }
}
