/*
 * Crystal rows are keyed by id and hold a list of allowed child item types; they can also be
 * looked up by rune type.
 */
using Message;
using System.Collections.Generic;
using UnityEngine;

public class CrystalCfg : ICfg
{

    public int id;
    public List<EChildItemType> limitType;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
public class CrystalCfgHelper : BaseCfgHelper<CrystalCfgHelper, CrystalCfg>
{
    public CrystalCfgHelper()
    {
        AnalysisConfig(ConfigRule.Crystal);
    }
    public CrystalCfg GetCfg(RuneType type)
    {
        // Rune types map to ids offset by one: a rune type with value 0 reads crystal id 1.
        return GetCfg((int)type + 1);
    }
}
