/// <summary>
/// 奇迹噩梦模块的请求
/// </summary>
public class UIMiracleRequest
{
    /// <summary>
    /// 获取奇迹噩梦信息
    /// </summary>
    public static void GetMiracleInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.MIRACLE, (int)MiracleCmd.GET_MIRACLE_INFO);
    }
}
