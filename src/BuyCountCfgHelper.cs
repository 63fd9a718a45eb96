/// <summary>
/// 购买次数表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class BuyCountCfgHelper : BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>
{
    public BuyCountCfgHelper()
    {
        AnalysisConfig(ConfigRule.BuyCount);
    }
}
