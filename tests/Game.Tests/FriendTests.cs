/*
 * Drives the friend panel in the running game: OpenFriends logs in, installs the friend.json
 * replies, requests the pending list and opens the panel, and each test then clicks, types or
 * pushes server messages and polls row names, labels and dialogs. Row and Dialog read the screen
 * without asserting, so they can sit inside RunUntil and report absence as null or false. Ordering
 * is also checked straight on the shared UIFriendDataMgr, and the battle-scene flag the PK push
 * depends on is shared state, so tests set it explicitly.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Friend list, recommend/search/add, accept/remove/strength, pushes (incl. the PK
    // invitation), the profile popup. The server answers with Data/friend.json: friends Alice
    // (offline 2 h), Bob (online), Carol (offline 10 min), request from Dave, suggestions Erin/Frank,
    // search result Grace.
    public class FriendTests
    {
        /// <summary>
        /// Path prefix of the list rows; rows are named Item0, Item1 and so on in display order.
        /// </summary>
        const string List = "Friend/Animation/List/Grid/";

        /// <summary>Logs in, loads the request list and opens the friend panel from the main city.</summary>
        static void OpenFriends()
        {
            GameRun.LogIn("login.json");
            // Installed before AcceptFriend so that request is answered from friend.json.
            GameRun.Replies("friend.json");
            UIFriendRequest.AcceptFriend();
            GameRun.Click("Guide_Main_FriendsBtn");
            // Waits for the first row and for the waiting overlay to close, up to 20 seconds.
            Assert.True(GameRun.RunUntil(() => GameRun.Find(List + "Item0") != null && !UIWaiting.isShowing, 20), GameRun.Screen());
        }

        static string Row(int i)
        {
            // Null for a missing row, so asserting Row(n) is null checks the list has exactly n
            // rows.
            return GameRun.Find(List + "Item" + i) == null ? null : GameRun.Label(List + "Item" + i + "/Name");
        }

        static bool Dialog(string text)
        {
            // Checks existence first, so polling returns false while no dialog is up.
            return GameRun.Find("OneBtnDialog/Label") != null && GameRun.Label("OneBtnDialog/Label") == text;
        }

        [Fact]
        public void FriendButton_OpensTheListWithCountsAndTabs()
        {
            OpenFriends();

            // Bob is online so he leads; Carol left 10 min ago and comes before Alice, who left 2
            // h ago.
            Assert.Equal(new[] { "Bob", "Carol", "Alice" }, new[] { Row(0), Row(1), Row(2) });
            Assert.Equal("Friends: 3/50", GameRun.Label("Animation/FriendNum"));
            Assert.Equal("Received today: 3/10", GameRun.Label("Animation/GetPowerNum"));
            Assert.Equal("Sent today: 1/10", GameRun.Label("Animation/SendPowerNum"));
            // The requests tab is marked because Dave's request is pending.
            Assert.NotNull(GameRun.Find("Tab/Btn_2/Mark"));
            Assert.NotNull(GameRun.Find(List + "Item0/GiveBtn"));
            Assert.Equal("Online 10 min ago", GameRun.Label(List + "Item1/OfflineTime"));

            GameRun.Click("Tab/Btn_2");
            // The requests tab lists only Dave, with an accept button.
            Assert.Equal("Dave", Row(0));
            Assert.Null(Row(1));
            Assert.NotNull(GameRun.Find(List + "Item0/AgreeBtn"));
        }

        [Fact]
        public void FriendList_OnlineFirstThenLatestLeaveTime()
        {
            var list = new List<FriendInfo>();
            // 0 marks an online friend; the others carry leave times.
            long[] leave = { 100, 0, 300, 0, 200 };
            for (int i = 0; i < leave.Length; i++)
                list.Add(new FriendInfo { playerInfoVo = new OtherInfoVo { playerId = i, isOnline = leave[i] == 0, leaveGameTime = leave[i] } });

            PureSingleton<UIFriendDataMgr>.instance.SetFriend(new UIFriendNetVo.FriendListSVo { friendList = list });

            var order = PureSingleton<UIFriendDataMgr>.instance.friendAllList.ConvertAll(f => f.playerInfoVo.leaveGameTime);
            // Online rows come first, then the rest by leave time, newest first: 300, 200, 100.
            Assert.Equal(new long[] { 0, 0, 300, 200, 100 }, order);

            // Two online friends: the later leave time stays first.
            list = new List<FriendInfo>();
            // Both are online, so only leaveGameTime can decide the order.
            foreach (long t in new long[] { 500, 400 })
                list.Add(new FriendInfo { playerInfoVo = new OtherInfoVo { isOnline = true, leaveGameTime = t } });
            PureSingleton<UIFriendDataMgr>.instance.SetFriend(new UIFriendNetVo.FriendListSVo { friendList = list });
            Assert.Equal(new long[] { 500, 400 }, PureSingleton<UIFriendDataMgr>.instance.friendAllList.ConvertAll(f => f.playerInfoVo.leaveGameTime));
        }

        [Fact]
        public void Search_ShowsThePlayerAndAddSendsTheRequest_RecommendTabShowsSuggestions()
        {
            OpenFriends();

            GameRun.Type("Search/SearchInput", "Grace");
            GameRun.Click("Search/SearchBtn");
            // The search reply replaces the list with Grace alone.
            Assert.True(GameRun.RunUntil(() => Row(0) == "Grace", 5), GameRun.Screen());
            Assert.Null(Row(1));
            GameRun.Click(List + "Item0/AddBtn");
            // Adding sends the request and shows the confirmation.
            Assert.True(GameRun.RunUntil(() => Dialog("Friend request sent"), 5), GameRun.Screen());
            GameRun.Run(1);
            // no recommend list yet: nothing to remove from it, and no recommend request switches the list
            Assert.Equal("Grace", Row(0));
            Assert.True(GameRun.Find("Tab/Btn_0").GetComponent<UIToggle>().value);

            GameRun.Click("Tab/Btn_1");
            // The recommend tab asks for suggestions and shows Erin and Frank, each with an add
            // button.
            Assert.True(GameRun.RunUntil(() => Row(0) == "Erin" && Row(1) == "Frank", 5), GameRun.Screen());
            Assert.NotNull(GameRun.Find(List + "Item1/AddBtn"));
        }

        [Fact]
        public void Recommend_EmptyReply_ShowsAnEmptyListWithoutAskingAgain()
        {
            OpenFriends();
            GameRun.Click("Tab/Btn_1");
            Assert.True(GameRun.RunUntil(() => Row(0) == "Erin", 5), GameRun.Screen());

            // An empty body on the recommend reply clears the list.
            GameRun.Servers.Push(10, 4, "{}");
            Assert.True(GameRun.RunUntil(() => Row(0) == null, 5), GameRun.Screen());
            // A further second shows no new request went out: the list stays empty and no waiting
            // overlay appears.
            GameRun.Run(1);

            Assert.Null(Row(0));
            Assert.False(UIWaiting.isShowing);
        }

        [Fact]
        public void Search_EmptyName_ShowsTheTipAndSendsNothing()
        {
            OpenFriends();

            GameRun.Type("Search/SearchInput", "");
            GameRun.Click("Search/SearchBtn");

            // The tip appears at once and no overlay shows, so no request was sent.
            Assert.True(Dialog("Enter a player name"), GameRun.Screen());
            Assert.False(UIWaiting.isShowing);
            GameRun.Run(1);
            // The friend list is unchanged after a second.
            Assert.Equal("Bob", Row(0));
        }

        [Fact]
        public void AcceptRequest_MovesItToTheList_GiveOneMarksTheRow()
        {
            OpenFriends();

            GameRun.Click("Tab/Btn_2");
            GameRun.Click(List + "Item0/AgreeBtn");
            // Dave is player 2004; the reply makes him a friend and shows Done.
            Assert.True(GameRun.RunUntil(() => Dialog("Done") && PureSingleton<UIFriendDataMgr>.instance.IsFriend(2004), 5), GameRun.Screen());
            Assert.Null(Row(0));
            // With no request left the tab loses its mark.
            Assert.Null(GameRun.Find("Tab/Btn_2/Mark"));
            GameRun.Click("Tab/Btn_0");
            // Dave joins the list at the top and the count goes to 4.
            Assert.Equal("Dave", Row(0));
            Assert.Equal("Friends: 4/50", GameRun.Label("Animation/FriendNum"));

            // Bob is now the second row; the reply gives to him
            GameRun.Click(List + "Item1/GiveBtn");
            // The row swaps its give button for the Given mark and the sent count goes from 1 to
            // 2.
            Assert.True(GameRun.RunUntil(() => GameRun.Find(List + "Item1/Given") != null, 5), GameRun.Screen());
            Assert.Null(GameRun.Find(List + "Item1/GiveBtn"));
            Assert.Equal("Sent today: 2/10", GameRun.Label("Animation/SendPowerNum"));
        }

        [Fact]
        public void GiveToAll_UpdatesTheCountsAndEveryRow()
        {
            OpenFriends();

            GameRun.Click("Animation/SendAllBtn");

            // One reply gives to all three friends: the dialog reports three receipts and the sent
            // count goes from 1 to 4.
            Assert.True(GameRun.RunUntil(() => Dialog("Received stamina 3 times"), 5), GameRun.Screen());
            Assert.Equal("Sent today: 4/10", GameRun.Label("Animation/SendPowerNum"));
            for (int i = 0; i < 3; i++)
            {
                Assert.NotNull(GameRun.Find(List + "Item" + i + "/Given"));
                Assert.Null(GameRun.Find(List + "Item" + i + "/GiveBtn"));
            }
        }

        [Fact]
        public void Pushes_RequestRemovedReplyAndPkInvitationClosingAfter15s()
        {
            OpenFriends();

            // A removal push for Alice (1001) drops the third row and lowers the count to 2.
            GameRun.Servers.Push(10, 10002, "{\"removePlayer\":{\"playerId\":1001,\"name\":\"Alice\"}}");
            Assert.True(GameRun.RunUntil(() => Row(2) == null, 5), GameRun.Screen());
            Assert.Equal("Friends: 2/50", GameRun.Label("Animation/FriendNum"));

            // A request push for Eve adds her after Dave on the requests tab.
            GameRun.Servers.Push(10, 10003, "{\"askPlayerVo\":{\"playerId\":2005,\"name\":\"Eve\",\"isOnline\":true}}");
            GameRun.Click("Tab/Btn_2");
            Assert.True(GameRun.RunUntil(() => Row(1) == "Eve", 5), GameRun.Screen());

            // isAgree 1 in the reply push shows the accepted text.
            GameRun.Servers.Push(10, 10001, "{\"rePlayerInfoVo\":{\"playerId\":3005,\"name\":\"Grace\"},\"isAgree\":1}");
            Assert.True(GameRun.RunUntil(() => Dialog("Grace accepted your friend request"), 5), GameRun.Screen());

            battle.HBattleDataMgr.instance.IsBattleScene = false;   // out of any battle an earlier test left
            GameRun.Servers.Push(10, 10005, "{\"requestPlayer\":{\"playerId\":1002,\"name\":\"Bob\"}}");
            Assert.True(GameRun.RunUntil(() => GameRun.Find("Dialog/Label") != null, 5), GameRun.Screen());
            Assert.Equal("Bob challenges you to a duel", GameRun.Label("Dialog/Label"));
            // The invitation is still up at 14 s and gone at 15.5 s, so it closes at about 15 s.
            GameRun.Run(14);
            Assert.NotNull(GameRun.Find("Dialog/Label"));
            GameRun.Run(1.5f);
            Assert.Null(GameRun.Find("Dialog/Label"));
        }

        [Fact]
        public void PkInvitation_DuringABattle_IsNotShown()
        {
            OpenFriends();
            // The flag is restored in finally because it stays set for later tests.
            battle.HBattleDataMgr.instance.IsBattleScene = true;
            try
            {
                GameRun.Servers.Push(10, 10005, "{\"requestPlayer\":{\"playerId\":1002,\"name\":\"Bob\"}}");
                GameRun.Run(1);
                // No dialog after a second: invitations during a battle are not shown.
                Assert.Null(GameRun.Find("Dialog/Label"));
            }
            finally
            {
                battle.HBattleDataMgr.instance.IsBattleScene = false;
            }
        }

        [Fact]
        public void Profile_ShowsTheFriend_CloseAndDeleteRemovesIt()
        {
            OpenFriends();

            GameRun.Click(List + "Item0");
            Assert.Equal("Bob", GameRun.Label("FriendInfo/FirendInfor/FriendName"));
            Assert.Equal("Level: 20", GameRun.Label("FriendInfo/FirendInfor/FriendLv"));
            Assert.NotNull(GameRun.Find("FriendInfo/ChatBtn"));
            // Cards show only after their button is clicked.
            GameRun.Click("FriendInfo/FriendCardsBtn");
            Assert.NotNull(GameRun.Find("FriendInfo/FriendCards"));
            GameRun.Click("FriendInfo/CloseBtn");
            // Close removes the popup.
            Assert.Null(GameRun.Find("FriendInfo/FirendInfor"));

            GameRun.Click(List + "Item2");
            Assert.Equal("Alice", GameRun.Label("FriendInfo/FirendInfor/FriendName"));
            // Cards are hidden again for a newly opened profile.
            Assert.Null(GameRun.Find("FriendInfo/FriendCards"));
            Assert.Equal("Online 2 h ago", GameRun.Label("FriendInfo/FirendInfor/FriendOfflineTime"));
            GameRun.Click("FriendInfo/DeleteFriendBtn");

            // Deleting closes the popup, removes Alice's row and drops 1001 from the data manager.
            Assert.True(GameRun.RunUntil(() => Dialog("Friend removed"), 5), GameRun.Screen());
            Assert.Null(GameRun.Find("FriendInfo/FirendInfor"));
            Assert.Null(Row(2));
            Assert.Equal("Friends: 2/50", GameRun.Label("Animation/FriendNum"));
            Assert.False(PureSingleton<UIFriendDataMgr>.instance.IsFriend(1001));
        }
    }
}
