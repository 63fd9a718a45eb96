/// <summary>
/// 签到模块的回复（签到和首充）
/// </summary>
public class UISignReception : NetBaseReception<UISignReception>, INetReception
{
    //首充状态
    public class FirstChargeStatusSVo
    {
        public EResultCode result;
        public int status;
    }

    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Hides the waiting indicator for replies to ordinary requests. While the init sequence
        // runs, the indicator is left alone, and command codes of 10000 and above never hide it.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        switch ((QiandaoCmd)mCmd)
        {
            case QiandaoCmd.QIANDAO_INFO:
                {
                    // During initial data loading, each of these replies counts as one received
                    // response for GameInitRequest.
                    if (GameInitRequest.isGettingData)
                    {
                        GameInitRequest.ReceptionData();
                    }
                    PureSingleton<UIMainCityUtil>.instance.CheckEnterWelfare();
                }
                break;
            case QiandaoCmd.FRIST_CHARGE_STATUS:
                {
                    FirstChargeStatusSVo svo = json.ToObject<FirstChargeStatusSVo>();
                    // The status is stored before the welfare check below, so that check sees the
                    // new value.
                    PureSingleton<UISignDataMgr>.instance.SetFirstChargeStatus(svo.status);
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
