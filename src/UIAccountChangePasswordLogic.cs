/*
 * Drives the change-password panel opened from the forgot-password flow. Confirm checks that the
 * two new passwords match and pass VerifyInputUtil, then posts account name, security answer and
 * new password to the server's ChangePassword endpoint in a coroutine. The reply's error code
 * picks the dialog to show. Closing clears all three inputs and returns to the account login
 * panel.
 */
using System;
using System.Collections;
using UIFramework;
using UnityEngine;

public class UIAccountChangePasswordLogic : UIBaseLogic<UIAccountChangePasswordPanel>
{
    protected override void InitPanel()
    {
        // The inputs are cleared here so a reopened panel does not show the previous answer or
        // password.
        panel.OnClose = go =>
        {
            panel.InputAnswer.value = string.Empty;
            panel.InputPsw.value = string.Empty;
            panel.InputPsw2.value = string.Empty;
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.AccountChangePwd);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginAccount);
        };

        panel.OnConfirm = go =>
        {
            // CompareTo returns 0 only for equal strings, so any difference stops here before
            // VerifyInput runs.
            if (panel.InputPsw.value.CompareTo(panel.InputPsw2.value) != 0)
            {
                UIDialog.Show("ui_password_different");
                return;
            }
            if (VerifyInputUtil.VerifyInput(panel.InputPsw.value, panel.InputPsw2.value))
            {
                // The coroutine runs on Engine.Instance rather than on this panel.
                Engine.Instance.StartCoroutine(Changepassword());
            }
        };
    }

    IEnumerator Changepassword()
    {
        UIWaiting.Show();
        // Passing a byte body makes WWW send a POST, and each field is URL-escaped first so '&' or
        // '=' in an answer cannot break the form.
        WWW www = new WWW(PathRule.ServerRootPath + "ChangePassword", Util.stringToBytes(string.Format("name={0}&answer={1}&password={2}", WWW.EscapeURL(SettingData.setting.accountName), WWW.EscapeURL(panel.InputAnswer.value), WWW.EscapeURL(panel.InputPsw.value))));
        OutLog.Log("忘记密码，向服务器查询密码问题,URL=" + PathRule.ServerRootPath + "ChangePassword");
        yield return www;
        UIWaiting.Hide();
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogWarning("Login failed " + www.error);
            UIDialog.Show("ui_charge_connection_timeout");
            yield break;
        }
        ChangePasswordResult result = DataSynHelper.ToObject<ChangePasswordResult>(www.text);

        // Only "error_answer" and "success" get a dialog; any other code leaves the panel open
        // with no feedback.
        if (result.error == "error_answer")
        {

            UIDialog.Show("ui_error_answer");
        }
        else if (result.error == "success")
        {
            UIDialog.Show("ui_change_success");
            // On success only this panel is hidden; unlike OnClose, no other view is opened.
            this.Hide();
        }
    }

    public class ChangePasswordResult
    {
        public string error;
    }
}
