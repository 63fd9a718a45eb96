/*
 * Runs as a coroutine that requests the login notice from the server and stores the raw reply text
 * on the singleton.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 登录公告：从登录服务器取公告文本（各段用 "{-}" 分隔）
/// </summary>
public class LoginNoticeMgr : PureSingleton<LoginNoticeMgr>
{
    public string noticeData = string.Empty;

    public static IEnumerator UpdateNotice()
    {
        WWW www = new WWW(PathRule.ServerRootPath + "GetNotice");
        yield return www;
        // On an error noticeData keeps its previous value, which is empty until a fetch succeeds.
        if (string.IsNullOrEmpty(www.error))
        {
            instance.noticeData = www.text;
        }
        else
        {
            OutLog.Log("获取登录公告失败:" + www.error);
        }
        www.Dispose();
    }
}
