/// <summary>
/// 装备打造表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class MadeEquipCfgHelper : BaseCfgHelper<MadeEquipCfgHelper, MadeEquipCfg>
{
}
