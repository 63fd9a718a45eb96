/// <summary>
/// 卡牌 AI 表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class CardAICfgHelper : BaseCfgHelper<CardAICfgHelper, CardAICfg>
{
}
