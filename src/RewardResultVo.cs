/*
 * Carries a reward reply: the item and card grants, plus a reward id that resolves to its config
 * row when read.
 */
using System.Collections.Generic;

public class RewardResultVo
{
    public int rewardId;

    public List<RewardItemVo> items = new List<RewardItemVo>();
    public List<RewardCardVo> cards = new List<RewardCardVo>();

    public RewardCfg rewardCfg
    {
        get
        {
			// Looked up on each read; an unknown id gives an empty RewardCfg instead of null, so
			// callers need no null check.
			return BaseCfgHelper<RewardCfgHelper, RewardCfg>.instance.GetCfg(rewardId) ?? new RewardCfg();
        }
    }
}

public class RewardItemVo
{
    public int itemId;
    public int num;

    public RewardItemVo()
    {
    }

    public RewardItemVo(int itemId, int num)
    {
        this.itemId = itemId;
        this.num = num;
    }
}

public class RewardCardVo
{
    public int cardBaseId;
    public int star;
}
