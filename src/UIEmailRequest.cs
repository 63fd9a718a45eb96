/// <summary>
/// 邮件模块的请求
/// </summary>
public class UIEmailRequest
{
    /// <summary>
    /// 获取邮件列表
    /// </summary>
    public static void GetEmailList()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.EMAIL, (int)EmailCmd.GET_EMAIL_LIST);
    }
}
