/*
 * Holds the server's saved training cards; the list starts empty, not null.
 */
using System.Collections.Generic;

/// <summary>
/// 训练场信息：服务器保存的出战卡牌
/// </summary>
public class TrainingInfoVo
{
    public List<CardVo> onBattleCards = new List<CardVo>();
}
