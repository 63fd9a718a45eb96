/// <summary>
/// 七日活动信息
/// </summary>
public class SevenActivityVo
{
    /// <summary>
    /// 七日奖励是否已领取
    /// </summary>
    public bool isGetSevenReward;
}
