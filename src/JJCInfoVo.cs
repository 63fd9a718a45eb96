using System.Collections.Generic;

/// <summary>
/// 竞技场信息：竞技场队伍（卡牌 id 和卡牌）
/// </summary>
public class JJCInfoVo
{
    public List<long> cardIdList = new List<long>();
    public List<CardVo> cardList = new List<CardVo>();
    /// <summary>
    /// 段位（DanCfg id）
    /// </summary>
    public int myDan;
}
