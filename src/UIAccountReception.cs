/*
 * Handles replies from the server's account module. ProcessNetMessage parses the JSON into the
 * reply type for each command; any result other than Success shows that code's tip and stops. A
 * successful login sends a player without a role to role creation. Otherwise it stores the role
 * and hands off to GameInitRequest.AccountSuccess. The other commands update account flags, show a
 * confirmation or force a logout, and commands outside the switch are ignored.
 */
using UnityEngine;
using UIFramework;

public class UIAccountReception : NetBaseReception<UIAccountReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // This runs before the switch so the indicator shown by every UIAccountRequest call
        // closes, even on failure or an unknown command.
        UIWaiting.Hide();
        switch ((EAccountCmd)mCmd)
        {
            case EAccountCmd.Login:
                {
                    UILoginAccountSVo svo = Util.ToObject<UILoginAccountSVo>(json);
                    if (svo.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(svo.result);
                        return;
                    }

                    // Settings are saved only after the server accepts the login.
                    SettingData.SaveUserSetting();
                    Debug.Log("登陆成功---");

                    PlayerData.instance.SetAccountVo(svo); //记录账号信息

                    // A null role means the account has none yet. The login panels close and role
                    // creation starts, and AccountSuccess is left for later.
                    if (svo.playerBaseSVo == null)
                    {
                        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.LoginServer);
                        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.LoginAccount); //关闭账号界面
                        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.LoginUpdateLog);
                        UIRoleRequest.CreateRole();
                        break;
                    }
                    PlayerData.instance.SetPlayerBaseVo(svo.playerBaseSVo);
                    GameInitRequest.AccountSuccess();
                }
                break;
            case EAccountCmd.BIND_QUESTION:
                {
                    UILoginBindQuestionSVo svo = Util.ToObject<UILoginBindQuestionSVo>(json);
                    if (svo.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(svo.result);
                        return;
                    }
                    TDGAUtil.OnRecordTalkingData(svo);
                    UIDialog.Show("ui_set_success");

                    // Updates the cached account locally instead of fetching it again.
                    PlayerData.accountVo.unbindQuestion = false;
                    MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.AccountQuestion);
                }
                break;
            case EAccountCmd.CHANG_PASSWORD:
                {
                    UILoginChangePasswordSVo svo = Util.ToObject<UILoginChangePasswordSVo>(json);
                    if (svo.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(svo.result);
                        return;
                    }
                    UIDialog.Show("ui_change_success");
                }
                break;
            case EAccountCmd.BIND_ACCOUNT:
                {
                    UILoginBindAccountSVo svo = Util.ToObject<UILoginBindAccountSVo>(json);
                    if (svo.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(svo.result);
                        return;
                    }
                    TDGAUtil.OnRecordTalkingData(svo);
                    UIDialog.Show("ui_bind_success");

                    MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.CreateAccount);

                    // The account stops counting as a visitor once it is bound.
                    PlayerData.accountVo.visitor = false;
                }
                break;
            case EAccountCmd.LOGIN_OUT:
                {
                    CommonResult svo = Util.ToObject<CommonResult>(json);
                    if (svo.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(svo.result);
                        return;
                    }
                    UILoginMgr.CompelLogout();
                }
                break;
            // Only a failure is reported; a success changes nothing here.
            case EAccountCmd.SET_LANGUAGE:
                {
                    CommonResult svo = Util.ToObject<CommonResult>(json);
                    if (svo.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(svo.result);
                        return;
                    }
                }
                break;
        }
    }
}
