/*
 * Exposes BattleTeam's card id and card lists for the team dungeon. The getters return those same
 * list objects, not copies.
 */
using System.Collections.Generic;

/// <summary>
/// 组队副本数据：预设队伍里挑的卡牌
/// </summary>
public class UITeamCopyDataMgr : BattleTeam
{
    public List<long> CardIdList { get { return cardIdList; } }
    public List<CardVo> CardList { get { return cardList; } }
}
