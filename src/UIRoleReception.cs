/*
 * Handles replies and pushes for the role module. Most cases check the result and show a tip on
 * failure, then update PlayerData or the socket. Icon and title changes take the new value from
 * the request the client sent. Parameter pushes compare the old and new levels and post refresh
 * messages only for the levels that changed.
 */
using UIFramework;

/// <summary>
/// 角色模块的回复和推送
/// </summary>
public class UIRoleReception : NetBaseReception<UIRoleReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Unlike the other receptions this ignores the login flags, so any reply below 10000
        // closes the waiting box, even during login.
        if (mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        switch ((ERoleCmd)mCmd)
        {
            case ERoleCmd.CREATE_PLAYER:
                {
                    UIRoleNetVo.CreatePlayerSVo svo = json.ToObject<UIRoleNetVo.CreatePlayerSVo>();
                    if (svo.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(svo.result);
                        return;
                    }
                    TDGAMission.OnCompleted("创建角色");
                    PlayerData.instance.SetPlayerBaseVo(svo.playerBaseSVo);
                    // The player data is stored before AccountSuccess, so the login flow that
                    // follows reads the new character.
                    GameInitRequest.AccountSuccess();
                }
                break;
            case ERoleCmd.PING:
                {
                    UIRoleNetVo.PingSVo svo = json.ToObject<UIRoleNetVo.PingSVo>();
                    // There is no result check; serviceTime is the clock that countdowns such as
                    // the sweep rows use.
                    TimerManager.serviceTime = svo.serviceTime;
                }
                break;
            case ERoleCmd.ENTER_MAIN_SCENE:
                {
                    CommonResult svo = json.ToObject<CommonResult>();
                    if (svo.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(svo.result);
                    }
                }
                break;
            case ERoleCmd.NOTIFY_LOGIN_UDLINE:
                {
                    //账号在别处登录：断开（不重连），确认后回到登录界面
                    GameSocket.Instance.Disconnect();
                    // The two arguments are the text keys for the message and the button;
                    // confirming calls UILoginMgr.CompelLogout.
                    UIDialog.ShowOneBtn("ui_login_udline", "ui_Confirm", UILoginMgr.CompelLogout);
                }
                break;
            case ERoleCmd.CHANGE_HEAD_ICON:
                {
                    CommonResult svo = json.ToObject<CommonResult>();
                    if (svo.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(svo.result);
                        return;
                    }
                    PlayerData.playerVo.icon = clientJson.ToObject<UIRoleNetVo.ChangeIconCVo>().icon;
                    MessageCenter.PostMessage(EMessage.Setting_ChangeIcon);
                }
                break;
            case ERoleCmd.CHANGE_TITLE:
                {
                    CommonResult svo = json.ToObject<CommonResult>();
                    if (svo.result != EResultCode.Success)
                    {
                        NetResultCode.TipResult(svo.result);
                        return;
                    }
                    PlayerData.playerVo.title = clientJson.ToObject<UIRoleNetVo.ChangeTitleCVo>().title;
                    // Posts the same message as the icon change, so listeners refresh for either
                    // change.
                    MessageCenter.PostMessage(EMessage.Setting_ChangeIcon);
                }
                break;
            case ERoleCmd.ROLE_PARAM_CHANGE:
                {
                    UIRoleNetVo.RoleParamChangeSVo svo = json.ToObject<UIRoleNetVo.RoleParamChangeSVo>();
                    PlayerVo player = PlayerData.playerVo;
                    // The comparison happens before the fields are overwritten. For example,
                    // stored level 9 and pushed level 10 posts Level_Refresh, while an exp-only
                    // push posts nothing; any difference, even a drop, counts as a change.
                    bool levelUp = player.level != svo.level;
                    bool vipUp = player.vipLevel != svo.vipLevel;
                    player.level = svo.level;
                    player.exp = svo.exp;
                    player.vipLevel = svo.vipLevel;
                    player.vipExp = svo.vipExp;
                    if (levelUp)
                    {
                        MessageCenter.PostMessage(EMessage.Level_Refresh);
                    }
                    if (vipUp)
                    {
                        MessageCenter.PostMessage(EMessage.VIPLevel_Refresh);
                    }
                }
                break;
        }
    }
}
