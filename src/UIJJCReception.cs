/// <summary>
/// 竞技场模块的回复
/// </summary>
public class UIJJCReception : NetBaseReception<UIJJCReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Hides the waiting indicator for replies whose command is below 10000, except while the
        // initial data load is running.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        switch ((EJJCCmd)mCmd)
        {
            case EJJCCmd.GET_ARENA_INFO:
                {
                    // The parsed reply replaces the whole arena info object. During initial
                    // loading, the init sequence is then told that this reply has arrived.
                    PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo = Util.ToObject<JJCInfoVo>(json);
                    if (GameInitRequest.isInitRequest)
                    {
                        GameInitRequest.Reception();
                    }
                }
                break;
        }
    }
}
