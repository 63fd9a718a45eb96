/*
 * Builds item slots under a parent by instantiating the shared PART_Item prefab and wrapping the
 * new object in a view class. Money slots reuse the same prefab and differ only in the wrapper and
 * the settings passed to it.
 */
using UnityEngine;

/// <summary>
/// 在父节点下创建道具格子
/// </summary>
public static class BagItemUtil
{
    /// <summary>
    /// 道具格子预设
    /// </summary>
    public const string BagItemPath = "UI_Common/PART_Item";

    public static UIBagItem GetBagItem(GameObject parent)
    {
        GameObject go = GameObjectUtil.AddChild(parent, AssetMgr.LoadUIPrefab(BagItemPath));
        return new UIBagItem(go);
    }

    /// <summary>
    /// 货币格子（用道具格子预设，按 nture 缩放）
    /// </summary>
    public static UIMoneyItem GetMoneyItem(GameObject parent, MoneyItemNture nture)
    {
        GameObject go = GameObjectUtil.AddChild(parent, AssetMgr.LoadUIPrefab(BagItemPath));
        return new UIMoneyItem(go, nture);
    }
}
