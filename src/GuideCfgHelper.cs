/// <summary>
/// 新手引导表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class GuideCfgHelper : BaseCfgHelper<GuideCfgHelper, GuideCfg>
{
}
