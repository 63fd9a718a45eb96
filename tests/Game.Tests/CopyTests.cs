/*
 * Drives the dungeon screens inside the running game: tests log in with copy.json, then open
 * panels by posting messages, click UI paths, or hand server frames straight to the socket
 * dispatcher, and read back labels, transforms and the UICopyDataMgr singleton. Frame lets a test
 * inject a reply at an exact moment without a server, while WaitFor and GameRun.RunUntil step the
 * game loop until a condition holds or a timeout passes. Every test logs in before asserting, and
 * Opens always unhooks the listeners it adds, because MessageCenter handlers and the data manager
 * outlive a single test.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Dungeon data, the dungeon map, stage details, entering a stage, side-stage chapters,
    // sweep/reset/buy attempts/star boxes and the activity-dungeon door. copy.json is main.json (player
    // Tester, VIP 1) with 100 diamonds in the bag, main stages 1-2 cleared (next: stage 3, chapter step 3),
    // side stage 1101 finished, 10 attempts left, 12 stars, plus the copy answers (the reset and the
    // purchase push the diamonds left: 50, then 30).
    public class CopyTests
    {
        /// <summary>
        /// Body of a GET_FUBEN_INFO reply with {0} and {1} as plain markers that InfoJson swaps
        /// with Replace; string.Format is not used because the JSON's own braces would be read as
        /// format items.
        /// </summary>
        const string Info = "{\"lastPassMainId\":{0},\"currFinishNum\":0,\"buyNum\":0,\"canFinihsNum\":{1},\"finishedList\":[1101],"
            + "\"isGetReward1\":false,\"isGetReward2\":false,\"currStarNum\":12,\"currStarRewardId\":1}";

        /// <summary>
        /// Shared singleton: whatever a frame or a test writes here stays visible to later reads
        /// until something replaces it.
        /// </summary>
        static UICopyDataMgr CopyData
        {
            get { return PureSingleton<UICopyDataMgr>.instance; }
        }

        /// <summary>
        /// InfoJson(2, 10) yields lastPassMainId 2 and canFinihsNum 10, the same values copy.json
        /// logs in with, so only the argument a test changes differs from the login state.
        /// </summary>
        static string InfoJson(int lastPassMainId, int canFinihsNum)
        {
            return Info.Replace("{0}", lastPassMainId.ToString()).Replace("{1}", canFinihsNum.ToString());
        }

        /// <summary>Hands a frame to the program's dispatcher, as the socket pump does.</summary>
        static void Frame(ENetModule module, int cmd, string json)
        {
            // Calls the dispatcher directly, so the data manager has taken the frame when this
            // returns; labels that refresh on a later frame still need GameRun.Run.
            GameSocket.Instance.clientCallback.ProcessNetMessage(new Msg { module = (int)module, cmd = cmd, json = json }, null);
        }

        static void WaitFor(string path)
        {
            // On timeout the message carries the missing path and a dump of the screen, so the
            // failure shows what was displayed instead.
            Assert.True(GameRun.RunUntil(() => GameRun.Find(path) != null, 5), "no " + path + "\n" + GameRun.Screen());
        }

        /// <summary>Logs in and opens the dungeon map the way the main city does; the rows come one per frame.</summary>
        static void OpenCopy()
        {
            GameRun.LogIn("copy.json");
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Copy);
            WaitFor("Copy/Guide_Copy_Thread/LevelName");
            // LevelName appears with the first row; 0.3 s more lets the later rows arrive before
            // anything reads them.
            GameRun.Run(0.3f);
        }

        /// <summary>Runs until the game posts Open_View for id (true) or a few seconds pass (false).</summary>
        static bool Opens(EPanelID id, System.Action act)
        {
            bool opened = false;
            // Open_View is posted both with a bare id and with an id plus PanelData, so one
            // handler per form is needed; |= keeps opened true once the id was seen, even if other
            // panels open after it.
            Handler<EPanelID> onOpen = p => opened |= p == id;
            Handler<EPanelID, PanelData> onOpenData = (p, d) => opened |= p == id;
            MessageCenter.AddMessage(EMessage.Open_View, onOpen);
            MessageCenter.AddMessage(EMessage.Open_View, onOpenData);
            try
            {
                act();
                // Gives the posted open up to 3 seconds of game time; false means the panel was
                // never asked for.
                return GameRun.RunUntil(() => opened, 3);
            }
            finally
            {
                // Runs even when act throws or the wait times out, so no handler keeps firing in
                // later tests.
                MessageCenter.RemoveMessage(EMessage.Open_View, onOpen);
                MessageCenter.RemoveMessage(EMessage.Open_View, onOpenData);
            }
        }

        /// <summary>The Num labels of the active item slots under a grid.</summary>
        static List<string> SlotNums(string grid)
        {
            List<string> nums = new List<string>();
            foreach (Transform child in GameRun.Find(grid).transform)
            {
                // Inactive slots are skipped, so the list holds only the visible counts in child
                // order; a slot without a Num child throws.
                if (child.gameObject.activeSelf)
                {
                    nums.Add(child.Find("Num").GetComponent<UILabel>().text);
                }
            }
            return nums;
        }

        static void ClickDialogOk(string text)
        {
            // Asserting the text first stops the test from confirming some other dialog that
            // happens to be open.
            Assert.Equal(text, GameRun.Label("Dialog/Label"));
            GameRun.Click("Dialog/OkBtn");
        }

        [Fact]
        public void Data_AtLoginAndOnEveryOpen_IsKeptByTheDataMgr()
        {
            GameRun.LogIn("copy.json");
            // Login alone fills the data: lastPassMainId 2 makes the next main stage 3.
            Assert.Equal(2, CopyData.copyInfo.lastPassMainId);
            Assert.Equal(3, CopyData.nextPassMainId);
            Assert.Equal(new List<int> { 1101 }, CopyData.copyInfo.finishedList);

            // Counts Copy_Update_Data posts while the map opens; the handler is removed before the
            // assert, so exactly one post means a single open refreshes the data once.
            int updates = 0;
            Handler onUpdate = () => updates++;
            MessageCenter.AddMessage(EMessage.Copy_Update_Data, onUpdate);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Copy);
            WaitFor("Copy/Guide_Copy_Thread/LevelName");
            MessageCenter.RemoveMessage(EMessage.Copy_Update_Data, onUpdate);
            Assert.Equal(1, updates);
        }

        [Fact]
        public void Map_ShowsTheNextStage_TheChapterStages_TheCountAndTheStarBox()
        {
            OpenCopy();
            Assert.Equal("Chapter 3", GameRun.Label("Copy/Guide_Copy_Thread/LevelName"));
            Assert.Equal("Stage 3", GameRun.Label("Copy/Guide_Copy_Thread/LevelNote"));
            // The next stage's force requirement, 1500, shows both on the stage card and on the
            // map's entry marker.
            Assert.Equal(Language.text("UI_Copy_NeedForce", 1500), GameRun.Label("Copy/Guide_Copy_Thread/OpenLv"));
            Assert.Equal("1500", GameRun.Label("SroryMap/Guide_Copy_ThreadEnter/Sprite/Num"));
            Assert.Equal(new Vector3(200, 0, 0), GameRun.Find("SroryMap/Guide_Copy_ThreadEnter").transform.localPosition);
            Assert.NotNull(GameRun.Find("Copy/Guide_Copy_Thread/FirstMasterIcon").GetComponent<UITexture>().mainTexture);

            // Chapter 3 (the next stage's step): two rows and two markers, 1101 finished.
            Assert.Equal("Side story 2", GameRun.Label("Branch/Title/Switch/SwitchBtn/Label"));
            Assert.Equal("Hill camp", GameRun.Label("Branch/Panel/Grid/Guide_Copy_Branch0/LevelName"));
            Assert.Equal("Watchtower", GameRun.Label("Branch/Panel/Grid/Guide_Copy_Branch1/LevelName"));
            Assert.Null(GameRun.Find("Branch/Panel/Grid/Guide_Copy_Branch2"));
            // Only the marker of the finished 1101 carries a FinishIcon.
            Assert.NotNull(GameRun.Find("SroryMap/Guide_Copy_BranchEnter0/FinishIcon"));
            Assert.Null(GameRun.Find("SroryMap/Guide_Copy_BranchEnter1/FinishIcon"));
            // 10 attempts left over VIP 1's daily count of 12.
            Assert.Equal("10/12", GameRun.Label("Branch/Title/CanComplete/Num"));

            Assert.Equal("12/20", GameRun.Label("StarAndBaox/StarNum"));
            // 12 stars reach the first box but not the second, which needs 20.
            Assert.NotNull(GameRun.Find("StarAndBaox/Box1/CanGet"));
            Assert.Null(GameRun.Find("StarAndBaox/Box2/CanGet"));

            // The stage card re-centres the map on the entry (x shifted by a quarter screen, clamped).
            GameRun.Click("Copy/Guide_Copy_Thread");
            GameRun.Run(0.4f);
            // Expected map position after the card click; the 0.4 s run gives the move time to
            // settle before reading.
            Assert.Equal(new Vector3(-520, 0, 0), GameRun.Find("MapAndEnter/SroryMap").transform.localPosition);
        }

        [Fact]
        public void Details_ShowTheStagesVictoryRewardAndDrops()
        {
            OpenCopy();
            GameRun.Click("Copy/Guide_Copy_Thread/ShowBtn");
            WaitFor("CopyIntor/CloseBtn");
            GameRun.Run(0.1f);
            // Each list holds the Num labels of active slots: one victory reward of 300 and one
            // drop of 2 for the main stage.
            Assert.Equal(new List<string> { "300" }, SlotNums("CopyIntor/VictoryAward"));
            Assert.Equal(new List<string> { "2" }, SlotNums("CopyIntor/Scroll View/DropGrid"));
            GameRun.Click("CopyIntor/CloseBtn");
            // Closing removes the popup, so the same path can be waited for again below.
            Assert.Null(GameRun.Find("CopyIntor/CloseBtn"));

            // A side stage's row: its own reward replaces the last one.
            GameRun.Click("Guide_Copy_Branch0/ShowBtn");
            WaitFor("CopyIntor/CloseBtn");
            GameRun.Run(0.1f);
            Assert.Equal(new List<string> { "350" }, SlotNums("CopyIntor/VictoryAward"));
            // The side stage's drop grid shows two active slots, the first with an empty count.
            Assert.Equal(new List<string> { "", "2" }, SlotNums("CopyIntor/Scroll View/DropGrid"));
        }

        [Fact]
        public void Enter_OpensTheTeamPreset_StageOneGoesStraightToBattle_AnErrorShowsItsText()
        {
            OpenCopy();
            Assert.True(Opens(EPanelID.PresetTeam, () => GameRun.Click("SroryMap/Guide_Copy_ThreadEnter")));
            // Entering the main stage hands the preset manager the battle type and the next stage,
            // 3.
            Assert.Equal(battle.EBattleType.Main, PureSingleton<UIPresetTeamMgr>.instance.battleType);
            Assert.Equal(3, PureSingleton<UIPresetTeamMgr>.instance.levelId);

            // With nothing cleared yet, the reply asks for the battle itself (the waiting overlay stays up).
            Frame(ENetModule.Copy, (int)ECopyCmd.GET_FUBEN_INFO, InfoJson(0, 10));
            // result 0 is success; Opens returning false shows no PresetTeam open was posted
            // within 3 seconds.
            Assert.False(Opens(EPanelID.PresetTeam, () => Frame(ENetModule.Copy, (int)ECopyCmd.ENTER_FUBEN, "{\"result\":0}")));
            Assert.True(UIWaiting.isShowing);
            // Hide clears the overlay the success reply left, so it does not carry into the error
            // check.
            UIWaiting.Hide();

            Frame(ENetModule.Copy, (int)ECopyCmd.ENTER_FUBEN, "{\"result\":721}");
            GameRun.Run(0.1f);
            // A non-zero result is turned into text by NetResultCode; 721 is expected to give the
            // error_invalidate_level_id text in the one-button dialog.
            Assert.Equal(NetResultCode.GetCodeText(EResultCode.error_invalidate_level_id), GameRun.Label("OneBtnDialog/Label"));
        }

        [Fact]
        public void Chapters_ThePickerListsOpenChapters_OneIsChosen_ARowMovesTheMapToItsStage()
        {
            OpenCopy();
            GameRun.Click("Branch/Title/Switch/SwitchBtn");
            GameRun.Run(0.2f);
            Transform grid = GameRun.Find("PanSclectZhang/Panel/Grid").transform;
            // Two chapters are open; the second row is the current step 3 and carries the Selected
            // mark.
            Assert.Equal(2, grid.childCount);
            Assert.Equal("Side story 1", grid.GetChild(0).Find("Label").GetComponent<UILabel>().text);
            Assert.True(grid.GetChild(1).Find("Selected").gameObject.activeSelf);

            // Picker rows have no fixed path name, so the click goes straight to the child object.
            UICamera.Click(grid.GetChild(0).gameObject);
            GameRun.Run(0.3f);
            // The first row is chapter step 2; choosing it closes the picker and rebuilds the rows
            // and markers for that chapter.
            Assert.Equal(2, CopyData.CurrentBranchType);
            Assert.Null(GameRun.Find("Branch/Title/PanSclectZhang/Panel"));
            Assert.Equal("Side story 1", GameRun.Label("Branch/Title/Switch/SwitchBtn/Label"));
            Assert.Equal("Slime cave", GameRun.Label("Branch/Panel/Grid/Guide_Copy_Branch2/LevelName"));
            Assert.NotNull(GameRun.Find("SroryMap/Guide_Copy_BranchEnter2"));

            GameRun.Click("Branch/Panel/Grid/Guide_Copy_Branch2");
            GameRun.Run(0.4f);
            // The row click centres the map on that stage's marker, and the FX_FB_tubiao effect
            // sits 30 units above the marker.
            Assert.Equal(new Vector3(-620, -200, 0), GameRun.Find("MapAndEnter/SroryMap").transform.localPosition);
            Vector3 marker = GameRun.Find("SroryMap/Guide_Copy_BranchEnter2").transform.localPosition;
            Assert.Equal(marker + Vector3.up * 30, GameRun.Find("SroryMap/FX_FB_tubiao").transform.localPosition);
        }

        [Fact]
        public void SideStage_SweepNeedsTheVipLevel_ResetAndBuyAskFirst_StarBoxClaims()
        {
            OpenCopy();
            // VIP 1 sweeps 1-star stages only.
            GameRun.Click("Guide_Copy_Branch1/saodanBtn");
            // Watchtower needs a higher VIP level than 1, so the sweep shows the VIP text built
            // from 3 and 2 instead of sweeping.
            Assert.Equal(Language.text("ui_copy_SweepTips_VIPNotEnough", 3, 2), GameRun.Label("OneBtnDialog/Label"));
            GameRun.Click("OneBtnDialog/OkBtn");

            // Reset the finished 1101 (50 of 100 diamonds), then sweep it: the reward shows and the info push counts it.
            GameRun.Click("Guide_Copy_Branch0/chongzhiBtn");
            // The reset of finished 1101 asks for 50 diamonds; confirming sends the reset, and the
            // reply drops 1101 from finishedList.
            ClickDialogOk(Language.text("ui_copy_resetTips", 50));
            Assert.True(GameRun.RunUntil(() => !CopyData.copyInfo.finishedList.Contains(1101), 3));
            // The row is redrawn after the reset, so its sweep button is waited for before
            // clicking.
            WaitFor("Guide_Copy_Branch0/saodanBtn");
            Assert.True(Opens(EPanelID.GetReward, () => GameRun.Click("Guide_Copy_Branch0/saodanBtn")));
            // The info push after the sweep brings the count from 10 to 9.
            Assert.True(GameRun.RunUntil(() => GameRun.Label("Branch/Title/CanComplete/Num") == "9/12", 3));
            // Closes the reward panel before the next click.
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.GetReward);

            GameRun.Click("Branch/Title/BuyCSBtn");
            // The purchase costs 20; the pushed info sets 15 attempts and buyNum 1, and the shown
            // count may exceed the daily 12.
            ClickDialogOk(Language.text("ui_copy_buyCount", 20));
            Assert.True(GameRun.RunUntil(() => GameRun.Label("Branch/Title/CanComplete/Num") == "15/12", 3));
            Assert.Equal(1, CopyData.copyInfo.buyNum);

            // The reset and the purchase left 30 diamonds: too few, so the top-up dialog instead of the confirm.
            Assert.True(GameRun.RunUntil(() => PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)MoneyType.Diamonds) == 30, 3));
            GameRun.Click("Guide_Copy_Branch0/chongzhiBtn");
            // With too few diamonds, confirming the not-enough dialog leads to the top-up panel.
            Assert.True(Opens(EPanelID.Topup, () => ClickDialogOk(Language.text("ui_Diamonds_NotEnough"))));

            // Reopening the map redraws the star boxes before the claim.
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Copy);
            WaitFor("StarAndBaox/Box1/CanGet");
            Assert.True(Opens(EPanelID.GetReward, () => GameRun.Click("StarAndBaox/Box1")));
            // Claiming sets isGetReward1 and swaps the box to its opened look.
            Assert.True(CopyData.copyInfo.isGetReward1);
            Assert.NotNull(GameRun.Find("StarAndBaox/Box1/Opened"));
            GameRun.Click("StarAndBaox/Box2");
            // Box2 still needs 20 stars against 12, so it shows the not-enough text instead of a
            // reward.
            Assert.Equal(Language.text("ui_copy_starNotEnough", 20), GameRun.Label("OneBtnDialog/Label"));
        }

        [Fact]
        public void ActivityDoor_OpensWhenItsInfoArrives_WithEachTypesCount()
        {
            GameRun.LogIn("copy.json");
            // The door exists only after the main-city button is clicked and its info arrives.
            Assert.Null(GameRun.Find("CopyActivityDoor/Grid"));
            GameRun.Click("MainCity/Guide_Main_ActivityCopy");
            // Copy2, the third entry, is waited for so all three entries are built before reading.
            WaitFor("CopyActivityDoor/Grid/Copy2/Name");
            Assert.Equal(Language.text("ui_copyActivity_type1"), GameRun.Label("CopyActivityDoor/Grid/Copy0/Name"));
            // Copy0 shows type 1 with a count of 3, Copy2 a count of 1.
            Assert.Equal(Language.text("ui_copyActivity_num", 3), GameRun.Label("CopyActivityDoor/Grid/Copy0/Num"));
            Assert.Equal(Language.text("ui_copyActivity_num", 1), GameRun.Label("CopyActivityDoor/Grid/Copy2/Num"));
        }

        [Fact]
        public void ChapterChoice_TheFirstInfoPicksTheNextStagesStep_LaterInfoKeepsThePlayersChoice()
        {
            GameRun.LogIn("copy.json");
            // The login info picks step 3, that of next stage 3.
            Assert.Equal(3, CopyData.CurrentBranchType);
            CopyData.CurrentBranchType = 2;
            Frame(ENetModule.Copy, (int)ECopyCmd.GET_FUBEN_INFO, InfoJson(2, 10));
            // A later info keeps the choice the player made.
            Assert.Equal(2, CopyData.CurrentBranchType);

            // After a reset: a step below the first chapter picks none.
            CopyData.Dispose();
            Frame(ENetModule.Copy, (int)ECopyCmd.GET_FUBEN_INFO, InfoJson(0, 10));
            // lastPassMainId 0 makes the next stage 1, below the first chapter's step 2, so 0 is
            // chosen.
            Assert.Equal(0, CopyData.CurrentBranchType);
            Frame(ENetModule.Copy, (int)ECopyCmd.GET_FUBEN_INFO, InfoJson(1, 10));
            // 0 holds no choice, so the next info still picks: lastPassMainId 1 moves the next
            // stage to 2 and the choice becomes 2.
            Assert.Equal(2, CopyData.CurrentBranchType);
        }

        [Fact]
        public void RemainingCount_IsTheAttemptsLeftOverTheVipLevelsDailyCount()
        {
            OpenCopy();
            Assert.Equal("10/12", GameRun.Label("Branch/Title/CanComplete/Num"));
            // VIP 3's daily count is 16; the pushed info lowers attempts left to 4, giving 4/16.
            PlayerData.playerVo.vipLevel = 3;
            Frame(ENetModule.Copy, (int)ECopyCmd.GET_FUBEN_INFO, InfoJson(2, 4));
            GameRun.Run(0.1f);
            Assert.Equal("4/16", GameRun.Label("Branch/Title/CanComplete/Num"));
        }
    }
}
