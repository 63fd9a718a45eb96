/*
 * Evolution rows are keyed by the id string. Init turns costItem into CostItems through
 * ItemDataUtil. CardTarget looks cardTarget up in CardCfgHelper on every read, without caching.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardEvolutionCfg : ICfg
{
    public int id;
    public int cardTarget;
    public int cardTarget2;
    public string costItem;
    public int gold;

    public string _description;
    public string description
    {
        get
        {
            return Language.text(_description);
        }
    }

    /// <summary>
    /// 消耗的材料列表
    /// </summary>
    internal List<ItemData> CostItems = new List<ItemData>();

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        // This replaces the empty list set at construction, so CostItems stays empty until Init
        // runs.
        CostItems = ItemDataUtil.ToItemList(costItem);
    }
    public CardCfg CardTarget
    {
        get
        {
            return CardCfgHelper.instance.GetCfg(cardTarget);
        }
    }
}

public class CardEvolutionCfgHelper : BaseCfgHelper<CardEvolutionCfgHelper, CardEvolutionCfg>
{
    public CardEvolutionCfgHelper()
    {
        AnalysisConfig(ConfigRule.CardEvolutionCfg);
    }
}
