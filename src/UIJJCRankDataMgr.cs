/// <summary>
/// Holds the client-side state of the ranked arena: the latest arena info, the viewed role's info,
/// the reward result and the ranking list. Each one is stored as received from the server and
/// followed by a MessageCenter post, so that open panels can redraw. The reception handler calls
/// these setters after decoding replies. BuyBattleCounts and ChangeBattleFieldState patch the
/// stored arena info in place, so SetJJCRankInfoVo must have run first.
/// </summary>
public class UIJJCRankDataMgr : PureSingleton<UIJJCRankDataMgr>, IDispose
{
    internal UIJJCRankNetVo.RankArenaInfoSvo JJCRankInfo;
    internal UIJJCRankNetVo.GetRoleInfoSVo RoleInfo;
    internal UIJJCRankNetVo.GetRewardSVo RewardInfo;
    internal UIJJCRankNetVo.GetArenaRankSVo rankSvo;
    internal bool isOpenJJCRank = false;
    internal bool isOnJJCRank = false;
    public UIJJCRankDataMgr()
    {
        battle.HBattleDataMgr.instance.mgrList.Add(this);
        DisposeDataMgr.instance.Add(this);
    }

    
    //排行信息
    public void SetJJCRankInfoVo(UIJJCRankNetVo.RankArenaInfoSvo vo)
    {
        // Orders the list by ascending rank, so rank 1 sits at index 0. The panel's top-ten slice
        // and its scroll index rely on this order.
        vo.roleList.Sort((a, b) =>
        {
            return a.rank - b.rank;
        });

        // Newest records come first: b.time.CompareTo(a.time) is positive when b is later.
        vo.records.Sort((a, b) =>
        {
            return b.time.CompareTo(a.time);
        });

        JJCRankInfo = vo;
        // The flag turns one arrival into a panel open and is cleared here, so later arrivals of
        // the same data only post a redraw.
        if (isOpenJJCRank)
        {
            isOpenJJCRank = false;
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.JJCRanking);
        }
        else
        {
            MessageCenter.PostMessage(EMessage.Refresh_JJCRanking);
        }
    }
    //角色信息
    public void GetRoleInfo(UIJJCRankNetVo.GetRoleInfoSVo vo)
    {
        RoleInfo = vo;
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.FriendInfo,new UIFramework.PanelData(vo.infoVo));
    }

    public void GetReward(UIJJCRankNetVo.GetRewardSVo vo)
    {
        RewardInfo = vo;
        MessageCenter.PostMessage(EMessage.JJC_Recode_Reward);
    }

    public void BuyBattleCounts(UIJJCRankNetVo.BuyBattleCountsSVo vo)
    {
        // The server reply carries the new totals, so they replace the stored values rather than
        // being added to them.
        JJCRankInfo.restBattleCount = vo.currBattleCounts;
        JJCRankInfo.buyCounts = vo.currBuyCounts;
        MessageCenter.PostMessage(EMessage.Refresh_Rank_FightTimes);
    }

    internal void ChangeBattleFieldState(string videoId)
    {
        // A missing record leaves the list unchanged, but the share message is still posted.
        var vo = JJCRankInfo.records.Find(a => a.videoId.CompareTo(videoId)==0);
        if (vo != null)
        {
            vo.isShare = true;
        }
        MessageCenter.PostMessage(EMessage.JJC_ShareBattle, videoId);
    }
    void IDispose.Dispose()
    {
    }

    internal void SetRankingRank(UIJJCRankNetVo.GetArenaRankSVo rankSvo)
    {
        this.rankSvo = rankSvo;
        PureSingleton<OpenViewMgr>.instance.OpenView(UIFramework.EPanelID.JJCRank);
        MessageCenter.PostMessage(EMessage.Rank_Get_RankingRank);

    }
}
