/*
 * Drives the ranked arena, its rules screens, the reward flip after a sweep and the team preset
 * panel through the running game. Tests reach the arena through the main-city button with jjc.json
 * replies installed, or inject frames with Frame, and GameRun.Sent captures what a click sends as
 * "<- module/cmd body" lines, so requests are asserted without a server. The arena manager keeps
 * its info in a non-public field, read by reflection through Info. Config rows and the preset and
 * team managers are shared singletons, so tests set them before a panel opens and restore changed
 * config in finally.
 */
using System;
using UIFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The ranked arena, its rules screens and reward flip, and the team presets. login.json (player
    // Tester 10001, cards 1-3, 860 diamonds, 300 medals), then jjc.json: rank 12 of the rows 1, 2, 11, 12, 13,
    // 1 fight left, and the arena answers (reward: 2 x item 21003; a bought fight brings it back to 1).
    public class JJCTests
    {
        /// <summary>
        /// If the field is renamed, GetField returns null and every read of Info fails with a
        /// NullReferenceException.
        /// </summary>
        static UIJJCRankNetVo.RankArenaInfoSvo Info
        {
            // internal in the game: read as the panels read it
            get { return (UIJJCRankNetVo.RankArenaInfoSvo)typeof(UIJJCRankDataMgr).GetField("JJCRankInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(PureSingleton<UIJJCRankDataMgr>.instance); }
        }

        static void Frame(ENetModule module, int cmd, string json)
        {
            // Calls the dispatcher directly, so the data is updated when this returns.
            GameSocket.Instance.clientCallback.ProcessNetMessage(new Msg { module = (int)module, cmd = cmd, json = json }, null);
        }

        static void WaitFor(string path)
        {
            Assert.True(GameRun.RunUntil(() => GameRun.Find(path) != null, 5), "no " + path + "\n" + GameRun.Screen());
        }

        static bool Active(string path)
        {
            // Active here means only that Find returns an object for the path.
            return GameRun.Find(path) != null;
        }

        /// <summary>Logs in and opens the arena from the main city's arena button.</summary>
        static void OpenRanking()
        {
            GameRun.LogIn("login.json");
            GameRun.Replies("jjc.json");
            GameRun.Click("BottomBar/MenuLeft/Guide_Main_JJCBtn");
            // item_4 is the fifth and last row, so all rows are built before any test reads them.
            WaitFor("JJCRanking/Panel/Grid/item_4");
            GameRun.Run(0.1f);
        }

        static void OpenPreset(battle.EBattleType type, int levelId)
        {
            GameRun.LogIn("login.json");
            // Battle type and level are set before Open_View so the panel reads them while
            // opening.
            PureSingleton<UIPresetTeamMgr>.instance.battleType = type;
            PureSingleton<UIPresetTeamMgr>.instance.levelId = levelId;
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.PresetTeam);
            // Card2 is the third card of the library, so all three of login.json's cards are
            // listed.
            WaitFor("PresetTeam/CardLibrary/Scroll View/Grid/Card2");
        }

        [Fact]
        public void ArenaButton_BelowTheArenaLevel_SendsNothingAndTellsTheLevel()
        {
            GameRun.LogIn("login.json");
            GameRun.Replies("jjc.json");
            ModuleOpenCfg row = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Arena.ToString());
            int minLevel = row.minLevel;
            try
            {
                // One level above the player locks the arena; the original is restored in finally
                // because the config row is shared.
                row.minLevel = PlayerData.playerVo.level + 1;
                // No 26/ message goes out, and the locked text names the required level.
                Assert.DoesNotContain("<- 26/", GameRun.Sent(() => GameRun.Click("BottomBar/MenuLeft/Guide_Main_JJCBtn")));
                Assert.Equal(Language.text("ui_main_openLv", row.minLevel), GameRun.Label("LabDialog/Label"));
                Assert.False(Active("JJCRanking/Panel"));
            }
            finally
            {
                row.minLevel = minLevel;
            }
        }

        [Fact]
        public void Ranking_ListsThePlayersWithTheOwnRowInView_InspectOpensTheirInfo()
        {
            OpenRanking();
            Assert.Equal("300", GameRun.Label("JJCRanking/Guide_JJC_MedalCount/Label"));
            // One fight left, so the buy button is hidden.
            Assert.Equal(Language.text("ui_ranking_num", 1), GameRun.Label("JJCRanking/FigTime/Label"));
            Assert.False(Active("JJCRanking/FigTime/AddBtn"));
            Assert.Equal("Ann", GameRun.Label("Grid/item_0/Other/PlayerName"));
            // Rank 1 shows a top-three sprite instead of a number.
            Assert.Equal(UIJJCUtil.GetTop3Textrue(1), GameRun.Find("Grid/item_0/NumberSprite").GetComponent<UISprite>().spriteName);
            Assert.Equal("11", GameRun.Label("Grid/item_2/NumberLabel"));
            // Top-ten rows can be inspected; the own row has only its marker; only lower ranks can be swept.
            Assert.True(Active("item_0/BTN/checkBtn") && Active("item_0/BTN/ChallengeBtn") && !Active("item_0/BTN/SweepBtn"));
            Assert.True(!Active("item_2/BTN/checkBtn") && Active("item_2/BTN/ChallengeBtn") && !Active("item_2/BTN/SweepBtn"));
            Assert.True(Active("item_3/Myself") && !Active("item_3/BTN/ChallengeBtn"));
            Assert.True(Active("item_4/BTN/SweepBtn"));
            // The own row (index 3 of 5) scrolls the list by one row: it stops 4 rows before the end.
            Assert.Equal(115f, GameRun.Find("JJCRanking/Panel").transform.localPosition.y);

            GameRun.Click("item_0/BTN/checkBtn");
            WaitFor("FriendInfo");
        }

        [Fact]
        public void Ranking_TopTenWithFewerThanTenRows_ListsThemAll()
        {
            OpenRanking();
            // Own rank 2 among 2 rows: the list holds just these, with the own row second.
            Frame(ENetModule.RANK_ARENA, (int)EJJCRankCmd.GET_RANKARENAINFO, "{\"myRank\":2,\"restBattleCount\":1,\"records\":[],\"roleList\":["
                + "{\"playerId\":20009,\"rank\":1,\"playerName\":\"Zed\",\"icon\":\"head_1\"},{\"playerId\":10001,\"rank\":2,\"playerName\":\"Tester\",\"icon\":\"head_1\"}]}");
            GameRun.Run(0.1f);
            Assert.Equal("Zed", GameRun.Label("Grid/item_0/Other/PlayerName"));
            Assert.True(Active("item_1/Myself") && !Active("JJCRanking/Panel/Grid/item_2"));
        }

        [Fact]
        public void RankingOrder_RowsByRank_RecordsNewestFirst()
        {
            OpenRanking();
            // Records 34.7 days apart: the newer comes first.
            Assert.Equal("v2", Info.records[0].videoId);
            Assert.Equal(new[] { 1, 2, 11, 12, 13 }, Info.roleList.ConvertAll(a => a.rank).ToArray());
        }

        [Fact]
        public void FightCount_ChallengeSendsTheArenaTeam_NoneLeftAsksThePriceToBuy()
        {
            OpenRanking();
            GameRun.Click("JJCRanking/Guide_Fight_FightBtn");
            WaitFor("PresetTeam/PART_Buttom/EmbattleBtn");
            // The two picked cards, ids 1 and 2, become the arena team sent with the challenge.
            GameRun.Click("Scroll View/Grid/Card0");
            GameRun.Click("Scroll View/Grid/Card1");
            GameRun.Click("PresetTeam/PART_Buttom/BattleBtn");
            WaitFor("JJCRanking/Panel/Grid/item_0");

            string sent = GameRun.Sent(() => GameRun.Click("item_0/BTN/ChallengeBtn"));
            // The challenge sends the target's rank and id plus battle type 11 with the team
            // [1,2], and uses the one fight left.
            Assert.Contains("<- 26/3 {\"rank\":1,\"playerId\":20001}", sent);
            Assert.Contains("<- 6/1 {\"battleType\":11,\"group\":[1,2]}", sent);
            Assert.Equal(0, Info.restBattleCount);
            // Hides the overlay the sent battle request left up.
            UIWaiting.Hide();

            // With no fights left nothing is sent and the zero-count text shows.
            Assert.DoesNotContain("<- 26/3", GameRun.Sent(() => GameRun.Click("item_2/BTN/ChallengeBtn")));
            Assert.Equal(Language.text("ui_jjc_count_zero"), GameRun.Label("LabDialog/Label"));

            // Back from the team screen the panel shows the count and the buy button.
            GameRun.Click("JJCRanking/Guide_Fight_FightBtn");
            GameRun.Click("PresetTeam/PART_Buttom/BattleBtn");
            WaitFor("JJCRanking/FigTime/AddBtn");
            // No diamonds in the bag: the top-up question; with 50 the price of the first purchase.
            GameRun.Click("JJCRanking/FigTime/AddBtn");
            // No diamonds in the bag, so the price question is replaced by the not-enough dialog.
            Assert.Equal(Language.text("ui_Diamonds_NotEnough"), GameRun.Label("Dialog/Label"));
            GameRun.Click("Dialog/CancelBtn");
            // A bag frame sets goods 2 to 50, enough for the first purchase's price of 20.
            Frame(ENetModule.Bag, (int)GoodsCmd.CHANGE_NUM, "{\"goodsId\":2,\"goodsNum\":50,\"wayType\":0}");
            GameRun.Click("JJCRanking/FigTime/AddBtn");
            Assert.Equal(Language.text("ui_jjcrank_buyFightTimes", 20), GameRun.Label("Dialog/Label"));
            GameRun.Click("Dialog/OkBtn");
            // The purchase reply brings the fights back to 1 and hides the buy button again.
            Assert.True(GameRun.RunUntil(() => Info.restBattleCount == 1, 3));
            Assert.Equal(Language.text("ui_ranking_num", 1), GameRun.Label("JJCRanking/FigTime/Label"));
            Assert.False(Active("JJCRanking/FigTime/AddBtn"));
        }

        [Fact]
        public void RankRules_ShowTheRewardsOfTheOwnRank()
        {
            OpenRanking();
            GameRun.Click("JJCRanking/ExplainBtn");
            WaitFor("JJCRankingRule/ClosedBtn");
            // The rules screen names the own rank, 12, and lists one reward of 10 for it.
            Assert.Equal(Language.text("UI_JJC2_TuleSay", 12), GameRun.Label("MyRecode/titt/Label"));
            Assert.Equal("10", GameRun.Label("Grid/PART_Item1/Num"));
            Assert.False(Active("Grid/PART_Item2"));
            GameRun.Click("JJCRankingRule/ClosedBtn");
            Assert.False(Active("JJCRankingRule/ClosedBtn"));
        }

        [Fact]
        public void RewardFlip_SweepOpensIt_TheChosenCardShowsTheReward_ZeroPicksOne()
        {
            OpenRanking();
            GameRun.Click("item_4/BTN/SweepBtn");
            WaitFor("JJCRankRecode/Countdown");
            // The sweep uses the last fight and opens the flip with a countdown from 10.
            Assert.Equal(0, Info.restBattleCount);
            Assert.Equal("10", GameRun.Label("JJCRankRecode/Countdown"));
            GameRun.Click("Paizi/Paizi2");
            WaitFor("Paizi2/After/ItemName");
            // The chosen card flips to item 21003 with a count of 2 and is marked selected; the
            // others flip too without the mark.
            Assert.Equal(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(21003).name, GameRun.Label("Paizi2/After/ItemName"));
            Assert.Equal("2", GameRun.Label("Paizi2/After/PART_Item/Num"));
            Assert.True(Active("Paizi2/Selected") && Active("Paizi1/After/ItemName") && !Active("Paizi1/Selected"));

            // Its exit leaves for the main city.
            GameRun.Click("JJCRankRecode/DI");
            // Waits until the main city is back and the flip screen is gone.
            Assert.True(GameRun.RunUntil(() => Active("BottomBar/MenuLeft/Guide_Main_JJCBtn") && !Active("JJCRankRecode/DI"), 3));

            // Another sweep: nothing chosen, so a card is picked when the countdown reaches 0.
            GameRun.Click("BottomBar/MenuLeft/Guide_Main_JJCBtn");
            WaitFor("item_4/BTN/SweepBtn");
            GameRun.Click("item_4/BTN/SweepBtn");
            // Befor is the face-down side, shown until a card is picked.
            Assert.True(GameRun.RunUntil(() => Active("JJCRankRecode/Paizi/Paizi1/Befor"), 3));
            // 11 s passes the 10-second countdown, which picks a card itself and sends 26/5; all
            // three cards then flip.
            Assert.Contains("<- 26/5", GameRun.Sent(() => GameRun.Run(11f)));
            Assert.True(Active("Paizi1/After") && Active("Paizi2/After") && Active("Paizi3/After"));
        }

        [Fact]
        public void TierRules_StartOnTheOwnTier_ATabShowsItsSeasonRewards()
        {
            GameRun.LogIn("login.json");
            // myDan 2 sets the own tier the rules screen starts on.
            Frame(ENetModule.JJC, (int)EJJCCmd.GET_ARENA_INFO, "{\"myDan\":2}");
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.JJCRule);
            WaitFor("JJCRule/ClosedBtn");
            // Tier 2 shows as Bronze II with one season reward of 1500 and its tabs.
            Assert.Equal("Bronze II", GameRun.Label("MyRecode/ThisduanweiName"));
            Assert.Equal("1500", GameRun.Label("MyRecode/Grid/PART_Item0/Num"));
            Assert.False(Active("MyRecode/Grid/PART_Item1"));
            Assert.True(Active("MyRecode/TapBtn/Grid/btn2"));

            GameRun.Click("duanwei/Grid/duanwei5");
            // The duanwei5 tab shows King with three rewards and no tabs.
            Assert.Equal("King", GameRun.Label("MyRecode/ThisduanweiName"));
            Assert.Equal("80", GameRun.Label("MyRecode/Grid/PART_Item1/Num"));
            Assert.True(Active("MyRecode/Grid/PART_Item2") && !Active("MyRecode/Grid/PART_Item3") && !Active("MyRecode/TapBtn"));
            GameRun.Click("JJCRule/ClosedBtn");
            // Closing removes the screen.
            Assert.False(Active("JJCRule/ClosedBtn"));
        }

        [Fact]
        public void PresetTeam_AddsAndRemovesCards_TheBattleButtonEntersTheSideStage()
        {
            OpenPreset(battle.EBattleType.Branch, 1001);
            // The stage's map takes 3 cards: slots 3 and 4 are locked.
            Assert.True(Active("LockParent/Lock3") && Active("LockParent/Lock4") && !Active("LockParent/Lock2"));
            // The embattle button is absent for a side stage.
            Assert.False(Active("PART_Buttom/EmbattleBtn"));
            // Clears the saved group so the clicks below decide the team.
            PlayerData.playerVo.GetBattleGroup().Clear();
            GameRun.Click("Scroll View/Grid/Card0");
            GameRun.Click("Scroll View/Grid/Card2");
            // Two library clicks fill team slots 0 and 1; clicking team slot 0 removes that card,
            // leaving no slot 1.
            Assert.True(Active("RanksPanel/Grid/Card1"));
            GameRun.Click("RanksPanel/Grid/Card0");
            Assert.False(Active("RanksPanel/Grid/Card1"));
            // The battle request carries side-stage type 2 and only card 3, the remaining card.
            Assert.Contains("<- 6/1 {\"battleType\":2,\"group\":[3]}", GameRun.Sent(() => GameRun.Click("PART_Buttom/BattleBtn")));
            UIWaiting.Hide();
        }

        [Fact]
        public void TeamLimit_NoMoreCardsThanTheModeTakes()
        {
            OpenPreset(battle.EBattleType.TeamCopy, 0);
            // Clears the team list so only the clicks count.
            PureSingleton<UITeamCopyDataMgr>.instance.CardIdList.Clear();
            GameRun.Click("Scroll View/Grid/Card0");
            GameRun.Click("Scroll View/Grid/Card1");
            GameRun.Click("Scroll View/Grid/Card2");
            // The mode takes two cards: the third click is ignored and the list stays [1, 2] with
            // no third slot.
            Assert.Equal(new long[] { 1, 2 }, PureSingleton<UITeamCopyDataMgr>.instance.CardIdList.ToArray());
            Assert.False(Active("RanksPanel/Grid/Card2"));
        }
    }
}
