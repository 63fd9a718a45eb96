/*
 * Keeps the game socket running and handles losing and regaining the server connection. Update
 * pumps GameSocket every frame and turns an IOException into Relogin. Relogin clears the socket's
 * client data, sets isResetConnect, disconnects and offers a reconnect dialog. ConnectToServer
 * connects to the current server, and the outcome comes back through NotifyConnectionResult, which
 * hands it on to ConnectionResult. A successful reconnect with a loaded player resumes the
 * session, while any other success starts a fresh login.
 */
using UIProtocol;

public class GameConnect
{
    /// <summary>
    /// Set by Relogin and cleared after any successful connection, so only the first success after
    /// a drop takes the resume path.
    /// </summary>
    public static bool isResetConnect = false; //是否重连接

    public static void Update()
    {
        //以防玩家发数据性外挂
        try
        {
            GameSocket.Instance.Update();
        }
        catch (System.IO.IOException e)
        {
            UnityEngine.Debug.Log("数据包出错，重新登陆:" + e.Message);
            Relogin();
        }
    }


    public static void LoginFail()
    {
        UIDialog.ShowOneBtn("ui_not_connect_server", "ui_Confirm", ConnectToServer);
    }

    /// <summary>
    /// 断线重连接或连接
    /// </summary>
    public static void Relogin()
    {
        GameSocket.Instance._clientDataDic.Clear();

        isResetConnect = true;
        GameSocket.Instance.Disconnect();
        UIWaiting.Hide();
        UIDialog.ShowOneBtn("ui_connect_break", "ui_Confirm", ConnectToServer);
    }

    public static void ConnectToServer()
    {
        UIWaiting.Show();
        ServerVo serverVo = ServerListDataMgr.instance.curServerVo;
        if (serverVo != null)
        {
            GameSocket.Instance.BeginConnect(serverVo.ip, serverVo.port);
        }
    }

    public static void NotifyConnectionResult(bool result, string why)
    {
        // The why text is not passed on; TimerManager makes a single call to ConnectionResult with
        // the flag one frame later.
        TimerManager.instance.DoFrameOnce<bool>(1, ConnectionResult, false, result);
    }

    static void ConnectionResult(bool result)
    {
        if (result)
        {
            UnityEngine.Debug.Log("连接成功");
            UIWaiting.Hide();
            if (isResetConnect && PlayerData.playerVo != null)
            {
                UIRoleRequest.ResetConnect();
            }
            else
            {
                if (!SDK.isMyAccount)
                {
                    UILoginMgr.Login();
                }
                else
                {
                    UILoginMgr.Login();
                }
            }
            isResetConnect = false;
        }
        else
        {
            UIWaiting.Hide();
            // Only while isGameing is set does the failure dialog's button retry through
            // ConnectToServer; before that it only closes the dialog.
            if (UIMainCityDataMgr.isGameing)
            {
                UIDialog.ShowOneBtn("ui_not_connect_server", "ui_Confirm", ConnectToServer);
            }
            else
            {
                UIDialog.ShowOneBtn("ui_not_connect_server", "ui_Confirm");
            }
        }
    }
}
