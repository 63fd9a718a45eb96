/// <summary>
/// 公会模块的请求
/// </summary>
public class UIGuildRequest
{
    /// <summary>
    /// 公会事件列表
    /// </summary>
    public static void GetEventList()
    {
        // Each request here shows the waiting indicator, then sends a command with no body on the
        // UNION module. UIGuildReception hides the indicator again for replies outside initial
        // loading.
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.GET_EVENT_LIST);
    }

    /// <summary>
    /// 入会申请列表
    /// </summary>
    public static void GetApplyList()
    {
        UIWaiting.Show();
        // During initial loading, UIGuildReception reports this reply to
        // GameInitRequest.ReceptionData.
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.GET_APPLY_LIST);
    }

    /// <summary>
    /// 公会列表（未加入公会时）
    /// </summary>
    public static void GetGuildList()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.GET_UNION_LIST);
    }

    /// <summary>
    /// 自己公会的信息
    /// </summary>
    public static void GetGuildInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.GET_UNION_INFO);
    }

    /// <summary>
    /// 挑战公会boss（用玩家的出战队伍）
    /// </summary>
    public static void BattleBoss()
    {
        UIWaiting.Show();
        // No team data is sent with the command.
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.BATTLE_BOSS);
    }
}
