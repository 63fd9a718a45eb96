/*
 * Wraps a recycling LoopGrid of UIShopItem cells built from the "UI_TopupAndShop/PART_Goods"
 * prefab. UpdateList pairs goods ids with sold flags and resets the grid, HideAll resets it with
 * null, and SetIsBuy marks one cell sold.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIShopItemListView: IDispose
{
    LoopGrid<UIShopItem> shopGrid;
    internal GameObject go;
    List<object> nullData = new List<object>();
    public UIShopItemListView(GameObject go)
    {
        this.go = go;
        shopGrid = new LoopGrid<UIShopItem>(
            GameObjectUtil.FindChild(go, "Grid"),
            "UI_TopupAndShop/PART_Goods",
            go.GetComponent<UIScrollView>());
        shopGrid.arrangement = Arrangement.Horizontal;
        shopGrid.SetGridMessage(215, 205, 2);
    }

    public void UpdateList(List<int> items, List<bool> isSold)
    {
        var itemList = new List<object>();
        var count = items.Count;
        for (int i = 0; i < count;i++)
        {
            // isSold must be at least as long as items, since both are read at the same position.
            itemList.Add(new UIShopItemData(items[i], isSold[i]));
        }
        shopGrid.ResetData(itemList,true);
    }
    public void HideAll()
    {
        shopGrid.ResetData(null,true);
    }
    public void SetIsBuy(int index)
    {
        // Only the cells the grid currently holds are searched; if none has that index, nothing
        // changes here.
        var item = shopGrid.itemList.Find(a => a.index==index);
        if (item !=null)
        {
            item.SetIsBuy();
        }
    }
    public void Dispose()
    {
        if (shopGrid != null)
        {
            shopGrid.Dispose();
        }
    }
}
