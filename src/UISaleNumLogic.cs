/*
 * Wires the quantity panel's buttons. Confirm sends a sell or use request for the chosen count,
 * and either success message hides the panel through Close. AddObserver registers the same Close
 * method that RemoveObserver removes, so the two cancel out.
 */
using UIFramework;

/// <summary>
/// 出售/使用数量界面：确定后发出售或使用请求，成功后关闭
/// </summary>
public class UISaleNumLogic : UIBaseLogic<UISaleNumPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = g => Close();
        panel.OnConfirm = g =>
        {
            // panel.count is already clamped by the panel to the range 1 to the owned amount.
            if (panel.data.type == SendType.Sell)
            {
                UIBagRequest.SellItem(panel.data.goods.baseId, panel.count);
            }
            else
            {
                UIBagRequest.UseItem(panel.data.goods.baseId, panel.count);
            }
        };
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Bag_Item_Sell_Success, Close);
            MessageCenter.AddMessage(EMessage.Bag_Item_Use_Success, Close);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Bag_Item_Sell_Success, Close);
            MessageCenter.RemoveMessage(EMessage.Bag_Item_Use_Success, Close);
        };
    }

    private void Close()
    {
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.SaleNum);
    }
}
