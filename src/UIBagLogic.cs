/*
 * Wires the bag panel's buttons and message subscriptions. Sell and use open the SaleNum panel
 * with the selected goods. Compound sends a synthesis request once every material passes
 * UIBagUtil.CheckItemEnough. Bag and compound messages rebuild the list.
 */
using UIFramework;

/// <summary>
/// 背包：出售、使用打开数量界面（SaleNum），合成先检查材料再发请求；背包变化时刷新列表和合成红点
/// </summary>
public class UIBagLogic : UIBaseLogic<UIBagPanel>
{
    protected override void InitPanel()
    {
        panel.OnSell = g => OpenSaleNum(SendType.Sell);
        panel.OnUse = g => OpenSaleNum(SendType.Use);
        panel.OnCompound = g =>
        {
            ItemCfg cfg = panel.SelectedRecipe;
            // The first material that fails the check ends the handler, and no request is sent.
            foreach (ItemData item in cfg.needItem)
            {
                if (!UIBagUtil.CheckItemEnough(item.item, item.num))
                {
                    return;
                }
            }
            UIBagRequest.SynthesisItem(cfg.id);
        };
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Bag_List_Refresh, panel.UpdateList);
            MessageCenter.AddMessage(EMessage.Bag_OnCompound, panel.UpdateList);
            MessageCenter.AddMessage(EMessage.RedPoint_Bag_Check, panel.UpdateRedPoint);
        };
        // Removal must name the same messages and handlers as AddObserver to unsubscribe them.
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Bag_List_Refresh, panel.UpdateList);
            MessageCenter.RemoveMessage(EMessage.Bag_OnCompound, panel.UpdateList);
            MessageCenter.RemoveMessage(EMessage.RedPoint_Bag_Check, panel.UpdateRedPoint);
        };
    }

    private void OpenSaleNum(SendType type)
    {
        Bag2SaleNumVo vo = new Bag2SaleNumVo();
        vo.type = type;
        // On the compound tab this is null, since the selected entry is an ItemCfg.
        vo.goods = panel.SelectedGoods;
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.SaleNum, new PanelData(vo));
    }
}
