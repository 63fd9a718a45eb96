/// <summary>
/// 活动副本表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class FubenCfgHelper : BaseCfgHelper<FubenCfgHelper, FubenCfg>
{
    public FubenCfgHelper()
    {
        AnalysisConfig(ConfigRule.Fuben);
    }
}
