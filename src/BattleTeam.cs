/*
 * Stores a team as an ordered list of card ids and resolves them to CardVo objects on demand
 * through UICardDataMgr. Adding ignores an id already present, so each id appears at most once.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 预设队伍里为一种玩法挑的卡牌：卡牌 id 按上阵顺序，卡牌按 id 取出（已没有的卡牌略过）。
/// 竞技场信息和各玩法的数据管理都用它记队伍
/// </summary>
public class BattleTeam
{
    public List<long> cardIdList = new List<long>();

    public List<CardVo> cardList
    {
        // Rebuilt on every read, and ids with no card are dropped, so positions here can differ
        // from cardIdList.
        get { return cardIdList.Select(id => PureSingleton<UICardDataMgr>.instance.GetCard(id)).Where(vo => vo != null).ToList(); }
    }

    public void AddBattleCard(long cardId)
    {
        if (!cardIdList.Contains(cardId))
        {
            cardIdList.Add(cardId);
        }
    }

    public void RemoveBattleCard(long cardId)
    {
        cardIdList.Remove(cardId);
    }

    public bool ContainsBattleList(long cardId)
    {
        return cardIdList.Contains(cardId);
    }
}
