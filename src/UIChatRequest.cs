/// <summary>
/// 聊天模块的请求
/// </summary>
public class UIChatRequest
{
    /// <summary>
    /// 请求聊天记录
    /// </summary>
    public static void GetChatList()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.Chat, (int)UIChatCmd.GET_CHAT_LIST);
    }
}
