/// <summary>
/// 邮件模块的回复
/// </summary>
public class UIEmailReception : NetBaseReception<UIEmailReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Command numbers of 10000 and above, and replies during login loading, leave the waiting
        // view alone.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        switch ((EmailCmd)mCmd)
        {
            case EmailCmd.GET_EMAIL_LIST:
                {
                    // The email list only counts toward the post-login data loading; outside that
                    // phase nothing is done with it here.
                    if (GameInitRequest.isGettingData)
                    {
                        GameInitRequest.ReceptionData();
                    }
                }
                break;
        }
    }
}
