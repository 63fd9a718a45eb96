/// <summary>
/// 地图表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class MapCfgHelper : BaseCfgHelper<MapCfgHelper, MapCfg>
{
    public MapCfgHelper()
    {
        AnalysisConfig(ConfigRule.MapCfg);
    }
}
