/// <summary>
/// 技能效果表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class SkillEffectCfgHelper : BaseCfgHelper<SkillEffectCfgHelper, SkillEffectCfg>
{
}
