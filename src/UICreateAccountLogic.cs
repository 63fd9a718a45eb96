/*
 * Serves the create-account panel in two modes chosen by the opener's PanelData: registering a new
 * account or binding the current one. Confirm validates the account and password, checks that both
 * passwords match, and stores the credentials in SettingData before branching. Bind mode hands off
 * to UIAccountRequest.BindAccount. Create mode clears the visitor name and posts to the UseRegist
 * endpoint; if registration succeeds, it hides the panel and logs in through LoginServerMgr.
 */
using UIFramework;
using System.Collections;
using UnityEngine;

public class UICreateAccountLogic : UIBaseLogic<UICreateAccountPanel>
{
    public override void Show(EPanelID mPanelId, PanelData mData = null)
    {
        base.Show(mPanelId, mData);
        // The mission label started here is marked completed only in the createsuccess branch of
        // UseRegist.
        TDGAMission.OnBegin("注册帐号");
    }

    protected override void InitPanel()
    {
        panel.OnBind = go =>
        {
            // The format check runs before the match check, so a malformed account is reported
            // even if the passwords also differ.
            if (!VerifyInputUtil.VerifyInput(panel.InputAc.value, panel.InputPsw.value))
            {
                return;
            }


            if (panel.InputPsw.value.CompareTo(panel.InputPsw2.value) != 0)
            {
                UIDialog.Show("ui_password_different");
                return;
            }


            // The credentials are saved before any request is made, so they stay in SettingData
            // even if registration or binding fails.
            SettingData.setting.accountName = panel.InputAc.value;
            SettingData.setting.accountPw = panel.InputPsw.value;


            switch (panel.curType)
            {
                case UIAccountCreatePanelType.Bind:
                    UIAccountRequest.BindAccount(SettingData.setting.accountName, SettingData.setting.accountPw);
                    break;
                // Any type other than Bind, including an unexpected one, falls through to
                // registration.
                case UIAccountCreatePanelType.CreateAccount:
                default:
                    // This clears visitorName just as UILoginAccountLogic does before an account
                    // login, so the later AccountLogin is not in visitor mode.
                    SettingData.setting.visitorName = string.Empty;
                    Engine.Instance.StartCoroutine(UseRegist());
                    break;
            }
        };

        panel.OnClose = go =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.CreateAccount);
            switch (panel.curType)
            {
                // Only in create mode does closing return to the login panel; in bind mode the
                // panel simply closes.
                case UIAccountCreatePanelType.CreateAccount:
                    MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginAccount);
                    break;
                default:
                    break;
            }
        };
    }


    public IEnumerator UseRegist()
    {
        UIWaiting.Show();
        WWW www = new WWW(PathRule.ServerRootPath + "UseRegist", Util.stringToBytes(string.Format("user={0}&password={1}&platformId={2}", WWW.EscapeURL(SettingData.setting.accountName), WWW.EscapeURL(SettingData.setting.accountPw), SDK.platformId)));

        OutLog.Log("开始注册,URL=" + PathRule.ServerRootPath + "UseRegist");

        yield return www;

        UIWaiting.Hide();

        if (!string.IsNullOrEmpty(www.error))
        {
            // The WWW is disposed on both the error path and the success path, after its text has
            // been read.
            www.Dispose();
            UIDialog.Show("ui_not_connect_server");
            yield break;
        }

        RegistResult result = DataSynHelper.ToObject<RegistResult>(www.text);
        www.Dispose();

        // Each known error code has its own dialog; an unrecognised code shows nothing and the
        // panel stays open.
        if (result.error == "usename_exist")
        {
            UIDialog.Show("ui_usename_exist");
        }
        else if (result.error == "invalid_use_or_password")
        {
            UIDialog.Show("ui_invalid_use_or_password");

        }
        else if (result.error == "createsuccess")
        {
            TDGAMission.OnCompleted("注册帐号");
            this.Hide();
            // The login uses the accountName and accountPw stored by OnBind before this request.
            PureSingleton<LoginServerMgr>.instance.AccountLogin();
        }

        yield break;
    }

    #region 子类

    public class RegistResult
    {
        public string error;
    }

    /// <summary>
    /// The enum names the same three result codes that UseRegist compares as strings.
    /// </summary>
    public enum ECreateState
    {
        usename_exist,
        invalid_use_or_password,
        createsuccess
    }
    #endregion
}
