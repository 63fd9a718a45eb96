/// <summary>
/// 技能表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class SkillCfgHelper : BaseCfgHelper<SkillCfgHelper, SkillCfg>
{
}
