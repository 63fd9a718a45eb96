/// <summary>
/// 天气配置
/// </summary>
public class WeatherCfg : ICfg
{
    public int id;

    /// <summary>
    /// Rows are keyed by their id turned into text, and Init does nothing.
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
