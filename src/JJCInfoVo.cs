/// <summary>
/// 竞技场信息：竞技场队伍（卡牌 id 和卡牌）和段位
/// </summary>
public class JJCInfoVo : BattleTeam
{
    /// <summary>
    /// 段位（DanCfg id）
    /// </summary>
    public int myDan;
}
