/// <summary>
/// 商店货物配置
/// </summary>
public class ShopCfg : ICfg
{
    public int id;
    public SellType sellType;
    /// <summary>
    /// 道具或卡牌 id
    /// </summary>
    public int sellId;
    /// <summary>
    /// 道具数量，卡牌时为星级
    /// </summary>
    public int sellParam;
    public MoneyType moneyType;
    public int moneyNum;
    /// <summary>
    /// 所属商店
    /// </summary>
    public ShopType pos;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
