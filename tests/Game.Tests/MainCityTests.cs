/*
 * Checks the main city and the panels reached from it. It logs in with main.json, goes home, then
 * clicks named objects and reads labels, textures and singletons through GameRun. Panels open and
 * close through MessageCenter posts followed by a short GameRun.Run, and server pushes are
 * simulated with GameRun.Servers.Push and awaited with RunUntil. Tests that edit configuration
 * rows, world rules or the language restore them in finally blocks, because later tests read the
 * same shared data.
 */
using UIFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The main city, the top bar, navigation, ChangeIcon, SettingAbout, Topup, the notice banner
    // and the world-view intro. main.json is login.json (player Tester, level 12, VIP 1, 52000 gold,
    // 860 diamonds) plus the answers these tests need.
    public class MainCityTests
    {
        /// <summary>
        /// Logs in with main.json, returns home from whatever panel the login left open, and runs
        /// 0.2 s so the city's views are built.
        /// </summary>
        static void InMainCity()
        {
            GameRun.LogIn("main.json");
            UIManager.Instance.BackHome();
            GameRun.Run(0.2f);
        }

        // The name of the texture on the top bar's head (Texture) or title frame (TeamTitleBox): the asset path
        // the game loaded, whose last part is the icon name.
        static string TopBarTexture(string name)
        {
            Texture tex = GameRun.Find("MainTopBar/TopLeft/PlayerHead/Icon&Seting/" + name).GetComponent<UITexture>().mainTexture;
            // Keeps only what follows the last '/': a path ending in "/head_1" gives "head_1". A
            // name without '/' is kept whole because LastIndexOf gives -1, and a missing texture
            // gives null.
            return tex == null ? null : tex.name.Substring(tex.name.LastIndexOf('/') + 1);
        }

        [Fact]
        public void MainCity_ShowsLocksFromModuleOpen_ButtonsOpenTopupAndSendRequests()
        {
            InMainCity();

            // The player is level 12, so a module that opens at level 15 shows its lock with the
            // level tip, while Training shows no lock.
            Assert.NotNull(GameRun.Find("MainCity/Guide_Main_Mining/Locked"));
            Assert.Equal("Opens at level 15", GameRun.Label("MainCity/Guide_Main_Mining/Locked/Label"));
            Assert.Null(GameRun.Find("MainCity/Guide_Main_Training/Locked"));
            // The guide's tip is whichever tips configuration text was picked, so the test only
            // checks that it is one of them.
            Assert.Contains(GameRun.Label("MainCity/Linghangyuan/TipsSay/Label"),
                BaseCfgHelper<TipsCfgHelper, TipsCfg>.instance.GetAllCfg().ConvertAll(c => c.text));

            GameRun.Click("MainCity/TopupActivityPanel/Topup");
            Assert.Equal("860", GameRun.Label("Topup/Diamond/Num"));
            // The top bar's home button closes Topup.
            GameRun.Click("MainTopBar/TopLeft/HomeBtn/Guide_TopBar_HomeBtn");
            Assert.Null(GameRun.Find("Topup/Diamond/Num"));

            // Training has no reception in this code; main.json answers its request with a chat message.
            MessageCenter.PostMessage(EMessage.RedPoint_Chat_Check);
            GameRun.Click("MainCity/Guide_Main_Training");
            // The chat red point turning on is what shows that the training request was answered.
            Assert.True(GameRun.RunUntil(() => PureSingleton<RedPointManager>.instance.GetPoint(EMessage.RedPoint_Chat), 5), "no answer to the training request");
            Assert.NotNull(GameRun.Find("MainTopBar/TopLeft/ChatBtn/mark"));
            // The waiting panel left by the request is hidden; after a fresh chat check, the mark
            // on the chat button is expected to be gone.
            UIPanelWaiting.Hide();
            MessageCenter.PostMessage(EMessage.RedPoint_Chat_Check);
            Assert.Null(GameRun.Find("MainTopBar/TopLeft/ChatBtn/mark"));
        }

        [Fact]
        public void MainCity_HolidayButton_ShowsOnlyBetweenTheWorldDates_AgainstServerTime()
        {
            InMainCity();
            string start = WorldRule.holiday_start_time, end = WorldRule.holiday_end_time;
            try
            {
                System.DateTime now = TimerUtils.GetServerTime();
                // Start is set 2 s after server time, in full date-time form, and end is today's
                // date only. The button must be hidden now and appear within 5 s, so a date-only
                // end still has to cover the current moment.
                WorldRule.holiday_start_time = now.AddSeconds(2).ToString("yyyy-MM-dd HH:mm:ss");
                WorldRule.holiday_end_time = now.ToString("yyyy-MM-dd");
                // Destroying and then reopening MainCity rebuilds it, so it reads the changed
                // times.
                MessageCenter.PostMessage(EMessage.Destroy_View, EPanelID.MainCity);
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.MainCity);
                GameRun.Run(0.1f);
                Assert.Null(GameRun.Find("MainCity/TopupActivityPanel/Grid/Activity2"));
                Assert.True(GameRun.RunUntil(() => GameRun.Find("MainCity/TopupActivityPanel/Grid/Activity2") != null, 5), "the holiday button did not show at its start");
            }
            finally
            {
                WorldRule.holiday_start_time = start;
                WorldRule.holiday_end_time = end;
            }
            // With the original times back, a rebuilt city hides the button again.
            MessageCenter.PostMessage(EMessage.Destroy_View, EPanelID.MainCity);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.MainCity);
            GameRun.Run(0.1f);
            Assert.Null(GameRun.Find("MainCity/TopupActivityPanel/Grid/Activity2"));
        }

        [Fact]
        public void TopBar_ShowsThePlayer_MenuClosesOnAClickElsewhere_LanguageRefreshesLabels()
        {
            InMainCity();

            Assert.Equal("Tester", GameRun.Label("MainTopBar/TopLeft/PlayerName"));
            Assert.Equal("Lv 12", GameRun.Label("MainTopBar/TopLeft/Label"));
            Assert.Equal("350/1200", GameRun.Label("MainTopBar/TopLeft/TeamExp/ExpLabel"));
            // The experience bar fills to exp over the level's requirement, 350/1200 ≈ 0.292,
            // compared to 3 decimal places.
            Assert.Equal(350f / 1200f, GameRun.Find("MainTopBar/TopLeft/TeamExp/Sprite").GetComponent<UISprite>().fillAmount, 3);
            Assert.Equal("52000", GameRun.Label("MainTopBar/TopLeft/Gold/GoldVal"));
            Assert.Equal("860", GameRun.Label("MainTopBar/TopLeft/Diamond/DiamondVal"));
            Assert.Equal("VIP 1", GameRun.Label("MainTopBar/TopLeft/PlayerHead/VipBtn/Label"));
            Assert.Equal("head_1", TopBarTexture("Texture"));

            GameRun.Click("MainTopBar/MainMenu/Guide_TopBar_MenuBtn");
            Assert.NotNull(GameRun.Find("MainTopBar/MainMenu/Center"));
            // A click on nothing closes the open menu.
            UICamera.Click(null);
            GameRun.Run(0.1f);
            Assert.Null(GameRun.Find("MainTopBar/MainMenu/Center"));

            GameRun.Click("MainTopBar/MainMenu/Guide_TopBar_MenuBtn");
            UILabel cards = GameRun.Find("MainTopBar/MainMenu/Center/Guide_TopBar_CardsBtn/Label").GetComponent<UILabel>();
            SettingInfo.Langulage old = SettingData.setting.langulage;
            try
            {
                // The label is made stale first, so only the Language_OnChange refresh can restore
                // the localised text.
                cards.text = "stale";
                SettingData.setting.langulage = SettingInfo.Langulage.chinese;
                MessageCenter.PostMessage(EMessage.Language_OnChange);
                Assert.Equal(Language.text("ui_main_cards"), cards.text);
            }
            finally
            {
                // The player's language is restored and labels are refreshed again so that later
                // tests see their usual text.
                SettingData.setting.langulage = old;
                MessageCenter.PostMessage(EMessage.Language_OnChange);
            }
        }

        [Fact]
        public void ChangeIcon_PickedHeadAndTitleShowOnTheTopBar()
        {
            InMainCity();

            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.ChangeIcon);
            GameRun.Run(0.1f);
            Transform heads = GameRun.Find("ChangeIcon/HeadPanel/Grid").transform;
            // The head grid holds four entries, and the current head, head_1, is the first and the
            // one selected.
            Assert.Equal(4, heads.childCount);
            Assert.True(heads.GetChild(0).Find("Selected").gameObject.activeSelf);
            Assert.False(heads.GetChild(1).Find("Selected").gameObject.activeSelf);
            // Picking the third head and confirming through the Dialog changes the top bar's head
            // and playerVo.icon to head_3.
            UICamera.Click(heads.GetChild(2).gameObject);
            GameRun.Click("ChangeIcon/ChangeBtn");
            Assert.Null(GameRun.Find("ChangeIcon/ChangeBtn"));
            GameRun.Click("Dialog/OkBtn");
            Assert.True(GameRun.RunUntil(() => TopBarTexture("Texture") == "head_3", 5), "the head did not change");
            Assert.Equal("head_3", PlayerData.playerVo.icon);

            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.ChangeIcon);
            // The title tab swaps the head grid for the title grid; picking the second title shows
            // title_2 on the top bar, and the test clicks no confirm dialog.
            GameRun.Click("ChangeIcon/Tabs/TitleTab");
            Assert.Null(GameRun.Find("ChangeIcon/HeadPanel/Grid"));
            UICamera.Click(GameRun.Find("ChangeIcon/TitlePanel/Grid").transform.GetChild(1).gameObject);
            GameRun.Click("ChangeIcon/ChangeBtn");
            Assert.True(GameRun.RunUntil(() => TopBarTexture("TeamTitleBox") == "title_2", 5), "the title did not change");
        }

        [Fact]
        public void SettingAbout_ShowsTheClientVersion()
        {
            InMainCity();

            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.SettingAbout);
            GameRun.Run(0.1f);

            // The label must contain the client version exactly as its ToString writes it.
            Assert.Contains(Engine.Instance.ClientVersion.ToString(), GameRun.Label("SettingAbout/Version"));
        }

        [Fact]
        public void Topup_FromTheDiamondButton_ShowsDiamondsAndVip_OnlyCloses()
        {
            InMainCity();

            GameRun.Click("MainTopBar/TopLeft/Diamond/AddDiamond");
            Assert.Equal("860", GameRun.Label("Topup/Diamond/Num"));
            Assert.Equal("VIP 1", GameRun.Label("Topup/Vip/Label"));
            // Opened from the diamond button, Topup replaces the top bar's player head with the
            // home controls.
            Assert.NotNull(GameRun.Find("MainTopBar/TopLeft/HomeBtn"));

            GameRun.Click("Topup/CloseBtn");
            Assert.Null(GameRun.Find("Topup/CloseBtn"));
            Assert.NotNull(GameRun.Find("MainTopBar/TopLeft/PlayerHead"));
            Assert.Null(GameRun.Find("MainTopBar/TopLeft/HomeBtn"));
            // Closing only leaves Topup: the head returns, HomeBtn goes, and the diamond count
            // stays at 860.
            Assert.Equal(860, PlayerData.playerVo.diamond);
        }

        [Fact]
        public void NoticePush_ScrollsOnTheBanner_TheQueuedOneFollows_ThenItHides()
        {
            InMainCity();

            GameRun.Servers.Push(3, 1, "{\"channel\":1,\"noticeId\":1,\"content\":\"Maintenance at noon\"}");
            Assert.True(GameRun.RunUntil(() => GameRun.Find("Notice/Border/Panel/Label") != null, 5), GameRun.Screen());
            // The second push arrives while the first notice still shows, and it is expected to
            // wait in a queue rather than replace it.
            GameRun.Servers.Push(3, 1, "{\"channel\":1,\"noticeId\":1,\"content\":\"Double drops tonight\"}");
            GameRun.Run(1);
            Assert.Equal("Maintenance at noon", GameRun.Label("Notice/Border/Panel/Label"));

            // Each wait allows up to 40 s: first for the queued notice to replace the first one,
            // then for the banner to hide once nothing is left.
            Assert.True(GameRun.RunUntil(() => GameRun.Label("Notice/Border/Panel/Label") == "Double drops tonight", 40), "the queued notice did not follow");
            Assert.True(GameRun.RunUntil(() => GameRun.Find("Notice/Border/Panel/Label") == null, 40), "the banner did not hide");
        }

        [Fact]
        public void WorldView_ShownForANewRole_CloseAsksForTheFirstStage()
        {
            // A new role must pass through CreateRole, where a name is typed and confirmed, before
            // the world-view intro appears.
            GameRun.EnterGame("main-newrole.json");
            Assert.True(GameRun.RunUntil(() => GameRun.Find("CreateRole/Anchor_Center/Down/ConfirmBtn") != null, 20), GameRun.Screen());
            GameRun.Type("CreateRole/Anchor_Center/Down/Input", "NewHero");
            GameRun.Click("CreateRole/Anchor_Center/Down/ConfirmBtn");

            Assert.True(GameRun.RunUntil(() => GameRun.Find("UI_Shijieguan(Clone)/Bottom/closed") != null, 30), GameRun.Screen());
            // The chat check is posted before the close click so that the answer to the stage
            // request can raise the chat red point.
            MessageCenter.PostMessage(EMessage.RedPoint_Chat_Check);
            GameRun.Click("UI_Shijieguan(Clone)/Bottom/closed");
            // main-newrole.json answers the enter-stage request with a chat message.
            Assert.True(GameRun.RunUntil(() => PureSingleton<RedPointManager>.instance.GetPoint(EMessage.RedPoint_Chat), 5), "the first stage was not asked for");
            Assert.Null(GameRun.Find("UI_Shijieguan(Clone)/Bottom/closed"));
            UIWaiting.Hide();
        }

        [Fact]
        public void ModuleOpen_RefusesBelowLevelBelowVipAndAboveMaxLevel()
        {
            InMainCity();
            // The TopUp row is edited in place on the shared configuration instance, so every
            // later reader would see the changes unless finally restores them.
            ModuleOpenCfg row = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.TopUp.ToString());
            int minLevel = row.minLevel, minVip = row.minVipLevel, maxLevel = row.maxLevel;
            try
            {
                // The player is level 12 with VIP 1. A minLevel of 13 refuses by level, a
                // minVipLevel of 2 refuses by VIP, and a maxLevel of 11 refuses by being exceeded.
                // With all three at limits the player meets, Topup opens.
                row.minLevel = 13;
                AssertTopupRefused("Opens at level 13");
                row.minLevel = 12;
                row.minVipLevel = 2;
                AssertTopupRefused("Opens at VIP 2");
                row.minVipLevel = 1;
                row.maxLevel = 11;
                AssertTopupRefused("Closed after level 11");
                row.maxLevel = 12;
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Topup);
                GameRun.Run(0.1f);
                Assert.NotNull(GameRun.Find("Topup/CloseBtn"));
            }
            finally
            {
                row.minLevel = minLevel;
                row.minVipLevel = minVip;
                row.maxLevel = maxLevel;
            }
        }

        /// <summary>
        /// A refused open leaves Topup closed and shows the reason on LabDialog.
        /// </summary>
        static void AssertTopupRefused(string tip)
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Topup);
            GameRun.Run(0.1f);
            Assert.Null(GameRun.Find("Topup/CloseBtn"));
            Assert.Equal(tip, GameRun.Label("LabDialog/Label"));
        }

        [Fact]
        public void Navigation_BackGoesDownTheStack_HomeReturnsToTheMainCity()
        {
            InMainCity();

            // Opening two panels stacks Topup over SettingAbout; only the top one shows, and the
            // top bar shows home controls instead of the player head.
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.SettingAbout);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Topup);
            GameRun.Run(0.1f);
            Assert.Null(GameRun.Find("SettingAbout/Version"));
            Assert.NotNull(GameRun.Find("Topup/CloseBtn"));
            Assert.Null(GameRun.Find("MainTopBar/TopLeft/PlayerHead"));

            // Each Back removes only the top panel, first uncovering SettingAbout and then the
            // main city with the player head.
            GameRun.Click("MainTopBar/TopLeft/HomeBtn/BackBtn");
            Assert.Null(GameRun.Find("Topup/CloseBtn"));
            Assert.NotNull(GameRun.Find("SettingAbout/Version"));
            GameRun.Click("MainTopBar/TopLeft/HomeBtn/BackBtn");
            Assert.Null(GameRun.Find("SettingAbout/Version"));
            Assert.NotNull(GameRun.Find("MainTopBar/TopLeft/PlayerHead"));

            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.SettingAbout);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Topup);
            // Home clears the whole stack at once and goes straight back to the main city's bottom
            // bar.
            GameRun.Click("MainTopBar/TopLeft/HomeBtn/Guide_TopBar_HomeBtn");
            Assert.Null(GameRun.Find("Topup/CloseBtn"));
            Assert.Null(GameRun.Find("SettingAbout/Version"));
            Assert.NotNull(GameRun.Find("MainCity/BottomBar/MenuBottom/Center/StoreBtn"));
            Assert.NotNull(GameRun.Find("MainTopBar/TopLeft/PlayerHead"));
        }
    }
}
