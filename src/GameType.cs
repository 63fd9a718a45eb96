/// <summary>
/// 获得途径（服务器下发的 int）：道具、卡牌是怎么得到的
/// </summary>
public class GameType
{
    public enum GetWayType
    {
        NONE = 0,       //无
        TREASURE = 1,   //宝箱
        CHARGEORDER = 2,//充值订单
    }
}
