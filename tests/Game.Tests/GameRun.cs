using System;
using System.IO;
using System.Threading;
using StandIn.Player;
using StandIn.Server;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// The game as the Player runs it: the stand-in servers and the "Start" scene, booted once for the
    /// whole test run (the game keeps its state in statics, as in Unity), with frames pumped on demand.
    /// </summary>
    public static class GameRun
    {
        public static StandInServers Servers;
        public static string DataDir;
        /// <summary>The game time at which GameLogo's scene "Start" became the active scene.</summary>
        public static float StartSceneAt;
        /// <summary>The Loading panel's bar when the login opening shows.</summary>
        public static float LoadingBarAtOpening;
        static Engine engine;

        /// <summary>Boots the game once: settings, logics, the update check and all configs, then GameLogin.</summary>
        public static void Boot()
        {
            if (engine != null)
                return;
            string home = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            DataDir = Scenes.DefaultDataDir(Path.Combine(home, "server"));
            UnityHost.PersistentDataPath = Path.Combine(home, "persistent");
            Directory.CreateDirectory(UnityHost.PersistentDataPath);
            Servers = new StandInServers(DataDir, null);
            Servers.Start();
            Scenes.Register(Servers);
            float start = Time.time;
            UnityHost.LoadScene("Logo");
            Assert.True(RunUntil(() => UnityHost.ActiveScene == "Start", 10), "GameLogo did not load Start");
            StartSceneAt = Time.time - start;
            engine = UnityEngine.Object.FindObjectOfType<Engine>();
            Assert.True(RunUntil(() => Commands.Find("kaichang(Clone)") != null, 60), "the boot did not reach the login opening");
            LoadingBarAtOpening = UIFramework.UIManager.Instance.GetPanel(UIFramework.EPanelID.Loading).GetComponentInChildren<UISlider>(true).value;
        }

        /// <summary>The replies the game server gives from now on: a file under tests/Game.Tests/Data.</summary>
        public static void Replies(string dataFile)
        {
            Servers.SetReplies(Path.Combine(AppContext.BaseDirectory, "Data", dataFile));
        }

        /// <summary>Runs frames until cond holds or maxSeconds of game time pass; pauses a little each
        /// frame so that replies over loopback arrive within a few frames even on a busy machine.</summary>
        public static bool RunUntil(Func<bool> cond, float maxSeconds = 20)
        {
            for (float t = 0; t < maxSeconds; t += UnityHost.FrameTime)
            {
                if (cond())
                    return true;
                UnityHost.RunFrame();
                Thread.Sleep(4);
            }
            return cond();
        }

        /// <summary>From wherever the game is (the opening after Boot, or the game after an earlier test: logged out
        /// first) to the Enter button of the server panel: skips the opening, logs in with the default account
        /// tester/123456 in the LoginAccount panel (or the saved account logs in by itself), then clicks Enter,
        /// which connects to the game server. The game server answers with the replies of repliesFile.</summary>
        public static void EnterGame(string repliesFile)
        {
            Boot();
            Replies(repliesFile);
            if (UIMainCityDataMgr.isGameing || PlayerData.playerVo != null || PlayerData.accountVo != null)
            {
                UILoginMgr.CompelLogout();
                Run(0.5f);
            }
            if (GameObject.Find("GameLogin") != null)
            {
                UICamera.Click(null);
                UnityHost.RunFrame();
            }
            Func<bool> serverReady = () => Find("LoginServer/Center/EnterBtn") != null && Find("LoginAccount/Center/Center/InputAc") == null
                && ServerListDataMgr.instance.curServerVo != null && !UIWaiting.isShowing;
            Assert.True(RunUntil(() => serverReady() || Find("LoginAccount/Center/Center/InputAc") != null, 20), "no login screen\n" + Screen());
            if (!serverReady())
            {
                Type("LoginAccount/Center/Center/InputAc", "tester");
                Type("LoginAccount/Center/Center/InputPsw", "123456");
                Click("LoginAccount/BottomRight/LoginBtn");
                Assert.True(RunUntil(serverReady, 20), "the account login did not reach the server panel\n" + Screen());
            }
            Click("LoginServer/Center/EnterBtn");
        }

        /// <summary>EnterGame, then runs until the game opens the main city (Open_View MainCity posted), i.e. the
        /// game login, the initial load and the data requests are done.</summary>
        public static void LogIn(string repliesFile)
        {
            bool mainCity = false;
            Handler<UIFramework.EPanelID> onOpen = id => mainCity |= id == UIFramework.EPanelID.MainCity;
            MessageCenter.AddMessage(EMessage.Open_View, onOpen);
            try
            {
                EnterGame(repliesFile);
                Assert.True(RunUntil(() => mainCity && !GameInitRequest.isGettingData, 30), "the game did not reach the main city\n" + Screen());
                Run(1f); // the last replies (ENTER_MAIN_SCENE) arrive
            }
            finally
            {
                MessageCenter.RemoveMessage(EMessage.Open_View, onOpen);
            }
        }

        /// <summary>The console log while act ran and 0.3 s after: the game's lines and what the stand-in servers received.</summary>
        public static string Sent(Action act)
        {
            TextWriter old = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(log));
            try
            {
                act();
                Run(0.3f);
            }
            finally
            {
                Console.SetOut(old);
            }
            return log.ToString();
        }

        public static void Run(float seconds)
        {
            RunUntil(() => false, seconds);
        }

        public static GameObject Find(string path)
        {
            return Commands.Find(path);
        }

        /// <summary>Clicks the active object whose path ends with path, as the Player's click does, then runs a frame.</summary>
        public static void Click(string path)
        {
            GameObject go = Find(path);
            Assert.True(go != null, "no active object ends with " + path + "\n" + Commands.Screen());
            UICamera.Click(go);
            UnityHost.RunFrame();
        }

        public static void Type(string path, string text)
        {
            GameObject go = Find(path);
            Assert.True(go != null, "no active input ends with " + path);
            go.GetComponent<UIInput>().value = text;
        }

        public static string Screen()
        {
            return Commands.Screen();
        }

        public static string Label(string path)
        {
            GameObject go = Find(path);
            Assert.True(go != null, "no active label ends with " + path + "\n" + Commands.Screen());
            return go.GetComponent<UILabel>().text;
        }
    }
}
