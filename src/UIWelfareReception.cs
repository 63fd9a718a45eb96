/// <summary>
/// 福利模块的回复
/// </summary>
public class UIWelfareReception : NetBaseReception<UIWelfareReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Hides the waiting indicator only outside initial loading and only for command codes
        // below 10000.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        switch ((WelfareCmd)mCmd)
        {
            // All three info replies are handled alike. Each counts as a received response during
            // initial loading, and then the main city re-checks its welfare entry.
            case WelfareCmd.GET_INFO:
            case WelfareCmd.GET_FUND_INFO:
            case WelfareCmd.GET_EXCHANGE_INFO:
                {
                    if (GameInitRequest.isGettingData)
                    {
                        GameInitRequest.ReceptionData();
                    }
                    PureSingleton<UIMainCityUtil>.instance.CheckEnterWelfare();
                }
                break;
        }
    }
}
