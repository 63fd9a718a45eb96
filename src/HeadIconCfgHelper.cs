/// <summary>
/// 头像表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class HeadIconCfgHelper : BaseCfgHelper<HeadIconCfgHelper, HeadIconCfg>
{
    public HeadIconCfgHelper()
    {
        AnalysisConfig(ConfigRule.HeadIcon);
    }
}
