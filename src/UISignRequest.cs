/// <summary>
/// 签到模块的请求（签到和首充）
/// </summary>
public class UISignRequest
{
    /// <summary>
    /// 请求签到信息
    /// </summary>
    public static void GetSignInfo()
    {
        // UISignReception hides this waiting indicator when the reply arrives, unless initial data
        // loading is in progress.
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.QIANDAO, (int)QiandaoCmd.QIANDAO_INFO);
    }

    /// <summary>
    /// 请求首充领取奖励状态
    /// </summary>
    public static void GetFirstChargeStatus()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.QIANDAO, (int)QiandaoCmd.FRIST_CHARGE_STATUS);
    }
}
