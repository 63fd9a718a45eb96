/// <summary>
/// 活动副本类型表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class FubenTypeCfgHelper : BaseCfgHelper<FubenTypeCfgHelper, FubenTypeCfg>
{
    public FubenTypeCfgHelper()
    {
        AnalysisConfig(ConfigRule.FubenType);
    }
}
