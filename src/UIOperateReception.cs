/// <summary>
/// 运营活动模块的回复
/// </summary>
public class UIOperateReception : NetBaseReception<UIOperateReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        switch ((OperateCmd)mCmd)
        {
            case OperateCmd.SEVENATIVEACTIVTY:
                {
                    // The seven-day data is replaced on every reply. It counts toward login only
                    // through Reception() while isInitRequest is set, which is a different counter
                    // from ReceptionData.
                    PureSingleton<UIOperateDataMgr>.instance.sevenVo = json.ToObject<SevenActivityVo>();
                    if (GameInitRequest.isInitRequest)
                    {
                        GameInitRequest.Reception();
                    }
                }
                break;
            case OperateCmd.CUMULATIVEACTIVTY:
            case OperateCmd.FESTIVALACTIVITY:
                {
                    // These replies store nothing here; they only count as initial data during the
                    // login fetch.
                    if (GameInitRequest.isGettingData)
                    {
                        GameInitRequest.ReceptionData();
                    }
                }
                break;
        }
    }
}
