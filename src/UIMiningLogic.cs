/*
 * Binds the mining panel's buttons and keeps it in step with server results through message
 * handlers. Each one is subscribed in AddObserver and unsubscribed in RemoveObserver.
 * panel.OnDiggingIndex is the shared dig state, with -1 meaning no dig is running. The reward and
 * cancel handlers set it back to -1. OnMiningSuccess reads it to choose a timed dig or a short
 * bomb finish. The reset button also reads it and refuses to open while a dig runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMiningLogic : UIBaseLogic<UIMiningPanel>
{
    protected override void InitPanel()
    {
        // Confirming the dialog calls UIMiningRequest.BuyPower; the second button gets a null
        // handler, so it has no extra action here.
        panel.OnAdd = (go) => { UIDialog.ShowTwoBtn(Language.text("ui_mining_buyPowerTips", WorldRule.mining_buyPower_cost_diamond, WorldRule.mining_buyPower_get_num), UIMiningRequest.BuyPower, null); };
        // Only flips the toggle; OnMiningSuccess reads BoomSelect when a dig starts with no dig
        // already running.
        panel.OnBoom = (go) => { panel.BoomSelect = !panel.BoomSelect; };
        panel.OnBoss = (go) => {
            // With an empty boss list the button does nothing; otherwise only the first boss's
            // index is passed to LockToItem.
            if (PureSingleton<UIMiningDataMgr>.instance.bossList.Count == 0)
            {
                return;
            }
            panel.LockToItem(PureSingleton<UIMiningDataMgr>.instance.bossList[0].index);
        };
        panel.OnProject = (go) => { MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Mining_Project); };
        panel.OnReset = (go) =>
        {
            // A dig in progress blocks the reset dialog and shows the ui_mining_onMining message
            // instead.
            if (panel.OnDiggingIndex != -1)
            {
                UIDialog.Show("ui_mining_onMining");
                return;
            }
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Mining_UseItem);
        };
        // Keep this list paired with RemoveObserver: each RemoveMessage must name the same
        // message, generic arguments and handler as its AddMessage, or that handler is not the one
        // removed.
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<int, long>(EMessage.Mining, OnMiningSuccess);
            MessageCenter.AddMessage(EMessage.Mining_Cancel, OnMiningCancel);
            MessageCenter.AddMessage<int, List<MiningElementVo>>(EMessage.Mining_GetReward, OnGetMiningReward);
            MessageCenter.AddMessage<int, List<MiningElementVo>>(EMessage.Mining_AttackBoss, OnAttackBossSuccess);
            MessageCenter.AddMessage(EMessage.Power_Refresh, panel.UpdatePower);
            MessageCenter.AddMessage(EMessage.Mining_Reset, panel.RefreshMining);
            MessageCenter.AddMessage(EMessage.Bag_List_Refresh, panel.UpdateAllNum);
            MessageCenter.AddMessage<GameObject>(EMessage.Mining_OnDrag, MiningOnDrag);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Mining, SetProjectMark);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<int, long>(EMessage.Mining, OnMiningSuccess);
            MessageCenter.RemoveMessage(EMessage.Mining_Cancel, OnMiningCancel);
            MessageCenter.RemoveMessage<int, List<MiningElementVo>>(EMessage.Mining_GetReward, OnGetMiningReward);
            MessageCenter.RemoveMessage<int, List<MiningElementVo>>(EMessage.Mining_AttackBoss, OnAttackBossSuccess);
            MessageCenter.RemoveMessage(EMessage.Power_Refresh, panel.UpdatePower);
            MessageCenter.RemoveMessage(EMessage.Mining_Reset, panel.RefreshMining);
            MessageCenter.RemoveMessage(EMessage.Bag_List_Refresh, panel.UpdateAllNum);
            MessageCenter.RemoveMessage<GameObject>(EMessage.Mining_OnDrag, MiningOnDrag);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Mining, SetProjectMark);
        };
    }

    void SetProjectMark(bool value)
    {
        panel.SetProjectMark(value);
    }

    void MiningOnDrag(GameObject dragged)
    {
        panel.diggingsView.SetOtherActive(dragged);
    }

    void OnAttackBossSuccess(int miningIndex, List<MiningElementVo> addItems)
    {
        // The tile is marked taken and counts refreshed even when the server returns no items;
        // only a non-empty list updates the field.
        panel.SetItemIsGet(miningIndex);
        panel.UpdateAllNum();
        if (addItems == null || addItems.Count == 0)
        {
            return;
        }
        panel.diggingsView.UpdateData(addItems);
    }

    void OnGetMiningReward(int index, List<MiningElementVo> addItems)
    {
        // Every path here ends the dig by setting OnDiggingIndex to -1, which frees the reset
        // button; only a non-empty reward list also updates the field and passes the index to
        // LockToItem.
        panel.SetItemIsGet(index);
        if (addItems == null || addItems.Count == 0)
        {
            panel.OnDiggingIndex = -1;
            return;
        }
        panel.diggingsView.UpdateData(addItems);
        panel.LockToItem(index);
        panel.OnDiggingIndex = -1;
    }

    private void OnMiningCancel()
    {
        // Clears the dig state and unregisters panel.TSetDigging from TimerManager.
        panel.OnDiggingIndex = -1;
        TimerManager.instance.RemoveHandler(panel.TSetDigging);
    }

    private void OnMiningSuccess(int index, long finished)
    {
        UIMiningFieldItem item = panel.diggingsView.GetItem(index);
        // An index with no tile on the field has nothing to show as digging.
        if (item == null)
        {
            return;
        }
        bool isBoom = false;
        // No dig running: a non-obstacle tile gets a finish time from the drop config keyed by its
        // status, with waitTime multiplied by 1000 before adding, e.g. waitTime 30 gives
        // serviceTime + 30000; the effect follows the bomb toggle.
        if (panel.OnDiggingIndex == -1)
        {
            if (item.data.status != (int)MiningStatus.Obstacle)
            {
                MiningDropCfg cfg = BaseCfgHelper<MiningDropCfgHelper, MiningDropCfg>.instance.GetCfg(item.data.status);
                item.data.finishTime = TimerManager.serviceTime + cfg.waitTime * 1000;
            }
            isBoom = panel.BoomSelect;
        }
        else if (item.data.status != (int)MiningStatus.Obstacle)
        {
            // Dig already running: a non-obstacle tile finishes 500 after serviceTime and the
            // effect is forced to bomb; an obstacle tile keeps its finishTime and isBoom stays
            // false.
            item.data.finishTime = TimerManager.serviceTime + 500;
            isBoom = true;
        }
        // Both branches converge here: mark the tile as digging, refresh counts, then play the
        // effect chosen above.
        panel.SetDigging(index);
        panel.UpdateAllNum();
        panel.CreateFX(isBoom);
    }
}
