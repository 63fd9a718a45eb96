/*
 * Holds the server list from the last fetch and picks the server to connect to. curServerVo tries
 * the server saved by name in the settings first, then the first recommended entry, then the first
 * listed one. It keeps that choice until a new value is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class ServerListDataMgr : PureSingleton<ServerListDataMgr>
{
    public ServerListVo serverListVo { get; set; }//serverList.json 的数据列表

    public List<ServerVo> serverList { get; set; }//所有服务器列表

    public bool updateServerResult
    {
        get { return serverList != null && serverList.Count > 0; }
    }

    private ServerVo _curServerVo;
    public ServerVo curServerVo
    {
        get
        {
            if (serverList == null)
            {
                return null;
            }
            if (_curServerVo == null)
            {
                string lastServerName = SettingData.setting.serverName;
                // This scans the whole list, so if names repeat, the last match wins.
                serverList.ForEach(server=>{
                    if(server.name == lastServerName)
                    {
                        _curServerVo = server;
                    }
                }); 
            }
            if (_curServerVo == null && serverListVo.recommend.Count > 0)
            {
                _curServerVo = serverListVo.recommend[0];
            }
            if (_curServerVo == null && serverList.Count > 0)
            {
                _curServerVo = serverList[0];
            }
            return _curServerVo;
        }
        set
        {
            _curServerVo = value;

        }
    }

    public string GetToServerName(ServerVo serverVo)
    {
        if (serverVo != null)
        {
            string stateText = serverVo.state == 0 ? Language.text("ui_login_whz") : Language.text("ui_login_zc");
            float load = 0;
            // A maxconnections of 0 leaves load at 0. For example, 850 of 1000 gives 0.85, at or
            // above 0.8, so the second load text is used; 500 of 1000 uses the first.
            if (serverVo.maxconnections != 0)
            {
                load = (float)serverVo.connections / serverVo.maxconnections;
            }
            // Servers in state 0 get no load text at all.
            string loadText = serverVo.state == 0 ? string.Empty : load < 0.8f ? Language.text("ui_login_lc") : Language.text("ui_login_bm");
            return stateText + serverVo.name + loadText;
        }
        return Language.text("ui_login_whz");
    }
}
