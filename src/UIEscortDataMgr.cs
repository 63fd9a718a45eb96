using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 护送数据：护送队伍和抢夺队伍（预设队伍里挑的卡牌）
/// </summary>
public class UIEscortDataMgr : PureSingleton<UIEscortDataMgr>
{
    /// <summary>
    /// 护送队伍的卡牌 id
    /// </summary>
    public List<long> tempcarIdList = new List<long>();

    /// <summary>
    /// 抢夺队伍的卡牌 id
    /// </summary>
    public List<long> LootTempCardIdList = new List<long>();

    /// <summary>
    /// 保存的抢夺队伍
    /// </summary>
    public List<long> LootCardIdList = new List<long>();

    /// <summary>
    /// 选中的护送车
    /// </summary>
    public EscortCfg CurrentChoose;

    public List<CardVo> TempCardList
    {
        get { return tempcarIdList.Select(id => PureSingleton<UICardDataMgr>.instance.GetCard(id)).Where(vo => vo != null).ToList(); }
    }

    public List<CardVo> LootTempCardList
    {
        get { return LootTempCardIdList.Select(id => PureSingleton<UICardDataMgr>.instance.GetCard(id)).Where(vo => vo != null).ToList(); }
    }

    public void AddBattleCard(long cardId)
    {
        if (!tempcarIdList.Contains(cardId))
        {
            tempcarIdList.Add(cardId);
        }
    }

    public void RemoveBattleCard(long cardId)
    {
        tempcarIdList.Remove(cardId);
    }

    public bool ContainsBattleList(long cardId)
    {
        return tempcarIdList.Contains(cardId);
    }

    public void AddLootCard(long cardId)
    {
        if (!LootTempCardIdList.Contains(cardId))
        {
            LootTempCardIdList.Add(cardId);
        }
    }

    public void RemoveLootCard(long cardId)
    {
        LootTempCardIdList.Remove(cardId);
    }

    /// <summary>
    /// 保存抢夺队伍
    /// </summary>
    public void SaveLootCard()
    {
        LootCardIdList = new List<long>(LootTempCardIdList);
    }

    public bool ContainsLootList(long cardId)
    {
        return LootTempCardIdList.Contains(cardId);
    }
}
