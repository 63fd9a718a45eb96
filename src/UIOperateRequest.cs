/// <summary>
/// 运营活动模块的请求
/// </summary>
public class UIOperateRequest
{
    /// <summary>
    /// 七日活动信息
    /// </summary>
    public static void GetSevenAtiveActivty()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.OPERACTIVITIES, (int)OperateCmd.SEVENATIVEACTIVTY);
    }

    /// <summary>
    /// 累计活动信息（1 累计充值，2 累计消费）
    /// </summary>
    public static void GetCumulativeInfo(int type)
    {
        // type picks the activity, for example 1 for cumulative recharge or 2 for cumulative
        // spending; the reply goes to the CUMULATIVEACTIVTY case.
        UIWaiting.Show();
        UIOperateNetVo.ActivityTypeCVo cVo = new UIOperateNetVo.ActivityTypeCVo();
        cVo.type = type;
        GameSocket.SendMessage(ENetModule.OPERACTIVITIES, (int)OperateCmd.CUMULATIVEACTIVTY, cVo);
    }

    /// <summary>
    /// 节日活动信息
    /// </summary>
    public static void GetFestivalActivitysInfo(int type)
    {
        UIWaiting.Show();
        // Sends the same ActivityTypeCVo as the cumulative request, but under FESTIVALACTIVITY.
        UIOperateNetVo.ActivityTypeCVo cVo = new UIOperateNetVo.ActivityTypeCVo();
        cVo.type = type;
        GameSocket.SendMessage(ENetModule.OPERACTIVITIES, (int)OperateCmd.FESTIVALACTIVITY, cVo);
    }

    /// <summary>
    /// 集卡募欧气活动信息
    /// </summary>
    public static void GetCard()
    {
        // It has no command of its own: the card activity is a cumulative request with
        // UIOperateType.Card as its type.
        GetCumulativeInfo((int)UIOperateType.Card);
    }
}
