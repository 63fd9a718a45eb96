/// <summary>
/// 战队经验表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class TeamExpCfgHelper : BaseCfgHelper<TeamExpCfgHelper, TeamExpCfg>
{
    public TeamExpCfgHelper()
    {
        AnalysisConfig(ConfigRule.TeamExp);
    }
}
