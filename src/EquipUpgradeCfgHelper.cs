/// <summary>
/// 装备强化表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class EquipUpgradeCfgHelper : BaseCfgHelper<EquipUpgradeCfgHelper, EquipUpgradeCfg>
{
}
