/*
 * Keeps two teams: the escort team in this object's own BattleTeam lists, and the loot team in a
 * separate BattleTeam. Loot edits change only the temporary team until SaveLootCard copies its ids
 * into LootCardIdList.
 */
using System.Collections.Generic;

/// <summary>
/// 护送数据：护送队伍（本身）和抢夺队伍（预设队伍里挑的卡牌）
/// </summary>
public class UIEscortDataMgr : BattleTeam
{
    /// <summary>
    /// 抢夺队伍
    /// </summary>
    private BattleTeam loot = new BattleTeam();

    /// <summary>
    /// 保存的抢夺队伍
    /// </summary>
    public List<long> LootCardIdList = new List<long>();

    /// <summary>
    /// 选中的护送车
    /// </summary>
    public EscortCfg CurrentChoose;

    public List<long> TempCardIdList { get { return cardIdList; } }
    public List<CardVo> TempCardList { get { return cardList; } }
    public List<long> LootTempCardIdList { get { return loot.cardIdList; } }
    public List<CardVo> LootTempCardList { get { return loot.cardList; } }

    public void AddLootCard(long cardId)
    {
        loot.AddBattleCard(cardId);
    }

    public void RemoveLootCard(long cardId)
    {
        loot.RemoveBattleCard(cardId);
    }

    /// <summary>
    /// 保存抢夺队伍
    /// </summary>
    public void SaveLootCard()
    {
        // A new list is made, so later edits to the temporary loot team leave the saved ids
        // unchanged.
        LootCardIdList = new List<long>(LootTempCardIdList);
    }

    public bool ContainsLootList(long cardId)
    {
        return loot.ContainsBattleList(cardId);
    }
}
