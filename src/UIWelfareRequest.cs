/// <summary>
/// 福利模块的请求
/// </summary>
public class UIWelfareRequest
{
    /// <summary>
    /// 请求充值活动信息
    /// </summary>
    public static void GetChargeInfo()
    {
        // Each request here shows the waiting indicator and sends a bare command.
        // UIWelfareReception hides the indicator when the reply arrives outside initial loading.
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, (int)WelfareCmd.GET_INFO);
    }

    /// <summary>
    /// 请求资金信息
    /// </summary>
    public static void GetFundInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, (int)WelfareCmd.GET_FUND_INFO);
    }

    /// <summary>
    /// 获取兑换信息
    /// </summary>
    public static void GetExchangeInfo()
    {
        // Like the two requests above, this sends no payload.
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, (int)WelfareCmd.GET_EXCHANGE_INFO);
    }
}
