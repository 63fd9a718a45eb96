/// <summary>
/// VIP 礼包配置
/// </summary>
public class VIPGiftCfg : ICfg
{
    public int id;
    public int needDiamond;

    /// <summary>
    /// The key is the id written as decimal text, e.g. 3 gives "3".
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
