/// <summary>
/// 护送模块的请求
/// </summary>
public class UIEscortRequest
{
    /// <summary>
    /// 请求护送车信息
    /// </summary>
    public static void GetConvoyInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.CONVOY, (int)UIEscortCmd.GET_CONVOY_INFO);
    }
}
