/// <summary>
/// 平台表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class PlatformCfgHelper : BaseCfgHelper<PlatformCfgHelper, PlatformCfg>
{
}
