/// <summary>
/// 活动副本模块（ENetModule.ACTIVITY_FUBEN）的命令号，请求与回复同号
/// </summary>
public enum ECopyActivityCmd
{
    /// <summary>
    /// Fixed command numbers; renumbering them breaks the request and reply match.
    /// </summary>
    GET_FUBEN_INFO = 1, //获取活动副本信息
    ENTER_BATTLE = 2, //进入活动副本战斗
}
