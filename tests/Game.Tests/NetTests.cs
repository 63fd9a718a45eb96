/*
 * Exercises the network layer against the harness's fake servers and replies files. It covers
 * login into the main city, a connect to a port nothing listens on, role creation, the initial
 * load and how its replies are counted, the waiting overlay with relogin, account upkeep, logout,
 * the frame reader, and dispatch by module. Most tests drive the UI through GameRun and check the
 * static PlayerData and manager singletons. Tests that swap the current server, add message
 * handlers or redirect the console undo this in finally blocks, because that state outlives a
 * single test.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UIFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Game server connection, game login, role creation, the initial data load, waiting and
    // reconnect, account upkeep over the socket.
    public class NetTests
    {
        static string Dialog()
        {
            // In these tests, every result the socket layer reports lands in the one-button
            // dialog's label.
            return GameRun.Label("OneBtnDialog/Label");
        }

        [Fact]
        public void Login_AccountWithRole_ReachesTheMainCity()
        {
            // Sent captures the traffic log written while the login runs, one line per frame.
            string log = GameRun.Sent(() => GameRun.LogIn("login.json"));

            // only the login frame the game server receives holds the password
            Assert.DoesNotContain(log.Split('\n'), line => line.Contains("123456") && !line.StartsWith("[tcp] <- 1/1 "));
            Assert.Equal("Tester", PlayerData.playerVo.name);
            Assert.Equal(12, PlayerData.playerVo.level);
            Assert.False(PlayerData.accountVo.visitor);
            Assert.True(UIMainCityDataMgr.isGameing);
        }

        [Fact]
        public void Login_RefusedConnection_ShowsCannotConnect()
        {
            GameRun.LogIn("login.json");
            // Logging in first loads config and the server list; the forced logout then lets
            // ConnectToServer start from the login state.
            UILoginMgr.CompelLogout();
            GameRun.Run(0.5f);
            // Port 0 lets the OS pick a free port, and stopping the listener at once leaves a port
            // that refuses connections.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            ServerVo real = ServerListDataMgr.instance.curServerVo;
            // The real server entry is put back in finally, because the server list is shared with
            // later tests.
            ServerListDataMgr.instance.curServerVo = new ServerVo { name = "closed", ip = "127.0.0.1", port = closedPort };
            try
            {
                GameConnect.ConnectToServer();
                Assert.True(GameRun.RunUntil(() => GameRun.Find("OneBtnDialog/Label") != null, 10), GameRun.Screen());
                Assert.Equal("Cannot connect to the server", Dialog());
                // No account is set after the failed connect.
                Assert.Null(PlayerData.accountVo);
            }
            finally
            {
                ServerListDataMgr.instance.curServerVo = real;
            }
        }

        [Fact]
        public void CreateRole_EmptyNameTips_ThenRandomNameCreatesTheRoleAndLoads()
        {
            // EnterGame stops short of a full login. This account has no role, so the creation
            // screen appears and no player exists yet.
            GameRun.EnterGame("login-newrole.json");
            Assert.True(GameRun.RunUntil(() => GameRun.Find("CreateRole/Anchor_Center/Down/ConfirmBtn") != null, 20), GameRun.Screen());
            Assert.Null(PlayerData.playerVo);

            GameRun.Type("CreateRole/Anchor_Center/Down/Input", "");
            GameRun.Click("CreateRole/Anchor_Center/Down/ConfirmBtn");
            // An empty name has length 0, below the minimum of 4, so the length tip is shown.
            Assert.Equal("Length must be 4 to 14 characters", Dialog());
            GameRun.Click("OneBtnDialog/OkBtn");

            Transform heads = GameRun.Find("CreateRole/ImagePanel/Grid").transform;
            // There are four heads with the first preselected. Clicking the third moves the one
            // Selected mark, which the loop checks across all four.
            Assert.Equal(4, heads.childCount);
            Assert.True(heads.GetChild(0).Find("Selected").gameObject.activeSelf);
            UICamera.Click(heads.GetChild(2).gameObject);
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(i == 2, heads.GetChild(i).Find("Selected").gameObject.activeSelf);
            }
            // No language is chosen yet: the random names are the English rows, as the language table reads none.
            List<RandomNameCfg> english = BaseCfgHelper<RandomNameCfgHelper, RandomNameCfg>.instance.GetAllCfg().FindAll(a => a.language == SettingInfo.Langulage.english);
            // Each click must give a first name and a second name drawn from the English rows; two
            // clicks exercise the generator more than once.
            for (int i = 0; i < 2; i++)
            {
                GameRun.Click("CreateRole/Anchor_Center/Down/RandomBtn");
                string name = GameRun.Find("CreateRole/Anchor_Center/Down/Input").GetComponent<UIInput>().value;
                Assert.Contains(english, a => name.StartsWith(a.firstName));
                Assert.Contains(english, a => name.EndsWith(a.secondName));
            }
            GameRun.Click("CreateRole/Anchor_Center/Down/ConfirmBtn");

            // Confirming creates the role and runs the initial load, and both flags settle only
            // when the load is done.
            Assert.True(GameRun.RunUntil(() => UIMainCityDataMgr.isGameing && !GameInitRequest.isGettingData, 30), GameRun.Screen());
            Assert.Equal("NewHero", PlayerData.playerVo.name);
            Assert.Null(GameRun.Find("CreateRole/Anchor_Center/Down/ConfirmBtn"));
        }

        [Fact]
        public void InitialLoad_ShowsLoadingSceneProgress_AndFillsTheData()
        {
            var progress = new List<float>();
            string tip = null;
            Handler<float, string> onProgress = (v, text) =>
            {
                progress.Add(v);
                // The ?? keeps only the first tip seen while the loading scene is up.
                tip = tip ?? GameRun.Label("LoadingScene/Anchor/LabelTips");
            };
            MessageCenter.AddMessage(EMessage.Loading_Map_Set_Value, onProgress);
            try
            {
                GameRun.LogIn("login.json");
            }
            finally
            {
                // Removed in finally so the handler does not survive into other tests that post
                // the same message.
                MessageCenter.RemoveMessage(EMessage.Loading_Map_Set_Value, onProgress);
            }

            Assert.Contains(tip, BaseCfgHelper<TipsCfgHelper, TipsCfg>.instance.GetAllCfg().ConvertAll(cfg => cfg.text));
            // Nine progress steps, the last reaching 1, after which the loading scene is gone.
            Assert.Equal(9, progress.Count);
            Assert.Equal(1f, progress[8]);
            Assert.Null(GameRun.Find("LoadingScene/Anchor/LabelTips"));
            Assert.True(TimerManager.serviceTime >= 1765706400000L);
            Assert.Equal(3, UICopyDataMgr.instance.copyInfo.nextPassMainId);
            Assert.Equal("Main", UnityHost.ActiveScene);
        }

        [Fact]
        public void InitCounting_NineCountedReplies_ThenTheDataReplies()
        {
            GameRun.LogIn("login.json");
            // The empty replies file leaves only the hand-fed messages below, so the counting can
            // be stepped one reply at a time.
            GameRun.Replies("none.json");
            var dispatcher = GameSocket.Instance.clientCallback;
            GameInitRequest.InitRequest();
            GameRun.Run(0.2f);

            // SET_LANGUAGE and PING do not count, the 9 list replies do
            dispatcher.ProcessNetMessage(new Msg { module = (int)ENetModule.Account, cmd = (int)EAccountCmd.SET_LANGUAGE, json = "{\"result\":0}" }, null);
            dispatcher.ProcessNetMessage(new Msg { module = (int)ENetModule.Role, cmd = (int)ERoleCmd.PING, json = "{\"serviceTime\":1765706400000}" }, null);
            // Eight counted replies here; the test feeds the ninth after checking that the first
            // phase is still open.
            var counted = new[]
            {
                new Msg { module = (int)ENetModule.Card, cmd = 1, json = "{\"result\":0,\"cardList\":[]}" },
                new Msg { module = (int)ENetModule.Bag, cmd = (int)GoodsCmd.GET_GOOD_LSIT, json = "{\"result\":0,\"goods\":[]}" },
                new Msg { module = (int)ENetModule.Equipment, cmd = (int)EEquipCmd.EQUIP_SYNC_PACKAGE_INFO, json = "{}" },
                new Msg { module = (int)ENetModule.Copy, cmd = 3, json = "{\"lastPassMainId\":2}" },
                new Msg { module = (int)ENetModule.JJC, cmd = (int)EJJCCmd.GET_ARENA_INFO, json = "{}" },
                new Msg { module = (int)ENetModule.Chat, cmd = (int)UIChatCmd.GET_CHAT_LIST, json = "{\"chatList\":[]}" },
                new Msg { module = (int)ENetModule.CONVOY, cmd = (int)UIEscortCmd.GET_CONVOY_INFO, json = "{}" },
                new Msg { module = (int)ENetModule.ACTIVITY_FUBEN, cmd = 1, json = "{}" },
            };
            foreach (Msg msg in counted)
            {
                dispatcher.ProcessNetMessage(msg, null);
            }
            // After eight replies the first phase is still waiting and the data load has not
            // started.
            Assert.True(GameInitRequest.isInitRequest);
            Assert.False(GameInitRequest.isGettingData);

            dispatcher.ProcessNetMessage(new Msg { module = (int)ENetModule.OPERACTIVITIES, cmd = (int)OperateCmd.SEVENATIVEACTIVTY, json = "{}" }, null);
            // The ninth counted reply ends the first phase and starts the data load.
            Assert.False(GameInitRequest.isInitRequest);
            Assert.True(GameInitRequest.isGettingData);

            // Nineteen welfare replies leave the load running; the email reply that follows ends
            // it.
            for (int i = 0; i < 19; i++)
            {
                dispatcher.ProcessNetMessage(new Msg { module = (int)ENetModule.WELFARE, cmd = (int)WelfareCmd.GET_INFO, json = "{}" }, null);
            }
            Assert.True(GameInitRequest.isGettingData);
            dispatcher.ProcessNetMessage(new Msg { module = (int)ENetModule.EMAIL, cmd = (int)EmailCmd.GET_EMAIL_LIST, json = "{}" }, null);
            Assert.False(GameInitRequest.isGettingData);
        }

        [Fact]
        public void UnansweredRequest_WaitingTimesOut_ReconnectLogsInAgain()
        {
            GameRun.LogIn("login.json");
            bool mainCity = false;
            // Set when the main city panel opens again, which marks the relogin as finished.
            Handler<EPanelID> onOpen = id => mainCity |= id == EPanelID.MainCity;
            MessageCenter.AddMessage(EMessage.Open_View, onOpen);
            try
            {
                UIGuildRequest.GetEventList(); // not in the replies file
                GameRun.Run(3);
                // After 3 s with no answer, the waiting overlay is showing.
                Assert.NotNull(GameRun.Find("Waiting/SE_Loading"));
                // The overlay gives up within the limit and reports a disconnect.
                Assert.True(GameRun.RunUntil(() => GameRun.Find("OneBtnDialog/Label") != null, 15), GameRun.Screen());
                Assert.Equal("Disconnected from the server", Dialog());

                GameRun.Click("OneBtnDialog/OkBtn");
                // OK on the dialog logs in again; the test waits for the main city and for the
                // data load to end.
                Assert.True(GameRun.RunUntil(() => mainCity && !GameInitRequest.isGettingData, 30), GameRun.Screen());
                Assert.Equal("Tester", PlayerData.playerVo.name);
            }
            finally
            {
                MessageCenter.RemoveMessage(EMessage.Open_View, onOpen);
            }
        }

        [Fact]
        public void AccountUpkeep_SetQuestion_ChangePassword_BindAccount()
        {
            GameRun.LogIn("login.json");
            // The login account starts with no security question set.
            Assert.True(PlayerData.accountVo.unbindQuestion);

            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.AccountQuestion);
            GameRun.Run(0.2f);
            Assert.Null(GameRun.Find("AccountQuestion/QuickQues"));
            GameRun.Click("AccountQuestion/QuitSelectQu");
            GameRun.Click("AccountQuestion/QuickQues/Grid/Ques1");
            // Picking a quick question closes the list and fills the question input with its text.
            Assert.Null(GameRun.Find("AccountQuestion/QuickQues"));
            Assert.Equal(Language.text("ui_question_quick1"), GameRun.Find("AccountQuestion/Center/Center/InputYouQu").GetComponent<UIInput>().value);
            GameRun.Type("AccountQuestion/Center/Center/InputYouAn", "shanghai");
            GameRun.Click("AccountQuestion/OKBtn");
            // The reply clears the flag, shows Saved and closes the panel.
            Assert.True(GameRun.RunUntil(() => !PlayerData.accountVo.unbindQuestion, 5));
            Assert.Equal("Saved", Dialog());
            Assert.Null(GameRun.Find("AccountQuestion/OKBtn"));
            GameRun.Click("OneBtnDialog/OkBtn");

            // The password change is sent through the request layer directly, without a panel.
            UIAccountRequest.ChangePassword("123456", "654321");
            Assert.True(GameRun.RunUntil(() => GameRun.Find("OneBtnDialog/Label") != null, 5));
            Assert.Equal("Changed successfully", Dialog());
            GameRun.Click("OneBtnDialog/OkBtn");

            // The account panel opens in bind mode, and both password fields are given the same
            // value.
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CreateAccount, new PanelData(UIAccountCreatePanelType.Bind));
            GameRun.Run(0.2f);
            GameRun.Type("CreateAccount/Center/Center/InputAc", "bound01");
            GameRun.Type("CreateAccount/Center/Center/InputPsw", "abcdef");
            GameRun.Type("CreateAccount/Center/Center/InputPsw2", "abcdef");
            GameRun.Click("CreateAccount/BindBtn");
            SettingData.setting.accountName = "tester";
            SettingData.setting.accountPw = "123456";
            Assert.True(GameRun.RunUntil(() => GameRun.Find("OneBtnDialog/Label") != null, 5));
            Assert.Equal("Account bound", Dialog());
            Assert.Null(GameRun.Find("CreateAccount/BindBtn"));
        }

        [Fact]
        public void Logout_GoesBackToTheLoginScreen()
        {
            GameRun.LogIn("login.json");

            UIAccountRequest.LoginOut();
            Assert.True(GameRun.RunUntil(() => !UIMainCityDataMgr.isGameing, 5));
            // The extra run lets the scene return to server selection, where the enter button
            // shows and the player has been cleared.
            GameRun.Run(0.5f);

            Assert.Null(PlayerData.playerVo);
            Assert.NotNull(GameRun.Find("LoginServer/Center/EnterBtn"));
        }

        [Fact]
        public void FrameReader_MalformedFrame_DropsTheConnectionIntoRelogin()
        {
            GameRun.LogIn("login.json");
            UILoginMgr.CompelLogout();
            GameRun.Run(0.5f);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            // Here the listener stays open and accepts, so the client connects to a socket the
            // test writes raw bytes into.
            listener.Start();
            ServerVo real = ServerListDataMgr.instance.curServerVo;
            ServerListDataMgr.instance.curServerVo = new ServerVo { name = "bad", ip = "127.0.0.1", port = ((IPEndPoint)listener.LocalEndpoint).Port };
            try
            {
                GameConnect.ConnectToServer();
                // Blocks until the connect from ConnectToServer arrives; the using closes the
                // socket after the check.
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    // a frame whose length (3) is shorter than its module and cmd
                    client.GetStream().Write(new byte[] { 0, 0, 0, 3, 0, 0, 1 }, 0, 7);
                    // A malformed frame must end in the same disconnect dialog as a timed-out
                    // request.
                    Assert.True(GameRun.RunUntil(() => GameRun.Find("OneBtnDialog/Label") != null
                        && GameRun.Label("OneBtnDialog/Label") == "Disconnected from the server", 10), GameRun.Screen());
                }
            }
            finally
            {
                ServerListDataMgr.instance.curServerVo = real;
                // Stopped in finally so the port is freed even when an assert fails.
                listener.Stop();
            }

            var frame = new MemoryStream(new byte[] { 0, 0, 0, 10, 0, 0, 0, 2, 0, 0, 39, 17, 123, 125 });
            // ReadFrame works on any stream, so it is checked here without a socket.
            Msg msg = GameSocket.ReadFrame(frame);
            Assert.Equal(2, msg.module);
            Assert.Equal(10001, msg.cmd);
            Assert.Equal("{}", msg.json);
            // This shorter byte input must make ReadFrame throw IOException.
            Assert.Throws<IOException>(() => GameSocket.ReadFrame(new MemoryStream(new byte[] { 0, 0, 0, 9, 0, 0, 0, 2 })));
        }

        [Fact]
        public void Dispatch_EachModuleReachesItsReception_ClientJsonOnlyWhenKept()
        {
            GameRun.LogIn("login.json");

            // a push through the socket reaches the role reception
            GameRun.Servers.Push((int)ENetModule.Role, (int)ERoleCmd.ROLE_PARAM_CHANGE, "{\"level\":13,\"exp\":0,\"vipLevel\":1,\"vipExp\":120}");
            // The level changes only once the push has been read off the socket and dispatched, so
            // the test polls for it.
            Assert.True(GameRun.RunUntil(() => PlayerData.playerVo.level == 13, 5));

            // CHANGE_HEAD_ICON keeps its request (4th argument true): the reply reads the icon back from it
            UIRoleRequest.ChangePlayerIcon("head_3");
            Assert.True(GameRun.RunUntil(() => PlayerData.playerVo.icon == "head_3", 5));
            // Once the reply has been handled, the kept request is removed and _clientDataDic is
            // empty again.
            Assert.Empty(GameSocket.Instance._clientDataDic);

            // a module with no reception is only logged
            TextWriter old = System.Console.Out;
            StringWriter log = new StringWriter();
            System.Console.SetOut(log);
            try
            {
                GameSocket.Instance.clientCallback.ProcessNetMessage(new Msg { module = 99, cmd = 1, json = "{}" }, null);
            }
            finally
            {
                System.Console.SetOut(old);
            }
            // Module 99 has no reception, so the dispatcher logs an ERROR naming the module and
            // cmd, and no exception is raised.
            Assert.Contains("ERROR: NetDispatcher: no reception for module 99, cmd 1", log.ToString());
        }
    }
}
