/// <summary>
/// 宝箱内容配置（道具或卡牌）
/// </summary>
public class TreasureBoxCfg : ICfg
{
    public int id;
    public int itemId;
    public int number;
    /// <summary>
    /// 不为 0 时是卡牌
    /// </summary>
    public int cardId;
    public int star;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
