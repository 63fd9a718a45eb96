/// <summary>
/// 系统公告表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class NoticeCfgHelper : BaseCfgHelper<NoticeCfgHelper, NoticeCfg>
{
    public NoticeCfgHelper()
    {
        AnalysisConfig(ConfigRule.Notice);
    }
}
