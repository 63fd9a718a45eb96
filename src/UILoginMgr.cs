/*
 * Static entry points for logging in to the game server and for ending the session. CompelLogout
 * disconnects and clears socket data, connection and game flags, the waiting indicator, registered
 * data managers and player data. It then destroys all panels and loads the login scene. Only after
 * that does it post Open_View for LoginServer, so the server panel opens in the freshly loaded
 * scene.
 */
using UIFramework;
using UnityEngine;

/// <summary>
/// 游戏服务器登录和强制登出
/// </summary>
public static class UILoginMgr
{
    /// <summary>
    /// 连上游戏服务器后登录（账号模块 Login）
    /// </summary>
    public static void Login()
    {
        UIAccountRequest.LoginToServer();
    }

    /// <summary>
    /// 登出（或被顶号）：断开连接，清掉玩家数据和所有界面，回到选服登录界面
    /// </summary>
    public static void CompelLogout()
    {
        GameSocket.Instance.Disconnect();
        GameSocket.Instance._clientDataDic.Clear();
        GameConnect.isResetConnect = false;
        UIMainCityDataMgr.isGameing = false;
        UIWaiting.Hide();
        PureSingleton<DisposeDataMgr>.instance.DisposeAll();
        PlayerData.instance.SetPlayerBaseVo(null);
        PlayerData.instance.SetAccountVo(null);
        UIManager.Instance.DestoryAllPanel(true);
        Application.LoadLevel(SceneRule.Login);
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginServer);
    }
}
