/// <summary>
/// 聊天模块的接收：聊天记录（登录时的初始请求之一）和新的聊天消息。
/// 系统公告（noticeId 不为 0）交给滚动横幅，玩家聊天点亮顶栏的聊天红点。
/// </summary>
public class UIChatReception : NetBaseReception<UIChatReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        switch ((UIChatCmd)mCmd)
        {
            case UIChatCmd.Chat:
                {
                    UIChatSVo chat = json.ToObject<UIChatSVo>();
                    // A nonzero noticeId marks a system notice; it goes only to the scrolling
                    // banner and never reaches the chat list or the red point.
                    if (chat.noticeId != 0)
                    {
                        UINoticeMgr.instance.StartShow(chat);
                    }
                    else
                    {
                        // Player chat is posted to listeners first, and then the chat red point in
                        // the top bar is lit.
                        MessageCenter.PostMessage(EMessage.Chat_Add, chat);
                        PureSingleton<RedPointManager>.instance.SetPoint(EMessage.RedPoint_Chat, true);
                    }
                }
                break;
            // The chat list reply's content is not read here; it only counts toward the login
            // initial requests.
            case UIChatCmd.GET_CHAT_LIST:
                //登录时的初始请求之一
                GameInitRequest.Reception();
                break;
            default:
                break;
        }
    }
}
