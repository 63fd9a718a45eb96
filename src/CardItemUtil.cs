/*
 * Creates card slots. The PART_Card prefab is loaded once and cached in a static field; each call
 * then instantiates it under the parent, scales it by nture.scale and wraps it in a PartCardItem.
 */
using UnityEngine;

/// <summary>
/// 创建卡牌格子（预设 UI_Cards/PART_Card）
/// </summary>
public static class CardItemUtil
{
    static GameObject cardItemPrefab;

    public static PartCardItem GetCardItem(GameObject parent, CardItemNture nture)
    {
        if (cardItemPrefab == null)
        {
            cardItemPrefab = AssetMgr.LoadUIPrefab("UI_Cards/PART_Card");
        }
        GameObject go = GameObjectUtil.AddChild(parent, cardItemPrefab);
        go.transform.localScale = Vector3.one * nture.scale;
        return new PartCardItem(go, nture);
    }
}
