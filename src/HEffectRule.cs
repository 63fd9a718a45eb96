/// <summary>
/// 特效规则
/// </summary>
public class HEffectRule
{
    /// <summary>
    /// 特效名称_消失
    /// </summary>
    public const string Card_xiaoshi = "FX_xiaoshi";

    /// <summary>
    /// 特效名称_出现
    /// </summary>
    public const string Card_chuxian = "FX_chuxian";
    /// <summary>
    /// Effect name used as given; it has no FX_ prefix like the two above.
    /// </summary>
    public const string BattleToTarget = "BattleToTarget";
}
