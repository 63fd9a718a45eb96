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
    /// <summary>
    /// 地图宽高（格子数，坐标从 1 开始）
    /// </summary>
    public int width;
    public int height;
    /// <summary>
    /// 不可通行的格子 "x,y|x,y"
    /// </summary>
    public string barriers;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
