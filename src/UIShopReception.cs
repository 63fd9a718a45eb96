using LitJson;
using Logic;

public class UIShopReception : NetBaseReception<UIShopReception>, INetReception
{
    /// <summary>
    /// Handles every shop reply; a nonzero result shows a tip and returns, so no local state
    /// changes for a failed request.
    /// </summary>
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The waiting mask is kept during game init data loading, and commands of 10000 or more
        // never hide it here.
        if (!GameInitRequest.isGettingData && !GameInitRequest.isInitRequest && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        switch ((UIShopCmd)mCmd)
        {
                //购买物品
            case UIShopCmd.BUY_ITEM:
                var data = Util.ToObject<UIShopNetVo.BuyItemSVo>(json);
                if (data.result != 0)
                {
                    NetResultCode.TipResult(data.result);
                    return;
                }
                // Marks only the one bought slot; the index must be the same slot index sent in
                // BuyItem.
                PureSingleton<UIShopDataMgr>.instance.SetIsBuy(data.shopType, data.index);
                break;
            case UIShopCmd.REFESH_SHOP:
                var data2 = Util.ToObject<UIShopNetVo.RefreshShopSVo>(json);
                if (data2.result != 0)
                {
                    NetResultCode.TipResult(data2.result);
                    return;
                }
                // A successful refresh changes nothing here; new goods come only through a
                // GET_SHOP_INFO reply.
                break;
            case UIShopCmd.GET_SHOP_INFO:
                var data3 = Util.ToObject<UIShopNetVo.GetShopInfoSVo>(json);
                if (data3.result != 0)
                {
                    NetResultCode.TipResult(data3.result);
                    return;
                }
                PureSingleton<UIShopDataMgr>.instance.SetData(data3);
                break;
            case UIShopCmd.OPEN_TREASURE:
                var data4 = Util.ToObject<UIShopNetVo.OpenTreasureSVo>(json);
                if (data4.result != 0)
                {
                    NetResultCode.TipResult(data4.result);
                    return;
                }
                // The free open time is stored before posting Shop_BuyTreasure so listeners read
                // the new value.
                PlayerData.playerVo.nextFreeOpenTime = data4.nextFreeOpenTime;
                //剩余的免费抽取时间改变
                MessageCenter.PostMessage(EMessage.Shop_BuyTreasure);
                // Looks up the box config by the type echoed back from the server, for its cost in
                // the purchase record.
                var treasureCfg = BaseCfgHelper<TreasureTypeCfgHelper,TreasureTypeCfg>.instance.GetCfg(data4.tresureType);
                TDGAUtil.OnPurchase("抽取宝箱" + treasureCfg.id, 1, treasureCfg.costDiamonds);
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Treasure, new UIFramework.PanelData(data4));
                break;
            case UIShopCmd.GET_BUY_VIP_GIFT_RECORD:
                // No result check here: the record list is taken as sent and replaces the whole
                // local list.
                var data5 = Util.ToObject<UIShopNetVo.BuyVipGiftRecordSVo>(json);
                PureSingleton<UIShopDataMgr>.instance.SetVIPGift(data5.getedList);
                // During init loading this reply counts as one received piece of startup data.
                if (GameInitRequest.isGettingData)
                {
                    GameInitRequest.ReceptionData();
                }
                break;
            case UIShopCmd.BUY_VIP_GIFT:
                var data6 = Util.ToObject<UIShopNetVo.BuyVipGiftSVo>(json);
                if (data6.result != 0)
                {
                    NetResultCode.TipResult(data6.result);
                    return;
                }
                var giftCfg = BaseCfgHelper<VIPGiftCfgHelper, VIPGiftCfg>.instance.GetCfg(data6.giftId);
                TDGAUtil.OnPurchase("购买VIP礼包" , 1, giftCfg.needDiamond);
                // Adds the bought gift locally so the list matches the server without fetching the
                // record again.
                PureSingleton<UIShopDataMgr>.instance.VIPGiftBuyID.Add(data6.giftId);
                MessageCenter.PostMessage(EMessage.VIP_BuyGift_Success);
                break;
            case UIShopCmd.DIMAOND_BUY_GOLD:
                var data7 = Util.ToObject<UIShopNetVo.BuyGoldSVo>(json);
                if (data7.result != 0)
                {
                    NetResultCode.TipResult(data7.result);
                    return;
                }
                // The price row is read with the count before this purchase plus one, that is the
                // first of this batch; the recorded total uses that row for every record.
                var buycountCfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PlayerData.playerVo.buyGoldCount + 1);
                TDGAUtil.OnPurchase("购买金币" , 1, buycountCfg.buyGold * data7.records.Count);
                // The count grows by the number of records returned, not by the number asked for.
                PlayerData.playerVo.buyGoldCount += data7.records.Count;
                MessageCenter.PostMessage(EMessage.BuyGold, data7.records);
                break;
        }
    }
}
