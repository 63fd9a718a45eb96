/// <summary>
/// 账号模块（ENetModule.Account）的命令号
/// </summary>
public enum EAccountCmd
{
    /// <summary>
    /// The values are the command numbers themselves, so they must not be renumbered.
    /// </summary>
    Login = 1,          //登录游戏服务器
    LOGIN_OUT = 2,      //登出
    BIND_ACCOUNT = 3,   //游客绑定账号
    BIND_QUESTION = 4,  //设置密保问题
    CHANG_PASSWORD = 5, //修改密码
    SET_LANGUAGE = 6,   //设置语言
}
