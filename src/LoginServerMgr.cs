/*
 * Runs the HTTP account login and fetches the server list before the server panel opens.
 * AccountLogin starts LoadServerList, which waits for UseLogin to post the credentials and map the
 * reply text to loginState. Only LoginSuccess goes on: settings are saved, and UpdateServerList
 * fills ServerListDataMgr and the version bounds. Every other state shows its own dialog and
 * stops. If a server list is present, the client version is checked against the bounds and the
 * account view gives way to the server view; if not, the only dialog button quits.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UIFramework;

public class LoginServerMgr : PureSingleton<LoginServerMgr>
{
    public enum ELoginState
    {
        ConnectFailed = 0,
        LoginFailed = 1,
        LoginSuccess = 2,
        Usename_Not_Exist = 3,
        accout_locked = 4,
    }

    #region public
    /// <summary>
    /// Starts as ConnectFailed and is overwritten by each run of UseLogin; LoadServerList reads it
    /// right afterwards.
    /// </summary>
    public ELoginState loginState = ELoginState.ConnectFailed;
    #endregion

    /// <summary>
    /// Version bounds from the last server list that loaded. Both stay zero until a list arrives.
    /// </summary>
    private int minVersion, maxVersion;


    public void AccountLogin()
    {
        Engine.Instance.StartCoroutine(LoadServerList());
    }

    IEnumerator LoadServerList()
    {
        yield return Engine.Instance.StartCoroutine(UseLogin());

        if (loginState == ELoginState.LoginSuccess)
        {
            OutLog.Log("登陆成功");
            SettingData.SaveUserSetting();
            yield return Engine.Instance.StartCoroutine(UpdateServerList());//获取服务器列表
        }
        else if (loginState == ELoginState.ConnectFailed)
        {
            UIDialog.Show("ui_not_connect_server");
            yield break;
        }
        else if (loginState == ELoginState.LoginFailed)
        {
            UIDialog.Show("ui_error_invalid_password");
            yield break;
        }
        else if (loginState == ELoginState.Usename_Not_Exist)
        {
            UIDialog.Show("ui_usename_not_exist");
            yield break;
        }
        else if (loginState == ELoginState.accout_locked)
        {
            UIDialog.Show("ui_login_accout_locked");
            yield break;
        }

        // This is true only when the list holds at least one non-test server, so a failed or empty
        // fetch ends in the quit dialog.
        if (ServerListDataMgr.instance.updateServerResult)
        {
            // For example, with minVersion 5 and maxVersion 7, client 4 gets the forced prompt,
            // client 6 the optional one and client 7 neither. OpenAccount runs in all three cases.
            if (Engine.Instance.ClientVersion < minVersion)
            {
                UIDialog.ShowOneBtn("ui_version_update_compel", ShowNewVersion);
            }
            else if (Engine.Instance.ClientVersion < maxVersion)
            {
				UIDialog.ShowTwoBtn("ui_version_update_optional", delegate() 
				{	
					OutLog.Log("平台Cfg:" + Util.ToJson(BaseCfgHelper<PlatformCfgHelper, PlatformCfg>.instance.GetAllCfg()));
					OutLog.Log(string.Format("平台：{0},更新版本跳转URL：{1}",SDK.platformId, SDK.platformCfg.url));
                    Application.OpenURL(SDK.platformCfg.url);
				}, null);
            }
            OpenAccount();
        }
        else
        {
            UIDialog.ShowOneBtn("ui_not_connect_server", "ui_Confirm", Application.Quit);
        }
    }

    void OpenAccount()
    {
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.LoginAccount);
        MessageCenter.PostMessage(EMessage.Login_Account_Success);//账号登陆成功
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginServer);
    }

    void ShowNewVersion()
    {
        // The callback reopens this dialog before opening the link, so the prompt stays on screen
        // after every press.
        UIDialog.ShowOneBtn("检测到有新的版本，请前往更新", delegate() {
            ShowNewVersion();
            Application.OpenURL(SDK.platformCfg.url);
        });
    }

    public IEnumerator UseLogin()
    {
        UIWaiting.Show();
        //<ServerAddr>/UseLogin, POST platformId={平台ID}&user={用户名}&password={用户密码}

        WWW www = new WWW(PathRule.ServerRootPath + "UseLogin", Util.stringToBytes(GetHttpParam()));

        OutLog.Log("开始登陆,URL=" + PathRule.ServerRootPath + "UseLogin");
        yield return www;
        UIWaiting.Hide();

        // Transport errors become ConnectFailed. Any body text other than the three known strings
        // becomes LoginFailed.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("Login failed " + www.error);
            loginState = ELoginState.ConnectFailed;
            yield break;
        }
        OutLog.Log("登陆返回结果码：" + www.text);

        if (www.text == "success")
        {
            loginState = ELoginState.LoginSuccess;
        }
        else if (www.text == "usename_not_exist")
        {
            loginState = ELoginState.Usename_Not_Exist;
        }
        else if (www.text == "accout_locked")
        {
            loginState = ELoginState.accout_locked;
        }
        else
        {
            loginState = ELoginState.LoginFailed;
        }
    }

    public IEnumerator UpdateServerList()
    {
        UIWaiting.Show();
        WWW www = new WWW(PathRule.ServerRootPath + "GetServerList?version=" + Engine.Instance.ClientVersion + "&platform=" + SDK.platformId);
        yield return www;
        UIWaiting.Hide();

        // On failure the previous list and version bounds are left as they were.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogWarning("Load ServerList Failed " + www.error);
            yield break;
        }

        ServerListVo serverListVo = Util.ToObject<ServerListVo>(www.text);

        ServerListDataMgr.instance.serverListVo = serverListVo;
        ServerListDataMgr.instance.serverList = new List<ServerVo>();
        // Only entries whose test value is 0 are kept, recommended ones first and then common
        // ones; a server listed in both is added twice.
        for (int i = 0; i < serverListVo.recommend.Count; i++)
        {
            if (serverListVo.recommend[i].test == 0)
            {
                ServerListDataMgr.instance.serverList.Add(serverListVo.recommend[i]);
            }
        }
        for (int i = 0; i < serverListVo.common.Count; i++)
        {
            if (serverListVo.common[i].test == 0)
            {
                ServerListDataMgr.instance.serverList.Add(serverListVo.common[i]);
            }
        }
        minVersion = serverListVo.minVersion;
        maxVersion = serverListVo.maxVersion;
    }

    private string GetHttpParam()
    {
        // A saved visitor name switches to visitor login: user and password are sent empty, and
        // the name goes in visitor_name.
        bool isVisitor = !string.IsNullOrEmpty(SettingData.setting.visitorName);
        return string.Format("platformId={0}&user={1}&password={2}&device={3}&visitor_name={4}", SDK.platformId,
             isVisitor ? string.Empty : WWW.EscapeURL(SettingData.setting.accountName),
             isVisitor ? string.Empty : WWW.EscapeURL(SettingData.setting.accountPw),
             UnityEngine.SystemInfo.deviceUniqueIdentifier, SettingData.setting.visitorName);
    }
}
