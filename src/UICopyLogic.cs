/*
 * Opens the copy panel only after fresh copy info arrives: Show sends the request and defers
 * base.Show to the first Copy_Update_Data message. InitPanel wires the panel's observer hooks to
 * MessageCenter and its buttons to posted messages, and the copy info is read from UICopyDataMgr.
 */
using UnityEngine;
using UIFramework;

public class UICopyLogic : UIBaseLogic<UICopyPanel>
{
    public override void Show(EPanelID mPanelId, PanelData mData = null)
    {
        // waiting makes the handler act once. callHandler is declared null first so the lambda can
        // refer to itself when it unsubscribes.
        bool waiting = true;
        Handler callHandler = null;
        callHandler = () =>
            {
                if (waiting)
                {
                    waiting = false;
                    MessageCenter.RemoveMessage(EMessage.Copy_Update_Data, callHandler);
                    base.Show(mPanelId, mData);
                }
            };
        // Subscribed before the request is sent so a Copy_Update_Data posted by the reply is not
        // missed; if none comes, the panel never opens.
        MessageCenter.AddMessage(EMessage.Copy_Update_Data, callHandler);
        UICopyRequest.GetCopyInfo();
    }

    protected override void InitPanel()
    {
        // Each AddMessage here has a matching RemoveMessage below with the same message and
        // handler, so a change to one list needs the same change in the other.
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<Vector2>(EMessage.Copy_Goto_Enter, OnGotoEntyer);
            MessageCenter.AddMessage(EMessage.Copy_SetEffectPosition, panel.mapView.SetEffectPosition);
            MessageCenter.AddMessage<CopyBranchCfg>(EMessage.Copy_SetEffectPosition, panel.mapView.SetEffectPosition);
            MessageCenter.AddMessage(EMessage.Copy_Update_Data, panel.UpdateData);
            MessageCenter.AddMessage(EMessage.Copy_On_Refresh_Branch, panel.OnRefreshBranch);
            MessageCenter.AddMessage(EMessage.Copy_StarReward_Refresh, panel.starRewardView.UpdateView);
            MessageCenter.AddMessage(EMessage.Copy_Branch_OnSelect, OnBranchSelect);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<Vector2>(EMessage.Copy_Goto_Enter, OnGotoEntyer);
            // The method groups are rebuilt here; delegate equality on target and method lets them
            // match the added ones as long as mapView and starRewardView are still the same
            // objects.
            MessageCenter.RemoveMessage(EMessage.Copy_SetEffectPosition, panel.mapView.SetEffectPosition);
            MessageCenter.RemoveMessage<CopyBranchCfg>(EMessage.Copy_SetEffectPosition, panel.mapView.SetEffectPosition);
            MessageCenter.RemoveMessage(EMessage.Copy_Update_Data, panel.UpdateData);
            MessageCenter.RemoveMessage(EMessage.Copy_On_Refresh_Branch, panel.OnRefreshBranch);
            MessageCenter.RemoveMessage(EMessage.Copy_StarReward_Refresh, panel.starRewardView.UpdateView);
            MessageCenter.RemoveMessage(EMessage.Copy_Branch_OnSelect, OnBranchSelect);


        };
        panel.OnDetailsBtn = (go) =>
        {
            // copyInfo.copyCfg is the config for the chapter after the last one passed.
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CopyIntor, new PanelData(copyInfo.copyCfg));
        };
        panel.OnGotoEnterBtn = (go) =>
        {
            // OnGotoEntyer handles this by moving the map view to the entry point, and the next
            // post sends SetEffectPosition with no argument.
            MessageCenter.PostMessage(EMessage.Copy_Goto_Enter, copyInfo.copyCfg.enterPoint);
            MessageCenter.PostMessage(EMessage.Copy_SetEffectPosition);
        };
    }

    private void OnBranchSelect()
    {
        panel.branchTaskListView.BranchTypePanel.HideView();
        panel.OnRefreshBranch();
    }
    private void OnGotoEntyer(Vector2 value)
    {
        panel.mapView.GotoEnterPoint(value);
        
    }

    public UICopyNetVo.FubenInfoSVo copyInfo
    {
        get
        {
            return PureSingleton<UICopyDataMgr>.instance.copyInfo;
        }
    }
}
