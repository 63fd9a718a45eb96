/*
 * Drives the mine panel end to end through the GameRun harness. Each test logs in with the mining
 * replies file and opens the mine from the main city. It then clicks, drags or injects server
 * frames, and checks both the widgets and the UIMiningDataMgr singleton. OpenMine must run before
 * any path under Mining/ exists. Frame feeds a MINING-module message straight into the socket
 * dispatcher as if the server had sent it. WaitFor advances game time until a path appears and
 * fails with a screen dump when the limit of 10 given to RunUntil runs out.
 */
using UIFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The mine. mining.json is login.json with the player at level 20, a bag of 50 diamonds,
    // 30 stamina and 2 bombs, and the mining answers: an 18-tile field (tile 3 is common ore, 5 s to dig;
    // tile 14 is the boss) with one finished and one running sweep; digging answers for tile 3, whose
    // reward uncovers tiles 18-23; buying bombs or stamina and collecting a sweep answer with a bag push.
    public class MiningTests
    {
        /// <summary>
        /// Read on every access, so a test sees whatever the latest login put into the shared
        /// manager.
        /// </summary>
        static UIMiningDataMgr Mine
        {
            get { return PureSingleton<UIMiningDataMgr>.instance; }
        }

        /// <summary>
        /// Only meaningful after OpenMine has shown the panel; tests read OnDiggingIndex through
        /// it, where -1 means no dig is running.
        /// </summary>
        static UIMiningPanel Panel
        {
            get { return (UIMiningPanel)UIManager.Instance.GetPanel(EPanelID.Mining); }
        }

        /// <summary>Logs in with mining.json, back in the main city, then opens the mine from its button.</summary>
        static void OpenMine()
        {
            GameRun.LogIn("mining.json");
            // BackHome puts the main city on top so the mine button can be found; the short run
            // lets it settle before the click.
            UIManager.Instance.BackHome();
            GameRun.Run(0.2f);
            GameRun.Click("MainCity/Guide_Main_Mining");
            // Item17 is the last of the 18 starting tiles (indexes 0 to 17), so its presence means
            // the whole field has been laid out.
            WaitFor("Mining/Animation/Field/Grid/Item17");
        }

        static void Frame(MiningCmd cmd, string json)
        {
            // The null second argument stands where the socket passes its own context. Tests
            // assert right after this call, so they rely on the message being handled before it
            // returns.
            GameSocket.Instance.clientCallback.ProcessNetMessage(new Msg { module = (int)ENetModule.MINING, cmd = (int)cmd, json = json }, null);
        }

        static void WaitFor(string path)
        {
            // The message carries the missing path and the current screen, so a timeout shows what
            // was displayed instead.
            Assert.True(GameRun.RunUntil(() => GameRun.Find(path) != null, 10), "no " + path + "\n" + GameRun.Screen());
        }

        static string Sprite(string path)
        {
            // Throws if the path is missing or has no UISprite, so it is used only on tiles
            // already known to exist.
            return GameRun.Find(path).GetComponent<UISprite>().spriteName;
        }

        /// <summary>Taps tile 3 and waits until the dig answer shows it digging.</summary>
        static void DigTile3()
        {
            // The tap sends a dig request. The Digging child appears only once the dig answer for
            // tile 3 has been processed, so later asserts see a running dig.
            GameRun.Click("Mining/Animation/Field/Grid/Item3");
            WaitFor("Mining/Animation/Field/Grid/Item3/Digging");
        }

        [Fact]
        public void Open_LoadedAtLogin_ButtonShowsFieldPowerAndBombs()
        {
            GameRun.LogIn("mining.json");
            // The field and boss list are filled at login, before any mine panel exists: 18 tiles
            // and one boss at index 14.
            Assert.Equal(18, Mine.elements.Count);
            Assert.Equal(14, Mine.bossList[0].index);

            OpenMine();
            Assert.Equal("Common", Sprite("Mining/Animation/Field/Grid/Item3"));
            Assert.Equal("Obstacle", Sprite("Mining/Animation/Field/Grid/Item2"));
            Assert.Equal("Boss", Sprite("Mining/Animation/Field/Grid/Item14"));
            // Indexes 18 to 23 only appear after tile 3's reward, so none of them exist yet.
            Assert.Null(GameRun.Find("Mining/Animation/Field/Grid/Item18"));
            Assert.Equal("30", GameRun.Label("Mining/Animation/Power/Num"));
            Assert.Equal("2", GameRun.Label("Mining/Animation/Bomb/Num"));
            // One sweep has finished: the sweep button and the main city show the red dot.
            Assert.NotNull(GameRun.Find("Mining/Animation/ProjectBtn/mark"));
        }

        [Fact]
        public void Drag_OverATileMovesTheSelectMarkToIt()
        {
            OpenMine();
            UICamera.Drag(GameRun.Find("Mining/Animation/Field/Grid/Item3"), new Vector2(0f, 20f));
            Assert.NotNull(GameRun.Find("Mining/Animation/Field/Grid/Item3/Select"));
            // The second drag checks that the single Select mark moved from tile 3 to tile 5
            // rather than being added a second time.
            UICamera.Drag(GameRun.Find("Mining/Animation/Field/Grid/Item5"), new Vector2(10f, 0f));
            Assert.NotNull(GameRun.Find("Mining/Animation/Field/Grid/Item5/Select"));
            Assert.Null(GameRun.Find("Mining/Animation/Field/Grid/Item3/Select"));
        }

        [Fact]
        public void Dig_TapDigsTheTile_ThenItsRewardMarksItAndAddsNewTiles()
        {
            OpenMine();
            DigTile3();
            Assert.Equal(3, Panel.OnDiggingIndex);
            // The countdown starts at the tile's full 5-second dig time.
            Assert.Equal(Language.text("ui_mining_digging", 5), GameRun.Label("Mining/Animation/Field/Grid/Item3/Digging"));

            WaitFor("Mining/Animation/Field/Grid/Item3/Get");
            Assert.Null(GameRun.Find("Mining/Animation/Field/Grid/Item3/Digging"));
            // The index goes back to -1 once the reward has been collected.
            Assert.Equal(-1, Panel.OnDiggingIndex);
            // Tiles 20 and 23 come from tile 3's reward, which uncovers 18 to 23; 23 shows the
            // last of them was added.
            Assert.Equal("Copper", Sprite("Mining/Animation/Field/Grid/Item20"));
            Assert.NotNull(GameRun.Find("Mining/Animation/Field/Grid/Item23"));
            Assert.True(Mine.GetElement(3).isGet);
        }

        [Fact]
        public void DigAnswer_ForAnIndexNotOnTheField_IsIgnored_TapsStillDig()
        {
            OpenMine();
            // Index 99 is not on the 18-tile field. The answer must be dropped with no ERROR line
            // in the log, and it must not block the real dig that follows.
            string log = GameRun.Sent(() => Frame(MiningCmd.MINING, "{\"result\":0,\"index\":99,\"finishTime\":1765706405000}"));
            Assert.DoesNotContain("ERROR", log);
            DigTile3();
            Assert.Equal(3, Panel.OnDiggingIndex);
        }

        [Fact]
        public void DigTimer_WaitsTheTilesMiningDropTime_BeforeCollecting()
        {
            OpenMine();
            GameRun.Click("Mining/Animation/Field/Grid/Item3");
            long start = TimerManager.serviceTime;
            WaitFor("Mining/Animation/Field/Grid/Item3/Digging");
            // finishTime lies about 5000 ms ahead of the service clock; the lower bound allows for
            // the time spent waiting for Digging to appear.
            Assert.InRange(Mine.GetElement(3).finishTime - TimerManager.serviceTime, 4900, 5000);

            GameRun.Run(4.5f);
            // After 4.5 s of the 5 s dig, with half a second left, the label shows 1 and no reward
            // mark exists yet.
            Assert.Equal(Language.text("ui_mining_digging", 1), GameRun.Label("Mining/Animation/Field/Grid/Item3/Digging"));
            Assert.Null(GameRun.Find("Mining/Animation/Field/Grid/Item3/Get"));
            WaitFor("Mining/Animation/Field/Grid/Item3/Get");
            // The collect must not come before the full 5000 ms; the upper bound leaves room for
            // the reward round trip.
            Assert.InRange(TimerManager.serviceTime - start, 5000, 6500);
        }

        [Fact]
        public void TileUpdates_NewTilesReplaceOrAdd_BossKillAndBossButton()
        {
            OpenMine();
            Transform field = GameRun.Find("Mining/Animation/Field").transform;
            GameRun.Click("Mining/Animation/BossBtn");
            // The boss button scrolls the field to the boss tile: an offset of two cell heights,
            // within a tolerance of 1.
            Assert.Equal(2 * UIMiningDiggingsView.CellHeight, field.GetComponent<UIScrollView>().scrollOffset.y, 1);

            // A reward that names a tile on the field redraws it; a new index adds a tile in its row.
            Frame(MiningCmd.GET_MINING_REWARD, "{\"result\":0,\"index\":5,\"addItems\":[{\"index\":6,\"status\":9},{\"index\":25,\"status\":3}]}");
            // Tile 6 is already on the field, so status 9 redraws it as Silver. Tile 25 is new and
            // is placed four cell heights down, which takes the count from 18 to 19.
            Assert.NotNull(GameRun.Find("Mining/Animation/Field/Grid/Item5/Get"));
            Assert.Equal("Silver", Sprite("Mining/Animation/Field/Grid/Item6"));
            Assert.Equal(-4 * UIMiningDiggingsView.CellHeight, GameRun.Find("Mining/Animation/Field/Grid/Item25").transform.localPosition.y, 1);
            Assert.Equal(19, Mine.elements.Count);

            // The killed-boss push takes the boss off the list: the boss button no longer scrolls.
            Frame(MiningCmd.PUSH_KILLED_BOSS, "{\"result\":0,\"index\":14,\"addItems\":[]}");
            Assert.NotNull(GameRun.Find("Mining/Animation/Field/Grid/Item14/Get"));
            Assert.Empty(Mine.bossList);
            // Resetting the scroll first means a zero offset after the click proves that the empty
            // boss list left the button inert.
            field.GetComponent<UIScrollView>().ResetPosition();
            GameRun.Click("Mining/Animation/BossBtn");
            Assert.Equal(0, field.GetComponent<UIScrollView>().scrollOffset.y, 1);
        }

        [Fact]
        public void UseBomb_FinishesTheRunningDigAtOnce_CancelStopsIt()
        {
            OpenMine();
            DigTile3();
            GameRun.Click("Mining/Animation/Field/Grid/Item3");
            // Tapping the digging tile again offers a bomb, and the prompt shows the 2 bombs held.
            Assert.Equal(Language.text("ui_mining_useBombTips", 2), GameRun.Label("Mining_UseBomb/Label"));
            long start = TimerManager.serviceTime;
            GameRun.Click("Mining_UseBomb/UseBtn");
            Assert.Null(GameRun.Find("Mining_UseBomb/UseBtn"));
            WaitFor("Mining/Animation/Field/Grid/Item3/Get");
            // The bomb answer finishes the dig within about a second, far below the 5 s dig time.
            Assert.InRange(TimerManager.serviceTime - start, 500, 1500);

            // Tapping another tile while a dig runs is refused; cancel ends the dig.
            OpenMine();
            DigTile3();
            GameRun.Click("Mining/Animation/Field/Grid/Item0");
            Assert.Equal(Language.text("ui_mining_onMining"), GameRun.Label("OneBtnDialog/Label"));
            GameRun.Click("OneBtnDialog/OkBtn");
            GameRun.Click("Mining/Animation/Field/Grid/Item3");
            GameRun.Click("Mining_UseBomb/CancelBtn");
            Assert.True(GameRun.RunUntil(() => Panel.OnDiggingIndex == -1, 5));
            Assert.Null(GameRun.Find("Mining/Animation/Field/Grid/Item3/Digging"));
            // Running past the 5 s dig time with no Get mark proves that cancel stopped the dig,
            // not just hid its label.
            GameRun.Run(6f);
            Assert.Null(GameRun.Find("Mining/Animation/Field/Grid/Item3/Get"));
        }

        [Fact]
        public void BuyBombsAndPower_TenWithTooFewDiamondsOffersTopup_OneAndPowerArriveByBag()
        {
            OpenMine();
            GameRun.Click("Mining/Animation/ProjectBtn");
            GameRun.Click("Mining_Project/Animation/Bomb/AddBtn");
            // One bomb costs 10 and ten cost 100, which is more than the 50 diamonds in the bag.
            Assert.Equal("10", GameRun.Label("Mining_BuyBomb/OneBtn/Price"));
            Assert.Equal("100", GameRun.Label("Mining_BuyBomb/TenBtn/Price"));

            GameRun.Click("Mining_BuyBomb/TenBtn");
            Assert.Equal(Language.text("ui_Diamonds_NotEnough"), GameRun.Label("Dialog/Label"));
            // The refused purchase leaves the buy dialog open, and confirming the notice leads to
            // the top-up panel.
            Assert.NotNull(GameRun.Find("Mining_BuyBomb/TenBtn"));
            GameRun.Click("Dialog/OkBtn");
            Assert.True(UIManager.Instance.IsOnShowing(EPanelID.Topup));
            // Top-up is hidden by a message rather than its own button, which returns to the
            // still-open buy dialog.
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Topup);

            GameRun.Click("Mining_BuyBomb/OneBtn");
            Assert.Null(GameRun.Find("Mining_BuyBomb/OneBtn"));
            // The count rises from 2 to 3 only when the bag push arrives, so the test polls for
            // it.
            Assert.True(GameRun.RunUntil(() => GameRun.Label("Mining_Project/Animation/Bomb/Num") == "3", 5), GameRun.Screen());

            GameRun.Click("Mining_Project/Animation/Power/AddBtn");
            Assert.Equal(Language.text("ui_mining_buyPowerTips", 20, 10), GameRun.Label("Dialog/Label"));
            GameRun.Click("Dialog/OkBtn");
            // Confirming raises stamina from 30 to 40 once the bag push lands; the mine panel
            // shows the new value after the project panel closes.
            Assert.True(GameRun.RunUntil(() => GameRun.Label("Mining_Project/Animation/Power/Num") == "40", 5), GameRun.Screen());
            GameRun.Click("Mining_Project/Animation/CloseBtn");
            Assert.Equal("40", GameRun.Label("Mining/Animation/Power/Num"));
        }

        [Fact]
        public void Reset_RefusedWhileDigging_ThenDiamondsResetTheField()
        {
            OpenMine();
            DigTile3();
            GameRun.Click("Mining/Animation/ResetBtn");
            Assert.Equal(Language.text("ui_mining_onMining"), GameRun.Label("OneBtnDialog/Label"));
            // A reset is refused with the on-mining notice while a dig runs, and the diamond
            // prompt never opens.
            Assert.False(UIManager.Instance.IsOnShowing(EPanelID.Mining_UseItem));
            GameRun.Click("OneBtnDialog/OkBtn");
            WaitFor("Mining/Animation/Field/Grid/Item3/Get");

            GameRun.Click("Mining/Animation/ResetBtn");
            // The reset price of 50 equals the bag's 50 diamonds, so it is allowed.
            Assert.Equal(Language.text("ui_mining_resetByDiamond", 50), GameRun.Label("Mining_UseItem/Label"));
            GameRun.Click("Mining_UseItem/SubmitBtn");
            // The new field has 12 tiles (0 to 11), so Item12 vanishing marks the redraw. Tile 3's
            // Get mark is gone because the whole field was replaced.
            Assert.True(GameRun.RunUntil(() => GameRun.Find("Mining/Animation/Field/Grid/Item12") == null, 5), GameRun.Screen());
            Assert.Equal("Iron", Sprite("Mining/Animation/Field/Grid/Item0"));
            Assert.Null(GameRun.Find("Mining/Animation/Field/Grid/Item3/Get"));
            Assert.Equal(12, Mine.elements.Count);
        }

        [Fact]
        public void Sweep_ListsSweeps_CollectsAFinishedOne_StartsAnother()
        {
            OpenMine();
            GameRun.Click("Mining/Animation/ProjectBtn");
            // Sweep 0 is finished and has a collect button. Sweep 1 is still running, so it shows
            // a time and no button.
            Assert.Equal(Language.text("ui_mining_sweepDone"), GameRun.Label("Mining_Project/Animation/Panel/Grid/Item0/Time"));
            Assert.NotEqual(Language.text("ui_mining_sweepDone"), GameRun.Label("Mining_Project/Animation/Panel/Grid/Item1/Time"));
            Assert.Null(GameRun.Find("Mining_Project/Animation/Panel/Grid/Item1/GetBtn"));

            GameRun.Click("Mining_Project/Animation/Panel/Grid/Item0/GetBtn");
            // The reward (a bomb) comes with the bag push after the reply.
            Assert.True(GameRun.RunUntil(() => GameRun.Label("Mining_Project/Animation/Bomb/Num") == "4", 5), GameRun.Screen());
            // Collecting removes the sweep and leaves one. It also clears the mine red dot, since
            // no finished sweep remains.
            Assert.Single(Mine.sweepList);
            Assert.Null(GameRun.Find("Mining_Project/Animation/Panel/Grid/Item1"));
            Assert.False(PureSingleton<RedPointManager>.instance.GetPoint(EMessage.RedPoint_Mining));

            GameRun.Click("Mining_Project/Animation/SweepBtn");
            WaitFor("Mining_Project/Animation/Panel/Grid/Item1");
            // Starting a sweep adds a second row back to the list.
            Assert.Equal(2, Mine.sweepList.Count);
        }
    }
}
