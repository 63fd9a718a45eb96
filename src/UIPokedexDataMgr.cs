/*
 * Passes the career filter straight to CardCfgHelper and returns its list of pokedex card configs.
 */
using System.Collections.Generic;

/// <summary>
/// 图鉴数据：按职业列出图鉴里的卡牌配置
/// </summary>
public class UIPokedexDataMgr : PureSingleton<UIPokedexDataMgr>
{
    public List<CardCfg> GetPokedexCfg(EUICareerType careerType)
    {
        return CardCfgHelper.instance.GetPokedexCfg(careerType);
    }
}
