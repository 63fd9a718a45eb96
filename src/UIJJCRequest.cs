/// <summary>
/// 竞技场模块的请求
/// </summary>
public class UIJJCRequest
{
    /// <summary>
    /// 获取竞技场信息
    /// </summary>
    public static void GetArenaInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.JJC, (int)EJJCCmd.GET_ARENA_INFO);
    }
}
