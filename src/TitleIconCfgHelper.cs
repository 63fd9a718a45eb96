/// <summary>
/// 称号表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class TitleIconCfgHelper : BaseCfgHelper<TitleIconCfgHelper, TitleIconCfg>
{
    public TitleIconCfgHelper()
    {
        AnalysisConfig(ConfigRule.TitleIcon);
    }
}
