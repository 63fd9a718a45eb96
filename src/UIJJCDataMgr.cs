/// <summary>
/// 竞技场数据：竞技场（和挑战赛）的队伍
/// </summary>
public class UIJJCDataMgr : PureSingleton<UIJJCDataMgr>
{
    /// <summary>
    /// Replaced as a whole by UIJJCReception on each arena info reply, so read the team through
    /// this field instead of keeping a reference to the object.
    /// </summary>
    public JJCInfoVo JJCInfoVo = new JJCInfoVo();

    /// <summary>
    /// The team methods only forward to JJCInfoVo, so they act on whichever object the field holds
    /// when they are called.
    /// </summary>
    public void AddBattleCard(long cardId)
    {
        JJCInfoVo.AddBattleCard(cardId);
    }

    public void RemoveBattleCard(long cardId)
    {
        JJCInfoVo.RemoveBattleCard(cardId);
    }

    public bool ContainsBattleList(long cardId)
    {
        return JJCInfoVo.ContainsBattleList(cardId);
    }

    /// <summary>
    /// 竞技场战斗的初始化推送：交给战斗开始加载
    /// </summary>
    public void SetJJCBattleDtatVo(battle.BattleInitPushSVo vo)
    {
        PureSingleton<battle.HBattleDataMgr>.instance.SetBattleData(vo);
    }
}
