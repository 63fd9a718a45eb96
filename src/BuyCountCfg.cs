/// <summary>
/// 购买次数价格：id 为第几次购买（从 1 开始），各项为花费的钻石
/// </summary>
public class BuyCountCfg : ICfg
{
    public int id;
    /// <summary>
    /// 竞技场挑战次数
    /// </summary>
    public int battleCounts;
    /// <summary>
    /// 副本次数
    /// </summary>
    public int buyCopy;
    /// <summary>
    /// 购买金币
    /// </summary>
    public int buyGold;
    /// <summary>
    /// 刷新商店
    /// </summary>
    public int refreshShop;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
