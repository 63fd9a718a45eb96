/*
 * Keeps a pool of cells that only grows. ResetData instantiates cells until there is one per data
 * entry, then shows, positions and updates the first count of them and hides the rest. Positions
 * come from the cell size and perLine, filling rows when Horizontal and columns otherwise.
 * GotoIndex scrolls by whole lines using the same numbers. Dispose lets cells that implement
 * IDispose clean up before their GameObjects are destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

/// <summary>
/// 循环列表：格子从 itemPrefabPath 实例化并重复使用，第 i 个格子显示 data[i]，
/// 按 arrangement、单元格大小和每行（列）个数排列在 grid 下。
/// </summary>
public class LoopGrid<T> where T : GridPartItem, new()
{
    public Arrangement arrangement = Arrangement.Horizontal;
    public UIBasePanel parentPanel;
    public List<T> itemList = new List<T>();

    private GameObject grid;
    private GameObject itemPrefab;
    private UIScrollView scrollView;
    private int cellWidth = 100;
    private int cellHeight = 100;
    /// <summary>
    /// Cells per row when Horizontal, per column otherwise. SetGridMessage clamps it to at least 1,
    /// so the divisions below never divide by zero.
    /// </summary>
    private int perLine = 1;

    public LoopGrid(GameObject grid, string itemPrefabPath, UIScrollView scrollView)
    {
        this.grid = grid;
        this.scrollView = scrollView;
        itemPrefab = AssetMgr.LoadUIPrefab(itemPrefabPath);
    }

    public void SetGridMessage(int cellWidth, int cellHeight, int perLine)
    {
        this.cellWidth = cellWidth;
        this.cellHeight = cellHeight;
        this.perLine = perLine > 0 ? perLine : 1;
    }

    /// <summary>
    /// 刷新数据，data 为 null 时隐藏全部格子
    /// </summary>
    public void ResetData(List<object> data, bool resetPosition = false)
    {
        int count = data == null ? 0 : data.Count;
        while (itemList.Count < count)
        {
            // New cells are named by their pool position, such as Item0, and bound to parentPanel
            // as it is when they are created.
            GameObject go = GameObjectUtil.AddChild(grid, itemPrefab);
            go.name = "Item" + itemList.Count;
            T item = new T();
            item.OnBindItemElements(go, parentPanel);
            itemList.Add(item);
        }
        for (int i = 0; i < itemList.Count; i++)
        {
            T item = itemList[i];
            if (i < count)
            {
                item.go.SetActive(true);
                item.go.transform.localPosition = GetPosition(i);
                item.index = i;
                item.UpdateItem(data[i]);
            }
            else
            {
                item.go.SetActive(false);
            }
        }
        if (resetPosition && scrollView != null)
        {
            scrollView.ResetPosition();
        }
    }

    /// <summary>
    /// 滚动到第 index 个格子
    /// </summary>
    public void GotoIndex(int index)
    {
        if (scrollView == null)
        {
            return;
        }
        scrollView.ResetPosition();
        int line = index / perLine;
        if (arrangement == Arrangement.Horizontal)
        {
            scrollView.MoveRelative(new Vector3(0, line * cellHeight, 0));
        }
        else
        {
            scrollView.MoveRelative(new Vector3(-line * cellWidth, 0, 0));
        }
    }

    public void Dispose()
    {
        foreach (T item in itemList)
        {
            IDispose dispose = item as IDispose;
            if (dispose != null)
            {
                dispose.Dispose();
            }
            GameObjectUtil.Destroy(item.go);
        }
        itemList.Clear();
    }

    private Vector3 GetPosition(int i)
    {
        int line = i / perLine;
        int col = i % perLine;
        if (arrangement == Arrangement.Horizontal)
        {
            return new Vector3(col * cellWidth, -line * cellHeight, 0);
        }
        return new Vector3(line * cellWidth, -col * cellHeight, 0);
    }
}
