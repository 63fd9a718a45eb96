/*
 * Handles the account login panel: account login, visitor login, opening registration, and the
 * forgot-password flow. Account credentials are trimmed, validated and saved in SettingData before
 * LoginServerMgr.AccountLogin is called. Forgot-password saves the account name and asks the
 * server for the account's security question. On success it swaps this panel for the
 * change-password panel, passing the question as PanelData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UILoginAccountLogic : UIBaseLogic<UiLoginAccountPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = (GameObject a) =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.LoginAccount);
        };

        panel.OnForgetPsd = (GameObject a) =>
        {
            // Only the account name is needed here; GetBindQuestion reads it from SettingData, so
            // it must be stored before the coroutine starts.
            string username = panel.accountNameInput.value.Trim();
            if (!VerifyInputUtil.VerifyInput(username))
            {
                return;
            }
            SettingData.setting.accountName = username;

            Engine.Instance.StartCoroutine(GetBindQuestion());
        };

        panel.OnCreateAccount = (GameObject a) => {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.LoginAccount);
            // The mode value is unboxed by UICreateAccountPanel.InitData, which sets the title and
            // the confirm branch.
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CreateAccount, new PanelData(UIAccountCreatePanelType.CreateAccount));
        };

        panel.OnVisitorModel = (GameObject a) =>
        {
            // The visitor login sets only visitorName from the device identifier and leaves any
            // stored account name and password in place.
            SettingData.setting.visitorName = SystemInfo.deviceUniqueIdentifier;
            PureSingleton<LoginServerMgr>.instance.AccountLogin();
        };

        panel.OnLoginAccount = (GameObject a) =>
        {
            string username = panel.accountNameInput.value.Trim();
            string psw = panel.accountPsdInput.value.Trim();
            if (!VerifyInputUtil.VerifyInput(username, psw))
            {
                return;
            }

            /// 恢复访客账号为空
            SettingData.setting.visitorName = string.Empty;

            SettingData.setting.accountName = username;
            SettingData.setting.accountPw = psw;
            PureSingleton<LoginServerMgr>.instance.AccountLogin();
        };
    }

    IEnumerator GetBindQuestion()
    {
        UIWaiting.Show();
        // This is a GET request with the escaped name in the query string, unlike the POST
        // requests used for registering and changing the password.
        WWW www = new WWW(PathRule.ServerRootPath + "GetBindQuestion?name=" + WWW.EscapeURL(SettingData.setting.accountName));
        OutLog.Log("忘记密码，向服务器查询密码问题,URL=" + www.url);
        yield return www;
        UIWaiting.Hide();
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogWarning("Login failed " + www.error);
            UIDialog.Show("ui_charge_connection_timeout");
            yield break;
        }

        GetBindQuestionResult result = DataSynHelper.ToObject<GetBindQuestionResult>(www.text);

        // Only two error codes are treated as failures; any other value, or none, counts as
        // success and opens the change-password panel.
        if(result.error == "error_not_this_account")
        {
            UIDialog.Show("ui_usename_not_exist");
        }
        else if (result.error == "error_not_set_question"){

            UIDialog.Show("ui_error_not_set_question");
        }
        else
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.LoginAccount);
            // The question string becomes PanelData.data, which UIAccountChangePasswordPanel turns
            // back into text with ToString.
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.AccountChangePwd, new PanelData(result.question));
        }
    }

    public class GetBindQuestionResult
    {
        public string question;
        public string error;
    }
}
