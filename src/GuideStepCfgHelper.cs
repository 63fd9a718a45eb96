/// <summary>
/// 引导步骤表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class GuideStepCfgHelper : BaseCfgHelper<GuideStepCfgHelper, GuideStepCfg>
{
}
