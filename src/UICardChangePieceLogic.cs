/*
 * Handles the universal-fragment exchange panel. Both buttons request synthesis of the panel's
 * recipe: one asks for a single unit, the other for a batch sized from the owned source fragments.
 * Bag messages refresh the shown counts.
 */
using UIFramework;

/// <summary>
/// 万能碎片兑换：用万能碎片合成卡牌碎片，一次 1 个或最多 10 个
/// </summary>
public class UICardChangePieceLogic : UIBaseLogic<UICardChangePiecePanel>
{
    protected override void InitPanel()
    {
        panel.OnChangeOne = g =>
        {
            // 没有兑换数据时（面板数据缺失）两个兑换按钮都不发请求
            if (panel.data == null) return;
            UIBagRequest.SynthesisItem(panel.data.item.id, 1);
        };
        panel.OnChangeMany = g =>
        {
            if (panel.data == null) return;
            // 与按钮上显示的数量一致：拥有的万能碎片数，最多 10 个
            int sourceNum = PureSingleton<UIBagDataMgr>.instance.GetItemNum(panel.data.item.needItem[0].item);
            // The source is needItem[0]: owning 25 sends 10, owning 3 sends 3, and owning 0 still
            // sends 1.
            UIBagRequest.SynthesisItem(panel.data.item.id, sourceNum >= 10 ? 10 : sourceNum == 0 ? 1 : sourceNum);
        };
        panel.OnClose = g =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.CardChangePiece);
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Bag_OnCompound, OnRefresh);
            MessageCenter.AddMessage(EMessage.Bag_List_Refresh, OnRefresh);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Bag_OnCompound, OnRefresh);
            MessageCenter.RemoveMessage(EMessage.Bag_List_Refresh, OnRefresh);
        };
    }

    private void OnRefresh()
    {
        // Both subscribed messages lead here, so every bag change re-reads the counts.
        panel.RefreshNum();
    }
}
