/// <summary>
/// 奇迹噩梦模块的回复
/// </summary>
public class UIMiracleReception : NetBaseReception<UIMiracleReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Same rule as the other receptions: the waiting box stays during login requests and for
        // push commands of 10000 and above.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        switch ((MiracleCmd)mCmd)
        {
            case MiracleCmd.GET_MIRACLE_INFO:
                {
                    // Every reply is stored, which also goes through OpenViewMgr; during login it
                    // additionally counts as one piece of initial data.
                    PureSingleton<UIMiracleDataMgr>.instance.SetMiracleInfo(json.ToObject<MiracleInfoVo>());
                    if (GameInitRequest.isGettingData)
                    {
                        GameInitRequest.ReceptionData();
                    }
                }
                break;
        }
    }
}
