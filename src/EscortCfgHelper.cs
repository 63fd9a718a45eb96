/// <summary>
/// 护送表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class EscortCfgHelper : BaseCfgHelper<EscortCfgHelper, EscortCfg>
{
    public EscortCfgHelper()
    {
        AnalysisConfig(ConfigRule.Escort);
    }
}
