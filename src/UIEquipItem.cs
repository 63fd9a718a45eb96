/*
 * Equipment slot that shows an equipment's icon, or clears it for an empty slot.
 */
using UnityEngine;

/// <summary>
/// 装备格子：装备图标（装备 id 即道具 id）；空格子不显示图标
/// </summary>
public class UIEquipItem : IDispose
{
    private UITexture icon;

    public UIEquipItem(GameObject go)
    {
        icon = GameObjectUtil.FindChildComponent<UITexture>(go, "Icon");
    }

    public void UpdateData(Equipment equip)
    {
        icon.mainTexture = AssetMgr.LoadIcon(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetTextureName(equip.equipId));
    }

    public void UpdateData()
    {
        icon.mainTexture = null;
    }

    public void Dispose()
    {
        // The check skips clearing when the texture component has already been destroyed.
        if (icon)
            icon.mainTexture = null;
    }
}
