using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 远征（训练营）数据：预设队伍里挑的卡牌
/// </summary>
public class UITrainingCampDataMgr : PureSingleton<UITrainingCampDataMgr>
{
    public List<long> tempcarIdList = new List<long>();

    /// <summary>
    /// 训练场信息（出战卡牌）
    /// </summary>
    public TrainingInfoVo trainingInfo = new TrainingInfoVo();

    public List<CardVo> TempCardList
    {
        get { return tempcarIdList.Select(id => PureSingleton<UICardDataMgr>.instance.GetCard(id)).Where(vo => vo != null).ToList(); }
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
}
