/// <summary>
/// 卡牌进阶表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class CardAdvanceCfgHelper : BaseCfgHelper<CardAdvanceCfgHelper, CardAdvanceCfg>
{
}
