/// <summary>
/// Buff 表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class BuffCfgHelper : BaseCfgHelper<BuffCfgHelper, BuffCfg>
{
}
