/*
 * One row of the flip-card reward table, keyed by id, listing the drop groups a reward can be
 * drawn from.
 */
using System.Collections.Generic;

/// <summary>
/// 竞技场战斗翻牌奖励：rewardId 为可抽的掉落组
/// </summary>
public class BattleRewardCfg : ICfg
{
    public int id;
    public List<int> rewardId = new List<int>();

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
