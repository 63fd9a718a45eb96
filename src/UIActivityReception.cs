/// <summary>
/// 活动模块的回复
/// </summary>
public class UIActivityReception : NetBaseReception<UIActivityReception>, INetReception
{
    //活动信息
    public class ActivityInfoSVo
    {
        public EResultCode result;
        public bool randomActivityOpen;
    }

    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Hides the waiting mask for commands below 10000 unless the init flow is running; during
        // init the mask is left as it is.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        // Commands other than the one below are ignored.
        switch ((ActivityCmd)mCmd)
        {
            case ActivityCmd.GET_ACTIVITY_INFO:
                {
                    ActivityInfoSVo svo = json.ToObject<ActivityInfoSVo>();
                    PureSingleton<UIActivityDataMgr>.instance.SetRandomActivityOpen(svo.randomActivityOpen);
                    // During the init data fetch, this reports the reply as received so that
                    // GameInitRequest can continue.
                    if (GameInitRequest.isGettingData)
                    {
                        GameInitRequest.ReceptionData();
                    }
                }
                break;
        }
    }
}
