/*
 * Connects the shop panel to the message center and the refresh flow. A refresh looks up the
 * cached data for the current tab's shop, prices the next refresh from the buy-count table and
 * asks the player to confirm. Data, purchase and currency messages are forwarded to panel methods
 * while the panel is observed.
 */
using UIFramework;

/// <summary>
/// 商城：刷新（确认后花钻石刷新）、商店数据到达时重画当前页签、购买成功标记已售、货币变化时刷新数量
/// </summary>
public class UIShopLogic : UIBaseLogic<UIShopPanel>
{
    protected override void InitPanel()
    {
        panel.OnRefresh = g =>
        {
            ShopType type = UIShopUtil.GetShopType((UIShopTap)panel.ShopTapGroup.value);
            ShopData data;
            // Without cached data for this shop, the refresh button does nothing.
            if (!PureSingleton<UIShopDataMgr>.instance.allShopData.TryGetValue(type, out data))
            {
                return;
            }
            // The price comes from the row for the next refresh: after 2 refreshes today, row 3's
            // refreshShop is charged.
            int cost = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(data.refreshCountToDay + 1).refreshShop;
            string moneyName = ItemCfgHelper.instance.GetItemName((int)MoneyType.Diamonds);
            UIDialog.ShowTwoBtn(UIShopUtil.GetRefreshTips(cost, moneyName), "ui_Confirm", "ui_Cancel", () =>
            {
                // Diamonds are checked when the player confirms, not when the dialog opens.
                if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, cost))
                {
                    UIShopRequest.RefreshShop(type);
                }
            });
        };
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<ShopType>(EMessage.Shop_Refresh_Data, OnRefreshData);
            MessageCenter.AddMessage<ShopType, int>(EMessage.Shop_BuyItem_Success, panel.SetIsBuy);
            MessageCenter.AddMessage(EMessage.Diamonds_Refresh, panel.RefreshCurMoney);
            MessageCenter.AddMessage(EMessage.Medal_Refresh, panel.RefreshCurMoney);
            MessageCenter.AddMessage(EMessage.TrainMoney_Refresh, panel.RefreshCurMoney);
            MessageCenter.AddMessage(EMessage.GuildMoney_Refresh, panel.RefreshCurMoney);
        };
        // This must remove the same handlers that AddObserver added, one for one.
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<ShopType>(EMessage.Shop_Refresh_Data, OnRefreshData);
            MessageCenter.RemoveMessage<ShopType, int>(EMessage.Shop_BuyItem_Success, panel.SetIsBuy);
            MessageCenter.RemoveMessage(EMessage.Diamonds_Refresh, panel.RefreshCurMoney);
            MessageCenter.RemoveMessage(EMessage.Medal_Refresh, panel.RefreshCurMoney);
            MessageCenter.RemoveMessage(EMessage.TrainMoney_Refresh, panel.RefreshCurMoney);
            MessageCenter.RemoveMessage(EMessage.GuildMoney_Refresh, panel.RefreshCurMoney);
        };
    }

    private void OnRefreshData(ShopType type)
    {
        // Shows the tab of the shop whose data just arrived and updates its refresh time display.
        panel.SetGroup(UIShopUtil.GetShopTap(type));
        panel.UpdateRefreshTime();
    }
}
