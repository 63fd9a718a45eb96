/// <summary>
/// 天气表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class WeatherCfgHelper : BaseCfgHelper<WeatherCfgHelper, WeatherCfg>
{
    public WeatherCfgHelper()
    {
        AnalysisConfig(ConfigRule.WeatherCfg);
    }
}
