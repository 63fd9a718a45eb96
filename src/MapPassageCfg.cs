/// <summary>
/// 地图通行信息（地图编辑器 HGameMapEditorInfo 编辑的数据）
/// </summary>
public class MapPassageCfg
{
}
