/// <summary>
/// 奖励配置
/// </summary>
public class RewardCfg : ICfg
{
    public int id;

    /// <summary>
    /// Keyed by id as a decimal string; Init does nothing.
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
