/*
 * Dispatches shop server replies by command number. Every reply except the VIP gift record is
 * first checked for a success result; on failure NetResultCode shows the tip and nothing else
 * happens. Successful replies update UIShopDataMgr or player data, report diamond spending to
 * TDGAUtil.OnPurchase, and post messages or open views so panels can redraw.
 */
using LitJson;
using Logic;

public class UIShopReception : NetBaseReception<UIShopReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Closes the waiting overlay that UIShopRequest opened, except while the initial data load
        // runs or for command numbers of 10000 and above.
        if (!GameInitRequest.isGettingData && !GameInitRequest.isInitRequest && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        switch ((UIShopCmd)mCmd)
        {
                //购买物品
            case UIShopCmd.BUY_ITEM:
                var buyVo = Util.ToObject<UIShopNetVo.BuyItemSVo>(json);
                if (buyVo.result != EResultCode.Success)
                {
                    NetResultCode.TipResult(buyVo.result);
                    return;
                }
                PureSingleton<UIShopDataMgr>.instance.SetIsBuy(buyVo.shopType, buyVo.index);
                break;
            // A successful refresh changes nothing here; no goods list is read from this reply.
            case UIShopCmd.REFESH_SHOP:
                var refreshVo = Util.ToObject<UIShopNetVo.RefreshShopSVo>(json);
                if (refreshVo.result != EResultCode.Success)
                {
                    NetResultCode.TipResult(refreshVo.result);
                    return;
                }
                break;
            case UIShopCmd.GET_SHOP_INFO:
                var shopInfoVo = Util.ToObject<UIShopNetVo.GetShopInfoSVo>(json);
                if (shopInfoVo.result != EResultCode.Success)
                {
                    NetResultCode.TipResult(shopInfoVo.result);
                    return;
                }
                PureSingleton<UIShopDataMgr>.instance.SetData(shopInfoVo);
                break;
            case UIShopCmd.OPEN_TREASURE:
                var treasureVo = Util.ToObject<UIShopNetVo.OpenTreasureSVo>(json);
                if (treasureVo.result != EResultCode.Success)
                {
                    NetResultCode.TipResult(treasureVo.result);
                    return;
                }
                // Stores the next free open time before posting Shop_BuyTreasure, so listeners
                // such as the treasure panel's RefreshBox read the new value.
                PlayerData.playerVo.nextFreeOpenTime = treasureVo.nextFreeOpenTime;
                //剩余的免费抽取时间改变
                MessageCenter.PostMessage(EMessage.Shop_BuyTreasure);
                var treasureCfg = BaseCfgHelper<TreasureTypeCfgHelper,TreasureTypeCfg>.instance.GetCfg(treasureVo.tresureType);
                TDGAUtil.OnPurchase("抽取宝箱" + treasureCfg.id, 1, treasureCfg.costDiamonds);
                // The whole reply object is passed to the Treasure view as its panel data.
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Treasure, new UIFramework.PanelData(treasureVo));
                break;
            case UIShopCmd.GET_BUY_VIP_GIFT_RECORD:
                // This reply is used without a result check, and during the initial load it also
                // reports back to GameInitRequest.
                var giftRecordVo = Util.ToObject<UIShopNetVo.BuyVipGiftRecordSVo>(json);
                PureSingleton<UIShopDataMgr>.instance.SetVIPGift(giftRecordVo.getedList);
                if (GameInitRequest.isGettingData)
                {
                    GameInitRequest.ReceptionData();
                }
                break;
            case UIShopCmd.BUY_VIP_GIFT:
                var giftVo = Util.ToObject<UIShopNetVo.BuyVipGiftSVo>(json);
                if (giftVo.result != EResultCode.Success)
                {
                    NetResultCode.TipResult(giftVo.result);
                    return;
                }
                var giftCfg = BaseCfgHelper<VIPGiftCfgHelper, VIPGiftCfg>.instance.GetCfg(giftVo.giftId);
                TDGAUtil.OnPurchase("购买VIP礼包" , 1, giftCfg.needDiamond);
                // Appends to the cached list instead of fetching the record again.
                PureSingleton<UIShopDataMgr>.instance.VIPGiftBuyID.Add(giftVo.giftId);
                MessageCenter.PostMessage(EMessage.VIP_BuyGift_Success);
                break;
            case UIShopCmd.DIMAOND_BUY_GOLD:
                var buyGoldVo = Util.ToObject<UIShopNetVo.BuyGoldSVo>(json);
                if (buyGoldVo.result != EResultCode.Success)
                {
                    NetResultCode.TipResult(buyGoldVo.result);
                    return;
                }
                // The price comes from the row after the current purchase count and is multiplied
                // by the number of records. With buyGoldCount 4 and 3 records, row 5's buyGold
                // times 3 is reported, and the count becomes 7.
                var buycountCfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PlayerData.playerVo.buyGoldCount + 1);
                TDGAUtil.OnPurchase("购买金币" , 1, buycountCfg.buyGold * buyGoldVo.records.Count);
                PlayerData.playerVo.buyGoldCount += buyGoldVo.records.Count;
                MessageCenter.PostMessage(EMessage.BuyGold, buyGoldVo.records);
                break;
        }
    }
}
