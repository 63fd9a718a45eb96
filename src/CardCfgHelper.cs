/*
 * Adds card lookups to the base helper: cards reached from debris compounds, catalogue cards
 * filtered by career, and cards found by name, all drawn from cfgList.
 */
using System.Collections.Generic;

public class CardCfgHelper : BaseCfgHelper<CardCfgHelper, CardCfg>
{

    List<CardCfg> AllDebrisCfg;
    /// <summary>
    /// 获取所有碎片至卡牌配置
    /// </summary>
    /// <returns></returns>
    internal List<CardCfg> GetAllCfgByDebris()
    {
        // Built once from PcsCompoundCfgHelper, with one entry per compound row in row order, so
        // two rows targeting one card add it twice.
        if (AllDebrisCfg == null)
        {
            AllDebrisCfg = new List<CardCfg>();
            List<PcsCompoundCfg> allCfg = PcsCompoundCfgHelper.instance.GetAllCfg();
            for (int i = 0; i < allCfg.Count; i++)
            {
                AllDebrisCfg.Add(GetCfg(allCfg[i].targetCard));
            }
        }
        return AllDebrisCfg;
    }
    /// <summary>
    /// 获取图鉴展示的卡牌配置列表
    /// </summary>
    /// <param name="type">卡牌类型</param>
    /// <returns></returns>
    internal List<CardCfg> GetPokedexCfg(EUICareerType type)
    {
        // EUICareerType.All means no career filter, returning every catalogue card.
        if (type == EUICareerType.All)
        {
            return cfgList.FindAll(a => a.InPokedex == true);
        }
        else
        {
            // Career is compared by numeric value, so EUICareerType and the career enum must line
            // up numerically; FindAll returns a new list on each call.
            return cfgList.FindAll(a => a.InPokedex == true && (int)a.career == (int)type);
        };
    }
    /// <summary>
    /// 根据名称获取客户端配置
    /// </summary>
    /// <param name="cardName"></param>
    /// <returns></returns>
    public CardCfg GetCfgByName(string cardName)
    {
        // Returns the first card whose _name matches exactly, or null when none does.
        return cfgList.Find(a => a._name == cardName);
    }
}
