/// <summary>
/// 地图配置
/// </summary>
public class MapCfg : ICfg
{
    public int id;
    /// <summary>
    /// 可上阵的最大部队数
    /// </summary>
    public int maxTroops;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
