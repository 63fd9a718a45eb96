/// <summary>
/// 配置里的一项货币奖励（如关卡胜利奖励）：货币类型和数量；货币类型的值就是它的道具 id
/// </summary>
public class RewardMoney
{
    public MoneyType type;
    public int num;
}
