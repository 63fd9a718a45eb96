/// <summary>
/// 活动模块的请求
/// </summary>
public class UIActivityRequest
{
    /// <summary>
    /// 请求活动信息
    /// </summary>
    public static void GetActivityInfo()
    {
        // Shows the waiting mask, which UIActivityReception hides when the reply arrives.
        UIWaiting.Show();
        // Sends no payload, only the module and the command id.
        GameSocket.SendMessage(ENetModule.ACTIVITY, (int)ActivityCmd.GET_ACTIVITY_INFO);
    }

    /// <summary>
    /// 请求限时宝藏（节日活动）信息
    /// </summary>
    public static void GetTimeTreasure()
    {
        UIWaiting.Show();
        // Uses the same waiting-mask pattern, with its own command id.
        GameSocket.SendMessage(ENetModule.ACTIVITY, (int)ActivityCmd.GET_TIME_TREASURE);
    }
}
