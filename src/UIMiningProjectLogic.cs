/*
 * Binds the mining project panel. Close hides it, the power button goes through
 * UIMiningUtil.BuyPower, and the bomb button opens the buy-bomb panel. While the panel is shown it
 * listens for sweep, sweep-reward, power and bag messages. A sweep reward removes the sweep tied
 * to panel.SendingItem from the shared mining data before the panel redraws.
 */
using UnityEngine;

public class UIMiningProjectLogic : UIBaseLogic<UIMiningProjectPanel> {
	protected override void InitPanel(){
		panel.OnClose = (go) => { MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Mining_Project); };
		panel.OnPowerAdd = (go) => { UIMiningUtil.BuyPower(); };
		panel.OnBombAdd = (go) => { MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Mining_BuyBomb); };
		panel.AddObserver = () => {
			MessageCenter.AddMessage(EMessage.Mining_Sweep, panel.RefreshData);
			MessageCenter.AddMessage(EMessage.Mining_GetSweepReward, OnGetSweepReward);
			MessageCenter.AddMessage(EMessage.Power_Refresh, panel.RefreshPower);
			MessageCenter.AddMessage(EMessage.Bag_List_Refresh,panel.RefreshBomb);
		};
		panel.RemoveObserver = () => {
			MessageCenter.RemoveMessage(EMessage.Mining_Sweep, panel.RefreshData);
			MessageCenter.RemoveMessage(EMessage.Mining_GetSweepReward, OnGetSweepReward);
			MessageCenter.RemoveMessage(EMessage.Power_Refresh, panel.RefreshPower);
			MessageCenter.RemoveMessage(EMessage.Bag_List_Refresh,panel.RefreshBomb);
		};
	}

    void OnGetSweepReward() {
        // Without a SendingItem there is nothing to remove, so the handler logs and returns
        // without refreshing.
        if (panel.SendingItem == null)
        {
            OutLog.Log("OnGetSweepReward  SendingItem is null.");
            return;
        }
        // The sweep must be removed from UIMiningDataMgr before RefreshData, so the redraw no
        // longer shows it.
        PureSingleton<UIMiningDataMgr>.instance.RemoveSweeps(panel.SendingItem.data);
        panel.RefreshData();
    }

}
