/*
 * Renders one cell of the bag grid from either a GoodsSVo (an owned item) or an ItemCfg (a
 * recipe), and hands the drawing to UIBagItem. Clicks are reported to the owning UIBagPanel by the
 * cell's current index. The red point shows only for a recipe whose every material is owned in the
 * required amount.
 */
using UnityEngine;

/// <summary>
/// 背包列表的一个格子（UI_Bag/PART_BagItem）：背包里的道具（GoodsSVo）或合成配方（ItemCfg）。
/// 点击选中；配方的材料够时显示红点。
/// </summary>
public class UIBagGridItem : GridPartItem, IDispose
{
    UIBagItem bagItem;
    GameObject selected;
    GameObject redPoint;

    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent, initArgs);
        bagItem = new UIBagItem(go);
        selected = GameObjectUtil.FindChild(go, "Selected");
        redPoint = GameObjectUtil.FindChild(go, "RedPoint");
        // The lambda reads index at click time, so a recycled cell reports whichever row it
        // currently shows.
        MyEventListener.Get(go).onClick = g => ((UIBagPanel)parent).Select(index);
    }

    public override void UpdateItem(object itemData)
    {
        GoodsSVo goods = itemData as GoodsSVo;
        if (goods != null)
        {
            bagItem.UpdateItem(goods);
            redPoint.SetActive(false);
        }
        else
        {
            ItemCfg cfg = (ItemCfg)itemData;
            bagItem.UpdateItem(cfg.id, 0);
            // TrueForAll returns true for an empty needItem list, so a recipe with no materials
            // also shows the point.
            redPoint.SetActive(cfg.needItem.TrueForAll(a => PureSingleton<UIBagDataMgr>.instance.GetItemNum(a.item) >= a.num));
        }
    }

    public void SetSelected(bool isSelected)
    {
        selected.SetActive(isSelected);
    }

    public void Dispose()
    {
        bagItem.Dispose();
    }
}
