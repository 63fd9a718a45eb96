using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 组队副本数据：预设队伍里挑的卡牌
/// </summary>
public class UITeamCopyDataMgr : PureSingleton<UITeamCopyDataMgr>
{
    public List<long> CardIdList = new List<long>();

    public List<CardVo> CardList
    {
        get { return CardIdList.Select(id => PureSingleton<UICardDataMgr>.instance.GetCard(id)).Where(vo => vo != null).ToList(); }
    }

    public void AddBattleCard(long cardId)
    {
        if (!CardIdList.Contains(cardId))
        {
            CardIdList.Add(cardId);
        }
    }

    public void RemoveBattleCard(long cardId)
    {
        CardIdList.Remove(cardId);
    }

    public bool ContainsBattleList(long cardId)
    {
        return CardIdList.Contains(cardId);
    }
}
