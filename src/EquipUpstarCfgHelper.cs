/// <summary>
/// 装备升星表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class EquipUpstarCfgHelper : BaseCfgHelper<EquipUpstarCfgHelper, EquipUpstarCfg>
{
}
