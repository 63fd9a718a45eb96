/*
 * Reply bodies for the account module; UIAccountReception uses the other fields only when result
 * is Success.
 */
using UnityEngine;

public class UILoginAccountSVo
{
    public EResultCode result;
    public string lock_date;
    public int account_id;
    public bool visitor;
    public bool unbindQuestion;
    /// <summary>
    /// Null when the account has no role yet; that case sends the player to role creation.
    /// </summary>
    public PlayerVo playerBaseSVo;
}

//绑定账号结果
public class UILoginBindAccountSVo
{
    public EResultCode result;
}

//绑定密保结果
public class UILoginBindQuestionSVo
{
    public EResultCode result;
}

//修改密码结果
public class UILoginChangePasswordSVo
{
    public EResultCode result;
}
