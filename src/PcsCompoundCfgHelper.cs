/// <summary>
/// 碎片合成表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class PcsCompoundCfgHelper : BaseCfgHelper<PcsCompoundCfgHelper, PcsCompoundCfg>
{
}
