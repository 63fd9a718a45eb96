/// <summary>
/// 一次扫荡
/// </summary>
public class MiningSweepVo
{
    public int id;
    /// <summary>
    /// 扫荡完成的服务器时间（毫秒）
    /// </summary>
    public long finishTime;
}
