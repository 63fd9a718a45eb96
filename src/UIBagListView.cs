/*
 * Wraps a LoopGrid of UIBagGridItem cells inside the bag's scroll view, laid out horizontally. The
 * panel uses it to replace the list data or mark one row as selected.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 背包的道具列表（Animation/ItemList：UIScrollView，子节点 Grid），每行 5 个格子
/// </summary>
public class UIBagListView : UIBagBaseView
{
    LoopGrid<UIBagGridItem> grid;

    public UIBagListView(UIBagPanel parent, GameObject go) : base(parent, go)
    {
    }

    protected override void OnBindPanelElements()
    {
        grid = new LoopGrid<UIBagGridItem>(GameObjectUtil.FindChild(go, "Grid"), "UI_Bag/PART_BagItem", go.GetComponent<UIScrollView>());
        grid.parentPanel = parentPanel;
        grid.arrangement = Arrangement.Horizontal;
        grid.SetGridMessage(120, 120, 5);
    }

    public void UpdateList(List<object> data)
    {
        grid.ResetData(data, false);
    }

    public void SetSelected(int index)
    {
        // Each cell in itemList compares its own index, so only the cell showing that row is
        // marked.
        grid.itemList.ForEach(item => item.SetSelected(item.index == index));
    }
}
