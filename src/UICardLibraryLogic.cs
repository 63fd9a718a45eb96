/// <summary>
/// 卡牌库：卡牌列表或背包变化时刷新，碎片页红点
/// </summary>
public class UICardLibraryLogic : UIBaseLogic<UICardLibraryPanel>
{
    protected override void InitPanel()
    {
        // Card list, card change and both bag messages all lead to the same full RefreshData.
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Card_List_Refresh, OnRefresh);
            MessageCenter.AddMessage(EMessage.Card_Change, OnRefresh);
            MessageCenter.AddMessage(EMessage.Bag_List_Refresh, OnRefresh);
            MessageCenter.AddMessage(EMessage.Bag_OnCompound, OnRefresh);
            // The red point flag is passed straight to the panel.
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_CardPiece, panel.SetPieceMark);
        };
        // Each removal must match its AddMessage by message and handler, or the handler stays
        // subscribed.
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Card_List_Refresh, OnRefresh);
            MessageCenter.RemoveMessage(EMessage.Card_Change, OnRefresh);
            MessageCenter.RemoveMessage(EMessage.Bag_List_Refresh, OnRefresh);
            MessageCenter.RemoveMessage(EMessage.Bag_OnCompound, OnRefresh);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_CardPiece, panel.SetPieceMark);
        };
    }

    /// <summary>
    /// A single parameterless handler, so all four messages share one subscription target.
    /// </summary>
    private void OnRefresh()
    {
        panel.RefreshData();
    }
}
