/// <summary>
/// 矿区里的一个矿格
/// </summary>
public class MiningElementVo
{
    /// <summary>
    /// 矿格位置（从 0 开始，按行排列）
    /// </summary>
    public int index;
    /// <summary>
    /// 矿格状态（MiningStatus，也是 MiningDropCfg 的 id）
    /// </summary>
    public int status;
    /// <summary>
    /// 挖掘完成的服务器时间（毫秒），没有在挖时为 0
    /// </summary>
    public long finishTime;
    /// <summary>
    /// 奖励是否已领取
    /// </summary>
    public bool isGet;
}
