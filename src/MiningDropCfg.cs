/// <summary>
/// 矿格配置：id 为矿格状态
/// </summary>
public class MiningDropCfg : ICfg
{
    public int id;
    /// <summary>
    /// 挖掘时间（秒）
    /// </summary>
    public int waitTime;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
