using System.Collections.Generic;

/// <summary>
/// 赛季段位奖励：id 为段位 id
/// </summary>
public class SeasonRewardCfg : ICfg
{
    public int id;
    public List<ItemData> items = new List<ItemData>();
    /// <summary>
    /// 不为 0 时另奖卡牌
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
