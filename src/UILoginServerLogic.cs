/*
 * Drives the server selection panel, wiring its buttons to the login state in LoginServerMgr and
 * the server list in ServerListDataMgr. Every Show refreshes the server name. Only a first Show
 * posts the update notice and then either starts account login or opens the account panel. Opening
 * the server list and entering the game are both gated by IsLoginSuccess. The shown name is also
 * refreshed whenever Login_Account_Success is posted while the panel's observer is registered.
 */
using System.Collections.Generic;
using UIFramework;

/// <summary>
/// 服务器界面逻辑（EPanelID.LoginServer，由 GameLogin 和 LoginServerMgr.OpenAccount 打开）。
/// 第一次显示时打开登录公告，有保存的账号就自动登录，否则打开账号界面。
/// </summary>
public class UILoginServerLogic : UIBaseLogic<UiLoginServerPanel>
{
    public override void Show(EPanelID mPanelId, PanelData mData = null)
    {
        // IsShow is read before base.Show, so the check uses the state from before this call. A
        // repeat Show while already shown only refreshes the name.
        bool isFirstShow = !IsShow;
        base.Show(mPanelId, mData);
        RefreshServerName();
        if (!isFirstShow)
        {
            return;
        }
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginUpdateLog);
        if (UIAccountMgr.instance.hasAccount)
        {
            PureSingleton<LoginServerMgr>.instance.AccountLogin();
        }
        else
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginAccount);
        }
    }

    protected override void InitPanel()
    {
        panel.OnServerBtn = go =>
        {
            if (!IsLoginSuccess())
            {
                return;
            }
            List<string> names = new List<string>();
            // Display names are built in serverList order, so the index passed to OnSelectServer
            // maps straight back into serverList.
            ServerListDataMgr.instance.serverList.ForEach(vo => names.Add(ServerListDataMgr.instance.GetToServerName(vo)));
            panel.ShowServerList(names);
        };

        panel.OnSelectServer = index =>
        {
            ServerVo serverVo = ServerListDataMgr.instance.serverList[index];
            // The chosen server becomes current, and its name goes into the settings that
            // OnEnterBtn saves before connecting.
            ServerListDataMgr.instance.curServerVo = serverVo;
            SettingData.setting.serverName = serverVo.name;
            panel.HideServerList();
            RefreshServerName();
        };

        panel.OnCloseList = go => panel.HideServerList();

        panel.OnAccountBtn = go =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginAccount);
        };

        panel.OnEnterBtn = go =>
        {
            if (!IsLoginSuccess())
            {
                return;
            }
            // Settings, including the chosen server name, are saved before the connection to the
            // server starts.
            SettingData.SaveUserSetting();
            GameConnect.ConnectToServer();
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Login_Account_Success, RefreshServerName);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Login_Account_Success, RefreshServerName);
        };
    }

    /// <summary>
    /// 账号还没有登录成功时打开账号界面
    /// </summary>
    bool IsLoginSuccess()
    {
        // Both the account login and the server list update must have succeeded. Otherwise the
        // account panel is opened and the caller stops.
        if (PureSingleton<LoginServerMgr>.instance.loginState == LoginServerMgr.ELoginState.LoginSuccess && ServerListDataMgr.instance.updateServerResult)
        {
            return true;
        }
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginAccount);
        return false;
    }

    void RefreshServerName()
    {
        panel.SetServerName(ServerListDataMgr.instance.GetToServerName(ServerListDataMgr.instance.curServerVo));
    }
}
