/// <summary>
/// 碎片合成卡牌配置
/// </summary>
public class PcsCompoundCfg : ICfg
{
    public int id;
    /// <summary>
    /// 合成出的卡牌 id
    /// </summary>
    public int targetCard;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
