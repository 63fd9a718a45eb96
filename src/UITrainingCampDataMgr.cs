/*
 * Exposes BattleTeam's card lists for the training camp under Temp names, returning the same list
 * objects. It also holds a TrainingInfoVo that starts as an empty instance rather than null.
 */
using System.Collections.Generic;

/// <summary>
/// 远征（训练营）数据：预设队伍里挑的卡牌
/// </summary>
public class UITrainingCampDataMgr : BattleTeam
{
    public List<long> TempCardIdList { get { return cardIdList; } }
    public List<CardVo> TempCardList { get { return cardList; } }

    /// <summary>
    /// 训练场信息（出战卡牌）
    /// </summary>
    public TrainingInfoVo trainingInfo = new TrainingInfoVo();
}
