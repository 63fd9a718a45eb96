/*
 * These tests drive the bag, shop, treasure and gold-buying screens end to end. Each test logs in
 * with the bagshop.json answers, opens a panel through MessageCenter, clicks widgets by their
 * scene path, and checks labels and player data. Server pushes are injected straight into the
 * client's dispatcher with Frame. Requests the screens send are answered from the loaded replies
 * while GameRun runs frames. Panels, dialogs and replies take several frames, so Open runs a short
 * stretch and WaitFor and WaitGone poll against a limit before asserting. Shared state a test
 * changes, such as TimerManager.serviceTime or a MessageCenter handler, is put back in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UIFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The bag in step with the server, the bag screen, the shop, the sell-goods popup, the treasure
    // box, buying gold and the VIP gift record. bagshop.json is login.json (player Tester, level 12) with a bag
    // of 52000 gold, 860 diamonds, 300 medals, 120 training coins, pieces, 4 stamina potions, 2 exp potions,
    // 2 old coins (sell-only) and a fire crystal, plus the shop and bag answers.
    public class BagShopTests
    {
        static UIBagDataMgr Bag
        {
            get { return PureSingleton<UIBagDataMgr>.instance; }
        }

        /// <summary>Hands a frame to the program's dispatcher, as the socket pump does.</summary>
        static void Frame(ENetModule module, int cmd, string json)
        {
            // The second argument is passed as null; the tests assert straight after a Frame call
            // without running frames, so the handling and any redraw of an open panel are done by
            // the time it returns.
            GameSocket.Instance.clientCallback.ProcessNetMessage(new Msg { module = (int)module, cmd = cmd, json = json }, null);
        }

        static void Open(EPanelID id)
        {
            MessageCenter.PostMessage(EMessage.Open_View, id);
            // A tenth of a second of frames lets the panel build before its widgets are looked up;
            // slower parts such as the shop grid are still awaited with WaitFor.
            GameRun.Run(0.1f);
        }

        static void WaitFor(string path)
        {
            // Runs frames until the path resolves or the limit of 5 is reached; the failure
            // message carries the path and a dump of the current screen.
            Assert.True(GameRun.RunUntil(() => GameRun.Find(path) != null, 5), "no " + path + "\n" + GameRun.Screen());
        }

        static void WaitGone(string path)
        {
            // The same poll the other way, for popups that close a few frames after a confirm.
            Assert.True(GameRun.RunUntil(() => GameRun.Find(path) == null, 5), "still " + path + "\n" + GameRun.Screen());
        }

        static long LocalTime(int hour, int minute)
        {
            // Builds a wall-clock time in the machine's own zone on one fixed day, so
            // LocalTime(14, 0) is 14:00 local whatever zone the tests run in.
            DateTime local = new DateTime(2025, 12, 14, hour, minute, 0, DateTimeKind.Local);
            // Turns it into milliseconds since the Unix epoch in UTC, the form the test writes
            // into TimerManager.serviceTime.
            return (long)(local.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        [Fact]
        public void Bag_ListAndPushes_KeepTheBagCurrenciesAndTheOpenScreen()
        {
            GameRun.LogIn("bagshop.json");
            // The 4 stamina potions (21001) from bagshop.json are already in the bag manager after
            // login, before any panel opens.
            Assert.Equal(4, Bag.GetItemNum(21001));
            Open(EPanelID.Bag);
            Assert.Equal("Stamina potion", GameRun.Label("Bag/Animation/Details/Name"));
            Assert.NotNull(GameRun.Find("Bag/Animation/ItemList/Grid/Item2"));

            // A new list redraws the open bag with that list.
            Frame(ENetModule.Bag, (int)GoodsCmd.GET_GOOD_LSIT, "{\"result\":0,\"goods\":[{\"baseId\":21002,\"goodsNum\":7},{\"baseId\":1,\"goodsNum\":500}]}");
            // The new list replaces the old one rather than merging, and goods 1 is not drawn as a
            // grid entry, so only the exp potion remains as Item0 and becomes the selected
            // details.
            Assert.Null(GameRun.Find("Bag/Animation/ItemList/Grid/Item1"));
            Assert.Equal("Exp potion", GameRun.Label("Bag/Animation/Details/Name"));
            Assert.Equal("7", GameRun.Label("Bag/Animation/ItemList/Grid/Item0/Num"));

            // CHANGE_NUM sets an absolute count: goods 1 goes from the list's 500 to 60000, not
            // 60500, and PlayerData.playerVo.gold follows the bag.
            Frame(ENetModule.Bag, (int)GoodsCmd.CHANGE_NUM, "{\"goodsId\":1,\"goodsNum\":60000,\"wayType\":0}");
            Assert.Equal(60000, PlayerData.playerVo.gold);
            Assert.Equal(60000, Bag.GetItemNum(1));

            // ADD_GOOD opens the Common_GetItem popup naming the goods and count, which closes
            // through its CloseBtn.
            Frame(ENetModule.Bag, (int)GoodsCmd.ADD_GOOD, "{\"baseId\":41001,\"goodsNum\":2,\"wayType\":0}");
            Assert.Equal("Fire crystal x2", GameRun.Label("Common_GetItem/Name"));
            GameRun.Click("Common_GetItem/CloseBtn");
            Assert.Null(GameRun.Find("Common_GetItem/Name"));

            // A count of 0 removes the goods; with the list now empty the bag shows its Empty
            // state in place of the details panel.
            Frame(ENetModule.Bag, (int)GoodsCmd.CHANGE_NUM, "{\"goodsId\":21002,\"goodsNum\":0,\"wayType\":0}");
            Assert.False(Bag.ContainsItem(21002));
            Assert.NotNull(GameRun.Find("Bag/Animation/Empty"));
            Assert.Null(GameRun.Find("Bag/Animation/Details"));
        }

        [Fact]
        public void Bag_TabsByType_CompoundUseAndSellWithAChosenCount()
        {
            GameRun.LogIn("bagshop.json");
            Open(EPanelID.Bag);
            // Btn_1 filters the list to pieces and selects the first one; Item3 is absent, so the
            // tab holds at most three entries.
            GameRun.Click("Bag/Animation/Tabs/Btn_1");
            Assert.Equal("Universal piece", GameRun.Label("Bag/Animation/Details/Name"));
            GameRun.Click("Bag/Animation/ItemList/Grid/Item1");
            Assert.Equal("Swordsman piece", GameRun.Label("Bag/Animation/Details/Name"));
            // 12 is the count of Swordsman pieces held, shown on the entry's Num label.
            Assert.Equal("12", GameRun.Label("Bag/Animation/ItemList/Grid/Item1/Num"));
            Assert.Null(GameRun.Find("Bag/Animation/ItemList/Grid/Item3"));

            // Recipes that can be made come first: the pieces (one universal piece each), then the big
            // stamina potion (3 stamina potions of the 4 held).
            Assert.NotNull(GameRun.Find("Bag/Animation/Tabs/Btn_3/RedPoint"));
            GameRun.Click("Bag/Animation/Tabs/Btn_3");
            Assert.Equal("Swordsman piece", GameRun.Label("Bag/Animation/Details/Name"));
            GameRun.Click("Bag/Animation/ItemList/Grid/Item3");
            Assert.Equal("Big stamina potion", GameRun.Label("Bag/Animation/Details/Name"));
            Assert.NotNull(GameRun.Find("Bag/Animation/ItemList/Grid/Item3/RedPoint"));
            Assert.Equal("4/3", GameRun.Label("Bag/Animation/Details/Need/Need0/Num"));
            GameRun.Click("Bag/Animation/Details/CompoundBtn");
            WaitFor("OneBtnDialog/Label");
            Assert.Equal("Compound succeeded", GameRun.Label("OneBtnDialog/Label"));
            // After compounding, 4 − 3 = 1 potion is left, below the 3 needed, so the held count
            // is wrapped in NGUI's red colour markup while the crafted item stays selected.
            Assert.Equal("[ff0000]1[-]/3", GameRun.Label("Bag/Animation/Details/Need/Need0/Num"));
            Assert.Equal("Big stamina potion", GameRun.Label("Bag/Animation/Details/Name"));
            Assert.Null(GameRun.Find("Bag/Animation/ItemList/Grid/Item4/RedPoint"));
            // The result dialog and the gained-goods popup are both closed before switching tabs,
            // as they sit over the bag.
            GameRun.Click("OneBtnDialog/OkBtn");
            GameRun.Click("Common_GetItem/CloseBtn");

            GameRun.Click("Bag/Animation/Tabs/Btn_0");
            GameRun.Click("Bag/Animation/ItemList/Grid/Item1");
            Assert.Equal("Exp potion", GameRun.Label("Bag/Animation/Details/Name"));
            // UseBtn opens the SaleNum count popup; while it is open the test injects a USE_GOOD
            // reply with result 3.
            GameRun.Click("Bag/Animation/Details/UseBtn");
            // A failed use shows its error and keeps the count popup open.
            Frame(ENetModule.Bag, (int)GoodsCmd.USE_GOOD, "{\"result\":3}");
            Assert.Equal(Language.text("error_item_not_enough"), GameRun.Label("OneBtnDialog/Label"));
            GameRun.Click("OneBtnDialog/OkBtn");
            // Confirming again sends the use, whose loaded reply succeeds and closes the popup;
            // the 2 exp potions less the 1 used leave 1.
            GameRun.Click("SaleNum/ConfirmBtn");
            WaitGone("SaleNum/ConfirmBtn");
            Assert.Equal(1, Bag.GetItemNum(21002));

            // The compounded potion was added last: stamina, exp, old coin, big stamina.
            Assert.NotNull(GameRun.Find("Bag/Animation/ItemList/Grid/Item3"));
            GameRun.Click("Bag/Animation/ItemList/Grid/Item2");
            Assert.Equal("Old coin", GameRun.Label("Bag/Animation/Details/Name"));
            // The old coin is sell-only, so its details show a SellBtn and no UseBtn.
            Assert.Null(GameRun.Find("Bag/Animation/Details/UseBtn"));
            GameRun.Click("Bag/Animation/Details/SellBtn");
            Assert.Equal("1", GameRun.Label("SaleNum/Count"));
            // The count starts at 1 and is capped at the 2 coins held, so the second press leaves
            // it at 2.
            GameRun.Click("SaleNum/AddBtn");
            GameRun.Click("SaleNum/AddBtn");
            Assert.Equal("2", GameRun.Label("SaleNum/Count"));
            GameRun.Click("SaleNum/ConfirmBtn");
            WaitGone("SaleNum/ConfirmBtn");
            // Selling both coins takes gold from 52000 to 52200, 100 a coin, and the emptied entry
            // drops out of the list.
            Assert.Equal(52200, PlayerData.playerVo.gold);
            Assert.Null(GameRun.Find("Bag/Animation/ItemList/Grid/Item3"));
        }

        [Fact]
        public void ShopItem_HeldShowsItsDetails_ReleaseHidesThem_AShortPressShowsNothing()
        {
            GameRun.LogIn("bagshop.json");
            Open(EPanelID.Shop);
            GameRun.Click("Shop_SellGoods/CloseBtn");
            WaitFor("Shop/Animation/Panel/Grid/Item0");
            GameObject item = GameRun.Find("Shop/Animation/Panel/Grid/Item0");
            // A press released after 0.1 is shorter than the hold that opens ItemDetails, so
            // nothing opens even after 0.5 more, while a press held for 0.5 does open it.
            UICamera.Press(item, true);
            GameRun.Run(0.1f);
            UICamera.Press(item, false);
            GameRun.Run(0.5f);
            Assert.Null(GameRun.Find("ItemDetails/Content/Name"));

            UICamera.Press(item, true);
            GameRun.Run(0.5f);
            Assert.Equal("Stamina potion", GameRun.Label("ItemDetails/Content/Name"));
            // Num shows the 4 stamina potions already in the bag, not the shop's pack of 5.
            Assert.Equal("4", GameRun.Label("ItemDetails/Content/Num"));
            UICamera.Press(item, false);
            // Releasing the press closes the details popup.
            WaitGone("ItemDetails/Content/Name");
        }

        [Fact]
        public void Shop_ShowsOpenTabs_BuysMarksSold_LockedTabRefuses_RefreshShowsNewGoods()
        {
            GameRun.LogIn("bagshop.json");
            Open(EPanelID.Shop);
            // While sell-only goods remain the shop opens the sell-goods popup first, so it is
            // closed before the grid is used.
            GameRun.Click("Shop_SellGoods/CloseBtn");
            WaitFor("Shop/Animation/Panel/Grid/Item2");
            Assert.Equal("Stamina potion", GameRun.Label("Shop/Animation/Panel/Grid/Item0/Name/Label"));
            Assert.Equal("20", GameRun.Label("Shop/Animation/Panel/Grid/Item0/Price/NumLabel"));
            Assert.Equal("Archer", GameRun.Label("Shop/Animation/Panel/Grid/Item2/Name/Label"));
            Assert.NotNull(GameRun.Find("Shop/Animation/Panel/Grid/Item2/SaleEnd"));
            Assert.Null(GameRun.Find("Shop/Animation/Panel/Grid/Item0/SaleEnd"));
            // The diamond tab shows the refresh cost, 20, and no Currency counter; the medal tab
            // instead shows the 300 medals held.
            Assert.Equal("20", GameRun.Label("Shop/Animation/CostCurrency/Num"));
            Assert.Null(GameRun.Find("Shop/Animation/Currency"));

            GameRun.Click("Shop/Animation/Panel/Grid/Item0");
            Assert.Equal("Buy Stamina potionx5 for 20 Diamond?", GameRun.Label("Dialog/Label"));
            GameRun.Click("Dialog/OkBtn");
            WaitFor("Shop/Animation/Panel/Grid/Item0/SaleEnd");
            // Diamonds change only once the buy reply is handled: 860 − 20 = 840.
            Assert.True(GameRun.RunUntil(() => PlayerData.playerVo.diamond == 840, 5));
            GameRun.Click("Shop/Animation/Panel/Grid/Item0");
            // A sold entry answers a click with a LabDialog tip instead of a buy dialog.
            Assert.Equal("Sold out", GameRun.Label("LabDialog/Label"));

            GameRun.Click("Shop/Animation/ShopTap/Btn_1");
            Assert.Equal("Archer piece", GameRun.Label("Shop/Animation/Panel/Grid/Item0/Name/Label"));
            Assert.Equal("300", GameRun.Label("Shop/Animation/Currency/Num"));
            // Btn_3 is greyed to 0.4 because it opens at level 20 and the player is level 12;
            // clicking it only shows the tip, and the toggle and grid stay on Btn_1.
            Assert.Equal(new Color(0.4f, 0.4f, 0.4f, 1f), GameRun.Find("Shop/Animation/ShopTap/Btn_3").GetComponent<UISprite>().color);
            GameRun.Click("Shop/Animation/ShopTap/Btn_3");
            Assert.Equal("Opens at level 20", GameRun.Label("LabDialog/Label"));
            Assert.True(GameRun.Find("Shop/Animation/ShopTap/Btn_1").GetComponent<UIToggle>().value);
            Assert.Equal("Archer piece", GameRun.Label("Shop/Animation/Panel/Grid/Item0/Name/Label"));

            GameRun.Click("Shop/Animation/ShopTap/Btn_0");
            GameRun.Click("Shop/Animation/RefreshBtn");
            Assert.Equal("Refresh the shop for 20 Diamond?", GameRun.Label("Dialog/Label"));
            GameRun.Click("Dialog/OkBtn");
            // The refresh reply brings new goods; the next refresh now costs 40 and diamonds fall
            // from 840 to 820.
            Assert.True(GameRun.RunUntil(() => GameRun.Label("Shop/Animation/Panel/Grid/Item0/Name/Label") == "Exp potion", 5), GameRun.Screen());
            Assert.Equal("40", GameRun.Label("Shop/Animation/CostCurrency/Num"));
            Assert.Null(GameRun.Find("Shop/Animation/Panel/Grid/Item0/SaleEnd"));
            Assert.Equal(820, PlayerData.playerVo.diamond);
        }

        [Fact]
        public void Shop_LeftoverSellItems_OpenThePopup_ThatSellsThemAll()
        {
            GameRun.LogIn("bagshop.json");
            Open(EPanelID.Shop);
            WaitFor("Shop_SellGoods/GetBtn");
            // Two old coins at 100 gold each give the 200 shown.
            Assert.Equal("200", GameRun.Label("Shop_SellGoods/PriceGolds/Label"));
            Assert.Equal("2", GameRun.Label("Shop_SellGoods/ItemCost/Grid/PART_Item(Clone)/Num"));
            GameRun.Click("Shop_SellGoods/GetBtn");
            // GetBtn closes the popup at once; gold and the bag change only when the sell reply is
            // handled.
            Assert.Null(GameRun.Find("Shop_SellGoods/GetBtn"));
            Assert.True(GameRun.RunUntil(() => PlayerData.playerVo.gold == 52200, 5));
            Assert.False(Bag.ContainsItem(31001));

            // With no sell-only goods left, hiding and reopening the shop shows no sell popup.
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Shop);
            Open(EPanelID.Shop);
            Assert.Null(GameRun.Find("Shop_SellGoods/GetBtn"));
        }

        [Fact]
        public void Treasure_OpensABox_ResultShowsTheRewardsOneByOne()
        {
            GameRun.LogIn("bagshop.json");
            Open(EPanelID.TreasurePanel);
            Assert.Equal("280 diamonds", GameRun.Label("TreasurePanel/Boxes/Box1/Cost"));
            GameRun.Click("TreasurePanel/Boxes/Box1/OpenBtn");
            // Opening Box1 shows its rewards in the Treasure popup, one at a time with a progress
            // count, in place of the Common_GetItem popup.
            WaitFor("Treasure/Name");
            Assert.Equal("Stamina potion x2", GameRun.Label("Treasure/Name"));
            Assert.Equal("1/3", GameRun.Label("Treasure/Progress"));
            Assert.Null(GameRun.Find("Common_GetItem/Name"));
            // The open reply carries the next free open time, which the player data keeps exactly
            // as sent.
            Assert.Equal(1765792800000L, PlayerData.playerVo.nextFreeOpenTime);
            Assert.Equal("100 diamonds", GameRun.Label("TreasurePanel/Boxes/Box0/Cost"));

            GameRun.Click("Treasure/NextBtn");
            Assert.Equal("Swordsman piece x5", GameRun.Label("Treasure/Name"));
            GameRun.Click("Treasure/NextBtn");
            // The third reward is a card, so it is named without a count and also opens the
            // GetCard popup.
            Assert.Equal("Mage", GameRun.Label("Treasure/Name"));
            Assert.Equal("3/3", GameRun.Label("Treasure/Progress"));
            Assert.NotNull(GameRun.Find("GetCard/Name"));
            GameRun.Click("Treasure/NextBtn");
            // NextBtn on the last reward closes the popup.
            Assert.Null(GameRun.Find("Treasure/Name"));
        }

        [Fact]
        public void BuyGold_AndVipGiftRecord_UpdateThePlayerAndTheShopData()
        {
            GameRun.LogIn("bagshop.json");
            // The record is internal to the game; read as the VIP screen would.
            object bought = typeof(UIShopDataMgr).GetField("VIPGiftBuyID", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(PureSingleton<UIShopDataMgr>.instance);
            // Filled at login from the VIP gift record in bagshop.json: one bought gift, id 1.
            Assert.Equal(new List<int> { 1 }, bought);

            int records = 0;
            // The handler counts the records in the BuyGold message; it is removed in finally so a
            // failed wait leaves no handler behind for later tests.
            Handler<List<UIShopNetVo.BuyGoldRecord>> onBuy = list => records = list.Count;
            MessageCenter.AddMessage(EMessage.BuyGold, onBuy);
            try
            {
                // BuyCoin(2) is answered with two purchase records; gold rises from 52000 to
                // 54000, 2000 in all, and buyGoldCount becomes 2.
                UIShopRequest.BuyCoin(2);
                Assert.True(GameRun.RunUntil(() => records == 2, 5));
            }
            finally
            {
                MessageCenter.RemoveMessage(EMessage.BuyGold, onBuy);
            }
            Assert.Equal(2, PlayerData.playerVo.buyGoldCount);
            Assert.Equal(54000, PlayerData.playerVo.gold);
        }

        [Fact]
        public void MoneyCheck_NotEnough_TipsInsteadOfBuying_DiamondsOfferTopup()
        {
            GameRun.LogIn("bagshop.json");
            Open(EPanelID.Shop);
            GameRun.Click("Shop_SellGoods/CloseBtn");
            WaitFor("Shop/Animation/Panel/Grid/Item0");
            GameRun.Click("Shop/Animation/ShopTap/Btn_1");
            // Goods 3 is the counter the medal tab shows; setting it to 50 leaves too few medals
            // for Item0.
            Frame(ENetModule.Bag, (int)GoodsCmd.CHANGE_NUM, "{\"goodsId\":3,\"goodsNum\":50,\"wayType\":0}");
            Assert.Equal("50", GameRun.Label("Shop/Animation/Currency/Num"));
            GameRun.Click("Shop/Animation/Panel/Grid/Item0");
            // Without enough medals a one-button tip appears and no buy confirmation is offered.
            Assert.Equal(Language.text("ui_Medal_NotEnough"), GameRun.Label("OneBtnDialog/Label"));
            Assert.Null(GameRun.Find("Dialog/Label"));
            GameRun.Click("OneBtnDialog/OkBtn");

            GameRun.Click("Shop/Animation/ShopTap/Btn_0");
            // Goods 2, the diamonds, is set to 10, too few for Item1.
            Frame(ENetModule.Bag, (int)GoodsCmd.CHANGE_NUM, "{\"goodsId\":2,\"goodsNum\":10,\"wayType\":0}");
            GameRun.Click("Shop/Animation/Panel/Grid/Item1");
            Assert.Equal(Language.text("ui_Diamonds_NotEnough"), GameRun.Label("Dialog/Label"));
            // For diamonds the tip is a two-button Dialog whose OK opens the Topup panel; nothing
            // is bought, so Item1 is not marked sold.
            GameRun.Click("Dialog/OkBtn");
            Assert.True(GameRun.RunUntil(() => UIManager.Instance.IsOnShowing(EPanelID.Topup), 2));
            Assert.Null(GameRun.Find("Shop/Animation/Panel/Grid/Item1/SaleEnd"));
        }

        [Fact]
        public void ShopInfo_ZeroIdGoodsAreStrippedWithTheirSoldFlags()
        {
            GameRun.LogIn("bagshop.json");
            Open(EPanelID.Shop);
            GameRun.Click("Shop_SellGoods/CloseBtn");
            WaitFor("Shop/Animation/Panel/Grid/Item2");
            // Zero ids are dropped with the isSold flag at the same index: goods [0,101,0,0,102]
            // with flags [T,F,T,T,T] become 101 unsold and 102 sold, two entries, and
            // refreshCountToDay 2 raises the shown refresh cost to 60.
            Frame(ENetModule.SHOP, (int)UIShopCmd.GET_SHOP_INFO, "{\"result\":0,\"shopType\":3,\"goods\":[0,101,0,0,102],\"isSold\":[true,false,true,true,true],\"refreshCountToDay\":2}");
            Assert.Equal("Stamina potion", GameRun.Label("Shop/Animation/Panel/Grid/Item0/Name/Label"));
            Assert.Null(GameRun.Find("Shop/Animation/Panel/Grid/Item0/SaleEnd"));
            Assert.Equal("Swordsman piece", GameRun.Label("Shop/Animation/Panel/Grid/Item1/Name/Label"));
            Assert.NotNull(GameRun.Find("Shop/Animation/Panel/Grid/Item1/SaleEnd"));
            Assert.Null(GameRun.Find("Shop/Animation/Panel/Grid/Item2"));
            Assert.Equal("60", GameRun.Label("Shop/Animation/CostCurrency/Num"));
        }

        [Fact]
        public void NextRefreshTime_IsTheNextRefreshHour_WrappingToTheFirstOne()
        {
            GameRun.LogIn("bagshop.json");
            Assert.Equal(new List<int> { 9, 12, 18, 21 }, WorldRule.shop_refresh_times);
            // serviceTime is global, so it is saved here and restored in finally for the tests
            // that follow.
            long now = TimerManager.serviceTime;
            try
            {
                TimerManager.serviceTime = LocalTime(14, 0);
                Open(EPanelID.Shop);
                Assert.Equal("18:00", GameRun.Label("Shop/Animation/NextTime/RefreshTime"));
                TimerManager.serviceTime = LocalTime(12, 0);
                // The label is the first refresh hour after now: 14:00 gives 18:00, and exactly
                // 12:00 also gives 18:00, so an hour equal to now is passed over; after 21:00 it
                // wraps to the first hour, 09:00, and 07:00 gives 09:00 too.
                Assert.Equal("18:00", PureSingleton<UIShopDataMgr>.instance.nextRefreshTime);
                TimerManager.serviceTime = LocalTime(21, 30);
                Assert.Equal("09:00", PureSingleton<UIShopDataMgr>.instance.nextRefreshTime);
                TimerManager.serviceTime = LocalTime(7, 0);
                Assert.Equal("09:00", PureSingleton<UIShopDataMgr>.instance.nextRefreshTime);
            }
            finally
            {
                TimerManager.serviceTime = now;
            }
        }
    }
}
