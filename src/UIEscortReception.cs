/// <summary>
/// 护送模块的回复
/// </summary>
public class UIEscortReception : NetBaseReception<UIEscortReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Replies numbered 10000 and above never hide the waiting view.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        switch ((UIEscortCmd)mCmd)
        {
            case UIEscortCmd.GET_CONVOY_INFO:
                {
                    // The convoy info reply only counts toward the login initial requests; its
                    // content is not read here.
                    if (GameInitRequest.isInitRequest)
                    {
                        GameInitRequest.Reception();
                    }
                }
                break;
        }
    }
}
