/// <summary>
/// 结晶加成表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class AttrPlusCfgHelper : BaseCfgHelper<AttrPlusCfgHelper, AttrPlusCfg>
{
    public AttrPlusCfgHelper()
    {
        AnalysisConfig(ConfigRule.AttrPlus);
    }
}
