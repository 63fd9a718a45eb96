/// <summary>
/// 掉落配置：同一 group 下的若干掉落（道具或卡牌）
/// </summary>
public class DropOutCfg : ICfg
{
    public int id;
    /// <summary>
    /// 掉落组
    /// </summary>
    public int group;
    public int itemId;
    public int number;
    /// <summary>
    /// 不为 0 时掉落卡牌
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
