using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 活动副本：服务器给的各类型剩余次数，以及预设队伍里为活动副本挑的卡牌
/// </summary>
public class UICopyActivityDataMgr : PureSingleton<UICopyActivityDataMgr>, IDispose
{
    public UICopyActivityNetVo.GetFubenInfoSVo fubenInfo { get; private set; }

    /// <summary>
    /// 上阵卡牌 id
    /// </summary>
    public List<long> CardIdList = new List<long>();

    public UICopyActivityDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    /// <summary>
    /// 上阵卡牌，按 CardIdList 的顺序
    /// </summary>
    public List<CardVo> CardList
    {
        get { return CardIdList.Select(id => PureSingleton<UICardDataMgr>.instance.GetCard(id)).Where(vo => vo != null).ToList(); }
    }

    public void SetFubenInfo(UICopyActivityNetVo.GetFubenInfoSVo sVo)
    {
        fubenInfo = sVo;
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
        UICopyActivityNetVo.FubenTypeInfoVo vo = fubenInfo.fubenTypes.Find(a => a.type == type);
        return vo == null ? 0 : vo.canFinishNum;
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

    public void Dispose()
    {
        fubenInfo = null;
        CardIdList.Clear();
    }
}
