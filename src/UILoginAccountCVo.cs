/*
 * Request bodies for the account module's login, account binding, security question and password
 * change commands.
 */
using UnityEngine;

//账号登陆
public class UILoginAccountCVo
{
    public string user;
    public string password;
    /// <summary>
    /// GetAccountVo fills this with the client version, OS and device ID, joined by '|'.
    /// </summary>
    public string device;
    public string visitor_name;
	public int platformId;
}

//绑定账号
public class UILoginBindAccountCVo
{
    public string name;
    public string password;
}

//设置密保
public class UILoginBindQuestionCVo
{
    public string question;
    public string answer;
}

//修改密码
public class UILoginChangePasswordCVo
{
    public string oldPassword;
    public string newPassword;
}
