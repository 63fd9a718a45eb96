/*
 * Lays out one field item per mining cell inside a scroll view, keyed by cell index. SetData first
 * destroys items whose index is no longer in the list. It then calls UpdateData, which creates any
 * missing items and refreshes every listed one, and finally resets the scroll. An item never moves
 * after it is created, because its position depends only on its index.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

/// <summary>
/// 矿区：每个矿格按位置摆放（每行 PerLine 个，往下越挖越深），可上下拖动
/// </summary>
public class UIMiningDiggingsView
{
    public const int PerLine = 6;
    public const int CellWidth = 110;
    public const int CellHeight = 110;

    GameObject grid;
    GameObject itemPrefab;
    UIScrollView scrollView;
    UIBasePanel parent;
    /// <summary>
    /// Index to item, one item per cell position. Every item is cloned from the prefab loaded once
    /// in the constructor.
    /// </summary>
    Dictionary<int, UIMiningFieldItem> items = new Dictionary<int, UIMiningFieldItem>();

    public UIMiningDiggingsView(GameObject go, UIBasePanel parent)
    {
        this.parent = parent;
        grid = GameObjectUtil.FindChild(go, "Grid");
        scrollView = go.GetComponent<UIScrollView>();
        itemPrefab = AssetMgr.LoadUIPrefab("UI_Mining/PART_MiningItem");
    }

    /// <summary>
    /// 位置上的矿格，没有时为 null
    /// </summary>
    public UIMiningFieldItem GetItem(int index)
    {
        UIMiningFieldItem item;
        return items.TryGetValue(index, out item) ? item : null;
    }

    /// <summary>
    /// 换成新的矿区：不在列表里的矿格去掉
    /// </summary>
    public void SetData(List<MiningElementVo> list)
    {
        // Iterates over a copy of the keys because entries are removed from items inside the loop.
        foreach (int index in new List<int>(items.Keys))
        {
            if (!list.Exists(a => a.index == index))
            {
                GameObjectUtil.Destroy(items[index].go);
                items.Remove(index);
            }
        }
        UpdateData(list);
        scrollView.ResetPosition();
    }

    /// <summary>
    /// 更新或加入矿格
    /// </summary>
    public void UpdateData(List<MiningElementVo> list)
    {
        foreach (MiningElementVo vo in list)
        {
            UIMiningFieldItem item = GetItem(vo.index);
            if (item == null)
            {
                GameObject go = GameObjectUtil.AddChild(grid, itemPrefab);
                go.name = "Item" + vo.index;
                // Position comes from the index. With 6 per line and 110-unit cells, index 14 is
                // column 2, row 2, at (220, -220).
                go.transform.localPosition = new Vector3(vo.index % PerLine * CellWidth, -(vo.index / PerLine) * CellHeight, 0);
                item = new UIMiningFieldItem();
                item.OnBindItemElements(go, parent);
                item.index = vo.index;
                items.Add(vo.index, item);
            }
            // Existing items are refreshed in place, and new items are filled right after they are
            // created.
            item.UpdateItem(vo);
        }
    }

    /// <summary>
    /// 拖动的矿格显示选中，其他的取消
    /// </summary>
    public void SetOtherActive(GameObject dragged)
    {
        foreach (UIMiningFieldItem item in items.Values)
        {
            // The dragged item is matched by its GameObject. Passing an object that belongs to no
            // item clears every select mark.
            item.SetSelect(item.go == dragged);
        }
    }

    /// <summary>
    /// 滚动到矿格所在的行
    /// </summary>
    public void LockToItem(int index)
    {
        scrollView.ResetPosition();
        // Resets the scroll, then moves it down by whole rows. Index 14 is in row 2, so it moves
        // 220 units.
        scrollView.MoveRelative(new Vector3(0, index / PerLine * CellHeight, 0));
    }
}
