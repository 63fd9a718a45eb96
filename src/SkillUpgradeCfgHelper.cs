/// <summary>
/// 技能升级表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class SkillUpgradeCfgHelper : BaseCfgHelper<SkillUpgradeCfgHelper, SkillUpgradeCfg>
{
}
