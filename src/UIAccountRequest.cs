/*
 * Builds the client requests for the account module and sends them over GameSocket. Each call
 * shows the waiting indicator first, and UIAccountReception hides it when the reply arrives.
 * GetAccountVo builds the login body from the saved settings.
 */
using UnityEngine;

public class UIAccountRequest
{
    public static void LoginToServer()
    {
        var cVo = GetAccountVo();
        Debug.Log("--------" + cVo.user);
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.Account, (int)EAccountCmd.Login, cVo);
    }

    public static void LoginOut()
    {
        UIWaiting.Show();
        // The logout request carries no body.
        GameSocket.SendMessage(ENetModule.Account, (int)EAccountCmd.LOGIN_OUT, null);
    }

    public static UILoginAccountCVo GetAccountVo()
    {
        // The device field joins the client version, the operating system and the device ID with
        // '|'.
        return new UILoginAccountCVo()
        {
            platformId = SDK.platformId,
            user = SettingData.setting.accountName,
            password = SettingData.setting.accountPw,
            device = Engine.Instance.ClientVersion + "|" + SystemInfo.operatingSystem + "|" + SystemInfo.deviceUniqueIdentifier,
            visitor_name = SettingData.setting.visitorName
        };
    }

    public static void BindAccountQuestion(string question, string answer)
    {
        UIWaiting.Show();
        UILoginBindQuestionCVo cVo = new UILoginBindQuestionCVo();
        cVo.question = question;
        cVo.answer = answer;
        GameSocket.SendMessage(ENetModule.Account, (int)EAccountCmd.BIND_QUESTION, cVo);
    }

    public static void BindAccount(string name, string newpass)
    {
        UIWaiting.Show();
        UILoginBindAccountCVo cVo = new UILoginBindAccountCVo()
        {
            name = name,
            password = newpass
        };
        GameSocket.SendMessage(ENetModule.Account, (int)EAccountCmd.BIND_ACCOUNT, cVo);
    }

    public static void ChangePassword(string oldPassword, string newpass)
    {
        UIWaiting.Show();
        UILoginChangePasswordCVo cVo = new UILoginChangePasswordCVo()
        {
            oldPassword = oldPassword,
            newPassword = newpass
        };
        GameSocket.SendMessage(ENetModule.Account, (int)EAccountCmd.CHANG_PASSWORD, cVo);
    }

    public static void SetLanguage(SettingInfo.Langulage language)
    {
        UIWaiting.Show();
        SetLanguageCVo cVo = new SetLanguageCVo();
        // The enum is sent as its int value.
        cVo.languageType = (int)language;
        GameSocket.SendMessage(ENetModule.Account, (int)EAccountCmd.SET_LANGUAGE, cVo);
    }
}
