/// <summary>
/// Reports a saved account when the name and password both have at least six characters, or when a
/// visitor name exists.
/// </summary>
public class UIAccountMgr : PureSingleton<UIAccountMgr>
{
    //客户端的账号是否保存了--客户端概念
    public bool hasAccount
    {
        get
        {
            return (SettingData.setting.accountName.Length >= 6 && SettingData.setting.accountPw.Length >= 6) || !string.IsNullOrEmpty(SettingData.setting.visitorName);
        }
    }
}
