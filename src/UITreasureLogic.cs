/*
 * Wires the treasure panel: closing posts Hide_View for TreasurePanel. The panel's observer hooks
 * add or remove RefreshBox as a listener for Shop_BuyTreasure, which is posted after a successful
 * treasure open.
 */
using UnityEngine;
using Logic;
public class UITreasureLogic : UIBaseLogic<UITreasurePanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = g =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.TreasurePanel);
        };
        panel.AddObserver = () => MessageCenter.AddMessage(EMessage.Shop_BuyTreasure, panel.RefreshBox);
        panel.RemoveObserver = () => MessageCenter.RemoveMessage(EMessage.Shop_BuyTreasure, panel.RefreshBox);
    }
}
