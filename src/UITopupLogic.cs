/*
 * Sets the top-up panel's close callback to post Hide_View for the Topup panel id.
 */
using UnityEngine;
public class UITopupLogic : UIBaseLogic<UITopupPanel>
{

    protected override void InitPanel()
    {
        panel.OnClose = g =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Topup);
        };
    }
}
