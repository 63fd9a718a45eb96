/*
 * Drives the login screen end to end through GameRun helpers against running test servers. Each
 * test starts from the server panel that AtLoginScreen reaches, types into named inputs, clicks
 * named buttons and waits with RunUntil for panels, dialogs or login messages. A login is detected
 * by counting Login_Account_Success messages: a handler added once increments logins, and each
 * login click first records loginsBefore, so WaitLoggedIn accepts only a login that came after
 * that click. Tests that change server accounts, saved settings or data files put them back in
 * finally blocks, because the others expect tester with password 123456.
 */
using System;
using System.IO;
using System.Net.Http;
using UIFramework;
using UnityEngine;
using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
    // The login screen — notice, account login over HTTP, server choice, register, forgotten password.
    public class LoginTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Boot and AtLoginScreen run before every
        /// test and each starts on the server panel.
        /// </summary>
        public LoginTests()
        {
            Boot();
            AtLoginScreen();
        }

        [Fact]
        public void Notice_ShowsItsSections_DontShowAgainKeepsItHiddenToday()
        {
            // The notice text arrives asynchronously, so the test waits for it before reopening
            // the panel with that text.
            Assert.True(RunUntil(() => !string.IsNullOrEmpty(LoginNoticeMgr.instance.noticeData)), "no notice fetched");
            // A lastShowDay of 0 never matches today, so the panel may open even if an earlier run
            // hid it for today.
            SettingData.setting.lastShowDay = 0;
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.LoginUpdateLog);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginUpdateLog);
            Run(0.2f);

            Assert.StartsWith("欢迎来到测试服", Label("LoginUpdateLog/Scroll View/Log1"));
            Assert.StartsWith("更新内容", Label("LoginUpdateLog/Scroll View/Log2"));
            Assert.StartsWith("温馨提示", Label("LoginUpdateLog/Scroll View/Log3"));

            // The toggle is clicked only when it is off, because clicking a checked toggle would
            // clear it.
            if (!Find("LoginUpdateLog/Toggle").GetComponent<UIToggle>().value)
                Click("LoginUpdateLog/Toggle");
            Click("LoginUpdateLog/ConfirmBtn");
            Assert.False(Showing(EPanelID.LoginUpdateLog));
            // Confirming with the toggle on stores today as a yyyyMMdd number, and the reopen
            // below is checked against it.
            Assert.Equal(int.Parse(DateTime.Now.ToString("yyyyMMdd")), SettingData.setting.lastShowDay);

            // A second open on the same day is refused, so the panel stays hidden.
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginUpdateLog);
            Run(0.1f);
            Assert.False(Showing(EPanelID.LoginUpdateLog));
        }

        [Fact]
        public void AccountLogin_WrongPasswordShowsItsDialog_RightOneShowsTheServer()
        {
            // A failed login keeps the account panel open beneath its dialog.
            LogInAs("tester", "wrong123");
            WaitDialog(Language.text("ui_error_invalid_password"));
            Assert.True(Showing(EPanelID.LoginAccount));

            LogInAs("tester", "123456");
            WaitLoggedIn();
            Assert.False(Showing(EPanelID.LoginAccount));
            Assert.Equal("tester", SettingData.setting.accountName);
            // After login, the server panel shows the name of the current server held by
            // ServerListDataMgr.
            Assert.Contains(ServerListDataMgr.instance.curServerVo.name, Label("LoginServer/Center/ServerName"));
        }

        [Fact]
        public void ServerChoice_PickTheSecondServer_EnterSavesItAndLogsInToTheGameServer()
        {
            LogInAs("tester", "123456");
            WaitLoggedIn();

            Click("LoginServer/Center/ServerBtn");
            Assert.Contains("1区 星辰", Label("LoginServer/ServerList/Grid/Server0/Label"));
            // Picking a server closes the list and makes that server current, both in
            // ServerListDataMgr and on the panel label.
            Click("LoginServer/ServerList/Grid/Server1");
            Assert.Null(Find("LoginServer/ServerList"));
            Assert.Equal("2区 明月", ServerListDataMgr.instance.curServerVo.name);
            Assert.Contains("2区 明月", Label("LoginServer/Center/ServerName"));

            Replies("login-newrole.json");
            Click("LoginServer/Center/EnterBtn");
            // The chosen server is read from UserSetting.json right after the click, so it must
            // already be saved before the game server answers.
            string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, "UserSetting.json"));
            Assert.Equal("2区 明月", DataSynHelper.ToObject<SettingInfo>(saved).serverName);
            // the game server's login reply closes the login screen
            Assert.True(RunUntil(() => !Showing(EPanelID.LoginServer), 10), Screen());
        }

        [Fact]
        public void Register_NewAccountLogsIn_EvenAfterAVisitorLogin()
        {
            // A saved visitor name equal to this device's id stands for an earlier visitor login;
            // registering must clear it, as asserted below.
            SettingData.setting.visitorName = SystemInfo.deviceUniqueIdentifier;
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginAccount);
            Click("LoginAccount/Center/GetNewPsd");
            Assert.False(Showing(EPanelID.LoginAccount));
            Assert.Equal(Language.text("ui_account_CreateTitle"), Label("CreateAccount/Title/Label"));

            // The last six digits of the tick count give a fresh name on each run; a remainder of
            // 42 gives "new000042".
            string name = "new" + (DateTime.Now.Ticks % 1000000).ToString("D6");
            Type("CreateAccount/Center/Center/InputAc", name);
            Type("CreateAccount/Center/Center/InputPsw", "abc123");
            Type("CreateAccount/Center/Center/InputPsw2", "abc123");
            // Set before the click, so that WaitLoggedIn inside Sent waits for the login that
            // registering starts.
            loginsBefore = logins;
            string log = GameRun.Sent(() =>
            {
                Click("CreateAccount/BindBtn");
                WaitLoggedIn();
            });
            Assert.DoesNotContain("abc123", log); // register and login POST it: no URL the server logs holds it
            Assert.False(Showing(EPanelID.CreateAccount));
            Assert.Equal(name, SettingData.setting.accountName);
            Assert.Equal("", SettingData.setting.visitorName);
            // The new name, in quotes, must appear in accounts.json under DataDir.
            Assert.Contains("\"" + name + "\"", File.ReadAllText(Path.Combine(DataDir, "accounts.json")));
        }

        [Fact]
        public void ForgotPassword_AnswerChangesIt_AndTheNewOneLogsIn()
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginAccount);
            Type("LoginAccount/Center/Center/InputAc", "tester");
            Click("LoginAccount/Center/ForgetPsd");
            // Forget fetches the typed account's security question, which can take a server round
            // trip, hence the wait of up to 10 s.
            Assert.True(RunUntil(() => Showing(EPanelID.AccountChangePwd), 10), Screen());
            Assert.Equal("你的第一只宠物叫什么名字？", Label("AccountChangePwd/Center/Questions/Label"));

            Type("AccountChangePwd/Center/Center/InputAc", "xiaobai");
            Type("AccountChangePwd/Center/Center/InputPsw", "654321");
            Type("AccountChangePwd/Center/Center/InputPsw2", "654321");
            try
            {
                string log = GameRun.Sent(() => Click("AccountChangePwd/OKBtn"));
                WaitDialog(Language.text("ui_change_success"));
                Assert.False(Showing(EPanelID.AccountChangePwd));
                // Neither the new password nor the answer may appear in the captured log of what
                // was sent.
                Assert.DoesNotContain("654321", log);
                Assert.DoesNotContain("xiaobai", log);

                LogInAs("tester", "654321");
                WaitLoggedIn();
            }
            finally
            {
                // Whether or not the test passed, tester's password goes back to 123456 through
                // the server's ChangePassword address with the known answer. The saved password is
                // reset with it, since the other tests log in with it.
                new HttpClient().Send(new HttpRequestMessage(HttpMethod.Get, Servers.HttpAddress + "/ChangePassword?name=tester&answer=xiaobai&password=123456"));
                SettingData.setting.accountPw = "123456";
            }
        }

        [Fact]
        public void SavedAccount_PasswordWithUrlCharacters_LogsIn()
        {
            // The account is registered first, with the password escaped in the query so that '+',
            // '&' and '#' reach the server unchanged.
            new HttpClient().Send(new HttpRequestMessage(HttpMethod.Get, Servers.HttpAddress + "/UseRegist?user=plus01&password=" + Uri.EscapeDataString("a+b&c#1")));
            SettingData.setting.visitorName = "";
            SettingData.setting.accountName = "plus01";
            SettingData.setting.accountPw = "a+b&c#1";
            try
            {
                loginsBefore = logins;
                LoginServerMgr.instance.AccountLogin(); // as the server panel does for a saved account
                WaitLoggedIn();
            }
            finally
            {
                // The saved account returns to tester so the next constructor's automatic login
                // uses the usual credentials.
                SettingData.setting.accountName = "tester";
                SettingData.setting.accountPw = "123456";
            }
        }

        [Theory]
        [InlineData("", "123456", null)]
        [InlineData("tester", "12#456", "ui_text_notMatch")]
        public void LoginInput_BadFieldRunsNoLogin_OnlyABadCharacterGetsATip(string name, string password, string tip)
        {
            // ConnectFailed is set beforehand; if the input check let a login start, the state
            // would change, so finding it unchanged shows that no login ran.
            LoginServerMgr.instance.loginState = LoginServerMgr.ELoginState.ConnectFailed;
            LogInAs(name, password);
            Run(0.5f);
            // The label is read only while the dialog shows, otherwise the value is null. An empty
            // name gives no tip, and '#' in the password gives the not-match tip.
            Assert.Equal(tip == null ? null : Language.text(tip), Showing(EPanelID.OneBtnDialog) ? Label("OneBtnDialog/Label") : null);
            Assert.Equal(LoginServerMgr.ELoginState.ConnectFailed, LoginServerMgr.instance.loginState);
        }

        [Theory]
        [InlineData("locked01", "ui_login_accout_locked", LoginServerMgr.ELoginState.accout_locked)]
        [InlineData("nobody01", "ui_usename_not_exist", LoginServerMgr.ELoginState.Usename_Not_Exist)]
        public void UseLogin_ReplyCodeShowsItsDialog(string name, string dialog, LoginServerMgr.ELoginState state)
        {
            // Each name gets a reply code from the server that the client turns into both a dialog
            // and a login state; the account panel stays open.
            LogInAs(name, "123456");
            WaitDialog(Language.text(dialog));
            Assert.Equal(state, LoginServerMgr.instance.loginState);
            Assert.True(Showing(EPanelID.LoginAccount));
        }

        [Fact]
        public void UseLogin_UnreachableServerShowsItsDialog()
        {
            string address = Engine.Instance.masterAddress;
            // Nothing is expected to answer on port 1 of localhost, so the login fails to connect;
            // the real address is restored in finally.
            Engine.Instance.masterAddress = "http://127.0.0.1:1";
            try
            {
                LogInAs("tester", "123456");
                WaitDialog(Language.text("ui_not_connect_server"));
                Assert.Equal(LoginServerMgr.ELoginState.ConnectFailed, LoginServerMgr.instance.loginState);
            }
            finally
            {
                Engine.Instance.masterAddress = address;
            }
        }

        [Fact]
        public void ServerList_LeavesOutTestServers_AndANewerVersionAsksToUpdate()
        {
            string file = Path.Combine(DataDir, "servers.json");
            string saved = File.ReadAllText(file);
            // The file is replaced with two entries marked test 1 and test 2 and two marked test
            // 0, and the original contents are written back afterwards.
            File.WriteAllText(file, "{ \"minVersion\": 1, \"maxVersion\": 2,"
                + " \"recommend\": [ { \"name\": \"测试服\", \"state\": 1, \"test\": 1 }, { \"name\": \"1区\", \"state\": 1, \"test\": 0 } ],"
                + " \"common\": [ { \"name\": \"2区\", \"state\": 0, \"test\": 0 }, { \"name\": \"内部服\", \"state\": 1, \"test\": 2 } ] }");
            try
            {
                // Any dialog already up is hidden so that the Dialog checked below can only come
                // from this server list.
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Dialog);
                LogInAs("tester", "123456");
                WaitLoggedIn();
                // "2区" is kept although its state is 0, so the list is filtered on test, not
                // state; the minVersion 1 and maxVersion 2 range is expected to raise the
                // optional-update dialog.
                Assert.Equal(new[] { "1区", "2区" }, ServerListDataMgr.instance.serverList.ConvertAll(s => s.name));
                Assert.True(Showing(EPanelID.Dialog));
                Assert.Equal(Language.text("ui_version_update_optional"), Label("Dialog/Label"));
            }
            finally
            {
                File.WriteAllText(file, saved);
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Dialog);
            }
        }

        static int logins, loginsBefore; // Login_Account_Success messages seen (all, and before the last login click)
        /// <summary>
        /// Makes sure the counting handler is added only once for the whole run, so each success
        /// message adds exactly one to logins.
        /// </summary>
        static bool counting;

        /// <summary>The login screen as GameLogin opens it (a click skips the opening; an earlier test's game is
        /// logged out first), with no dialog up.</summary>
        static void AtLoginScreen()
        {
            if (!counting)
            {
                MessageCenter.AddMessage(EMessage.Login_Account_Success, () => logins++);
                counting = true;
            }
            // Any game, player or account left by an earlier test is logged out first, with half a
            // second for the logout to take effect.
            if (UIMainCityDataMgr.isGameing || PlayerData.playerVo != null || PlayerData.accountVo != null)
            {
                UILoginMgr.CompelLogout();
                Run(0.5f);
            }
            // Otherwise the server panel is opened only if it is not already showing, and the wait
            // allows up to 15 s for it.
            if (GameObject.Find("GameLogin") != null)
                UICamera.Click(null);
            else if (!Showing(EPanelID.LoginServer))
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginServer);
            Assert.True(RunUntil(() => Showing(EPanelID.LoginServer), 15), Screen());
            Run(1f); // a saved account logs in by itself
            // Dismisses any dialog raised by the automatic login so that it cannot cover the
            // panels the test uses.
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.OneBtnDialog);
        }

        static void LogInAs(string name, string password)
        {
            // A leftover dialog is closed first so that it cannot hide the account panel being
            // typed into.
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.OneBtnDialog);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginAccount);
            Type("LoginAccount/Center/Center/InputAc", name);
            Type("LoginAccount/Center/Center/InputPsw", password);
            // Taken just before the click, so a login counted earlier cannot satisfy WaitLoggedIn.
            loginsBefore = logins;
            Click("LoginAccount/BottomRight/LoginBtn");
        }

        /// <summary>Until LoginServerMgr reports the account logged in (server list loaded) after the last click.</summary>
        static void WaitLoggedIn()
        {
            // Both conditions must hold: a success message after the click and the server panel
            // showing again. Screen() describes the screen if the wait fails.
            Assert.True(RunUntil(() => logins > loginsBefore && Showing(EPanelID.LoginServer), 10), Screen());
            Assert.Equal(LoginServerMgr.ELoginState.LoginSuccess, LoginServerMgr.instance.loginState);
        }

        /// <summary>Until the one-button dialog shows text.</summary>
        static void WaitDialog(string text)
        {
            // The wait's own result is ignored, so the two asserts can report which part failed,
            // the panel or the text.
            RunUntil(() => Showing(EPanelID.OneBtnDialog) && Label("OneBtnDialog/Label") == text, 10);
            Assert.True(Showing(EPanelID.OneBtnDialog), Screen());
            Assert.Equal(text, Label("OneBtnDialog/Label"));
        }

        static bool Showing(EPanelID id)
        {
            return UIManager.Instance.IsOnShowing(id);
        }
    }
}
