/*
 * Queries over the loaded item table. A name or icon is looked up by id, falling back to an empty
 * string when the id is missing, and the craftable items are those with materials. IsCanSynItem
 * rebuilds that filtered list on every call and then scans every recipe's materials.
 */
using System.Collections.Generic;

/// <summary>
/// 道具表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class ItemCfgHelper : BaseCfgHelper<ItemCfgHelper, ItemCfg>
{
    /// <summary>
    /// 所有可合成的道具（有合成材料的），每次返回新列表
    /// </summary>
    public List<ItemCfg> SynItemsList
    {
        get
        {
            return cfgList.FindAll(a => a.needItem != null && a.needItem.Count > 0);
        }
    }

    public string GetItemName(int id)
    {
        ItemCfg cfg = GetCfg(id);
        return cfg == null ? string.Empty : cfg.name;
    }

    /// <summary>
    /// 道具图标名
    /// </summary>
    public string GetTextureName(int id)
    {
        ItemCfg cfg = GetCfg(id);
        return cfg == null ? string.Empty : cfg.icon;
    }

    /// <summary>
    /// 该道具是否是某个合成配方的材料
    /// </summary>
    public bool IsCanSynItem(int itemId)
    {
        return SynItemsList.Exists(cfg => cfg.needItem.Exists(need => need.item == itemId));
    }
}
