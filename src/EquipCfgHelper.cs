/// <summary>
/// 装备表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class EquipCfgHelper : BaseCfgHelper<EquipCfgHelper, EquipCfg>
{
}
