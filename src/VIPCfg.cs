/// <summary>
/// VIP 特权：id 为 VIP 等级
/// </summary>
public class VIPCfg : ICfg
{
    public int id;
    /// <summary>
    /// 每天可打支线次数
    /// </summary>
    public int num_branch_everyday;
    /// <summary>
    /// 可扫荡的最高支线难度，0 为不能扫荡
    /// </summary>
    public int sweepDifficulty;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
