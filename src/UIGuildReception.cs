/// <summary>
/// 公会模块的回复
/// </summary>
public class UIGuildReception : NetBaseReception<UIGuildReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The waiting indicator is hidden only outside initial loading, and only for command codes
        // below 10000.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        switch ((UIGuildCmd)mCmd)
        {
            case UIGuildCmd.GET_EVENT_LIST:
            case UIGuildCmd.GET_APPLY_LIST:
                {
                    // During initial data loading, the event-list and apply-list replies are
                    // reported to GameInitRequest. Other commands fall through.
                    if (GameInitRequest.isGettingData)
                    {
                        GameInitRequest.ReceptionData();
                    }
                }
                break;
        }
    }
}
