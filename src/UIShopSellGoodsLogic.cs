/*
 * Wires the sell-goods popup: closing just hides it, while confirming sends a sell request for the
 * current GetJustSell list and then hides it.
 */
using UnityEngine;
public class UIShopSellGoodsLogic : UIBaseLogic<UIShopSellGoodsPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = (g) =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Shop_SellGoods);
        };
        panel.OnGet = g =>
        {
            var data = PureSingleton<UIBagDataMgr>.instance.GetJustSell();
            UIBagRequest.SellItem(data);
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Shop_SellGoods);
        };
    }
}
