/*
 * Role requests: each static method either posts a UI message or sends one role command through
 * GameSocket, and the class keeps no state. Requests whose reply the player must wait for
 * (creating a role, changing the icon or title) show the waiting indicator first. Ping and
 * EnterMainScene send without it.
 */
using UIFramework;

/// <summary>
/// 角色模块的请求
/// </summary>
public class UIRoleRequest
{
    /// <summary>
    /// 账号还没有角色：打开创建角色界面
    /// </summary>
    public static void CreateRole()
    {
        // This only opens the creation screen. The overload below sends the actual request.
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CreateRole);
    }

    public static void CreateRole(int type, string icon, string name)
    {
        UIWaiting.Show();
        UIRoleNetVo.CreatePlayerCVo cVo = new UIRoleNetVo.CreatePlayerCVo();
        cVo.type = type;
        cVo.icon = icon;
        cVo.name = name;
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.CREATE_PLAYER, cVo);
    }

    public static void Ping()
    {
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.PING);
    }

    public static void EnterMainScene()
    {
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.ENTER_MAIN_SCENE);
    }

    /// <summary>
    /// 断线重连上以后重新登录
    /// </summary>
    public static void ResetConnect()
    {
        // Logging in again is handed to the account module.
        UIAccountRequest.LoginToServer();
    }

    public static void ChangePlayerIcon(string icon)
    {
        UIWaiting.Show();
        UIRoleNetVo.ChangeIconCVo cVo = new UIRoleNetVo.ChangeIconCVo();
        cVo.icon = icon;
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.CHANGE_HEAD_ICON, cVo, true);
    }

    public static void ChangePlayerTitle(string title)
    {
        UIWaiting.Show();
        UIRoleNetVo.ChangeTitleCVo cVo = new UIRoleNetVo.ChangeTitleCVo();
        cVo.title = title;
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.CHANGE_TITLE, cVo, true);
    }
}
