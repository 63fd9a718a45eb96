/// <summary>
/// 组队副本表（TeamFuben）。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class TeamCopyCfgHelper : BaseCfgHelper<TeamCopyCfgHelper, TeamCopyCfg>
{
}
