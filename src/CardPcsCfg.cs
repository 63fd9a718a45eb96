/*
 * Rows are keyed by card type and star together, so each pair maps to one value list.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardPcsCfg : ICfg
{
    public int id;
    public ECardType type;
    public int star;
    public List<int> value;

    public string GetKey()
    {
        // A type whose numeric value is 2, with star 3, gives the key "2_3".
        return (int)type + "_" + star;
    }

    public void Init()
    {
    }
}
public class CardPcsCfgHelper : BaseCfgHelper<CardPcsCfgHelper, CardPcsCfg>
{

    public CardPcsCfgHelper()
    {
        AnalysisConfig(ConfigRule.CardPcsCfg);
    }
}
