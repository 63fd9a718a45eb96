/// <summary>
/// 副本模块（ENetModule.Copy）的命令号，请求与回复同号
/// </summary>
public enum ECopyCmd
{
    /// <summary>
    /// These numbers are fixed command codes, not positions: there is no 2, and the values must not
    /// be renumbered to close the gap.
    /// </summary>
    ENTER_FUBEN = 1, //进入副本
    GET_FUBEN_INFO = 3, //取得副本信息
    REFESH_BRANCH = 4, //刷新支线
    FUBEN_SWEEP = 5, //扫荡
    GET_STAR_REWARD = 6, //领取星级奖励
    BUY_FUBEN_COUNTS = 7, //购买副本次数
    RESET_FUBEN = 8, //重置支线
}
