/*
 * Upgrade rows are keyed by card type and star, each holding a coin amount and a num list.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardUpstarCfg : ICfg
{
    public int id;
    public ECardType type;
    public int star;
    public int coin;
    public List<int> num;
    public string GetKey()
    {
        // The key uses the enum's numeric value joined to star by an underscore, such as "1_4".
        return (int)type + "_" + star;
    }

    public void Init()
    {
    }
}

public class CardUpstarCfgHelper : BaseCfgHelper<CardUpstarCfgHelper, CardUpstarCfg>
{
    public CardUpstarCfgHelper()
    {
        AnalysisConfig(ConfigRule.CardUpstarCfg);
    }
}
