using System.Collections.Generic;

/// <summary>
/// 训练场消息的数据
/// </summary>
public class UITrainingCampNetVo
{
    /// <summary>
    /// 设置出战卡牌
    /// </summary>
    public class SetBattleCardsCVo
    {
        public List<long> cardIds;
    }
}
