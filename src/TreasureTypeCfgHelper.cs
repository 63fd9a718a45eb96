/// <summary>
/// 宝箱类型表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class TreasureTypeCfgHelper : BaseCfgHelper<TreasureTypeCfgHelper, TreasureTypeCfg>
{
    public TreasureTypeCfgHelper()
    {
        AnalysisConfig(ConfigRule.TreasureType);
    }
}
