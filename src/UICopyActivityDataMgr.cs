/*
 * Holds the activity dungeon info from the server and the team picked for it, and answers
 * remaining-count queries per type. It registers with DisposeDataMgr on creation so that its state
 * can be cleared there.
 */
using System.Collections.Generic;

/// <summary>
/// 活动副本：服务器给的各类型剩余次数，以及预设队伍里为活动副本挑的卡牌
/// </summary>
public class UICopyActivityDataMgr : BattleTeam, IDispose
{
    public UICopyActivityNetVo.GetFubenInfoSVo fubenInfo { get; private set; }

    public UICopyActivityDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    public List<long> CardIdList { get { return cardIdList; } }
    public List<CardVo> CardList { get { return cardList; } }

    public void SetFubenInfo(UICopyActivityNetVo.GetFubenInfoSVo sVo)
    {
        fubenInfo = sVo;
        // Listeners are told only after the field is set, so they read the new info.
        MessageCenter.PostMessage(EMessage.CopyActivity_GetInfo);
    }

    /// <summary>
    /// 某类活动副本今天的剩余次数，没有信息时为 0
    /// </summary>
    public int GetCanFinishNum(FubenType type)
    {
        if (fubenInfo == null)
        {
            return 0;
        }
        // A type missing from fubenTypes also yields 0.
        UICopyActivityNetVo.FubenTypeInfoVo vo = fubenInfo.fubenTypes.Find(a => a.type == type);
        return vo == null ? 0 : vo.canFinishNum;
    }

    public void Dispose()
    {
        fubenInfo = null;
        cardIdList.Clear();
    }
}
