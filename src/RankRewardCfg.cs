using System.Collections.Generic;

/// <summary>
/// 竞技场排名奖励：名次在 minRank 到 maxRank 之间（含）
/// </summary>
public class RankRewardCfg : ICfg
{
    public int id;
    public int minRank;
    public int maxRank;
    public List<ItemData> items = new List<ItemData>();

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
