/// <summary>
/// 竞技场排行相关请求
/// </summary>
public class UIJJCRankRequest
{
    /// <summary>
    /// 获取竞技场排行信息
    /// </summary>
    public static void GetRankArenaInfo()
    {
        // Every request first shows the waiting overlay; the reception handler hides it when a
        // reply arrives.
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.RANK_ARENA, (int)EJJCRankCmd.GET_RANKARENAINFO);
    }
    /// <summary>
    /// 获取竞技场玩家信息
    /// </summary>
    public static void GetRoleInfo(long id)
    {
        // The reply opens the FriendInfo view for this player once its result code is OK.
        UIWaiting.Show();
        UIJJCRankNetVo.GetRoleInfoCVo getRoleInfoCVo = new UIJJCRankNetVo.GetRoleInfoCVo();
        getRoleInfoCVo.playerId = id;
        GameSocket.SendMessage(ENetModule.RANK_ARENA, (int)EJJCRankCmd.GET_ROLE_INFO,getRoleInfoCVo);
    }

    /// <summary>
    /// rank and playerId identify the opponent row. A successful reply enters battle and lowers the
    /// remaining battle count by one.
    /// </summary>
    public static void Fight(int rank, long id)
    {
        UIWaiting.Show();
        UIJJCRankNetVo.FightRoleCVo fightRoleCVo = new UIJJCRankNetVo.FightRoleCVo();
        fightRoleCVo.rank = rank;
        fightRoleCVo.playerId = id;
        GameSocket.SendMessage(ENetModule.RANK_ARENA, (int)EJJCRankCmd.FIGHT, fightRoleCVo);
    }

    /// <summary>
    /// Sends the same rank and player pair as Fight. A successful reply lowers the count and opens
    /// the record view instead of entering battle.
    /// </summary>
    public static void ArenaSweep(int rank, long id)
    {
        UIWaiting.Show();
        UIJJCRankNetVo.ArenaSweepCVo arenaSweepCVo = new UIJJCRankNetVo.ArenaSweepCVo();
        arenaSweepCVo.rank = rank;
        arenaSweepCVo.playerId = id;
        GameSocket.SendMessage(ENetModule.RANK_ARENA, (int)EJJCRankCmd.SWEEP, arenaSweepCVo);
    }

    public static void GetReward()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.RANK_ARENA, (int)EJJCRankCmd.GET_REWARD);
    }

    /// <summary>
    /// Sends no amount; the reply's current remaining and bought counts overwrite the stored ones.
    /// </summary>
    public static void BuyBattleCounts()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.RANK_ARENA, (int)EJJCRankCmd.BUY_BATTLE_COUNTS);
    }



    /// <summary>
    /// The reply is not result-checked; it is stored and the JJCRank view is opened.
    /// </summary>
    public static void GetRankingRank()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.RANK_ARENA, (int)EJJCRankCmd.GET_ARENA_RANK);
    }

    public static void Share(string id)
    {
        UIWaiting.Show();
        UIJJCRankNetVo.ShareBattleVideoCVo shareBattleVideoCVo = new UIJJCRankNetVo.ShareBattleVideoCVo();
        shareBattleVideoCVo.videoId = id;
        // Unlike the other requests, this one passes a fourth argument, true. The reply handler
        // reads the video id back from clientJson.
        GameSocket.SendMessage(ENetModule.RANK_ARENA, (int)EJJCRankCmd.SHARE_BATTLE_VIDEO, shareBattleVideoCVo,true);
    }



}
