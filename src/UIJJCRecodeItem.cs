/*
 * Models one face-down reward card on the post-battle screen. The Befor object is the hidden face
 * and After is the revealed reward. Clicking or Pick marks the card as selected and requests the
 * reward. UIJJCRecodePanel then reveals it with UpdateItem(ItemData) and fills the others with
 * UpdateItem(int), each drawing a random entry from a drop group. ResetItem returns the card to
 * its face-down, clickable state for the next show.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIJJCRecodeItem
{
    GameObject Befor;
    GameObject After;
    UIBagItem reward;
    UILabel rewardName;
    GameObject Selected;
    /// <summary>
    /// RefreshPaiZi uses this flag to tell which card receives the server's reward.
    /// </summary>
    public bool isSelected = false;
    /// <summary>
    /// Cleared by the panel once a card has been taken, which turns later clicks into no-ops.
    /// </summary>
    public bool isOnClick = true;
    public UIJJCRecodeItem(GameObject go)
    {
        Befor = GameObjectUtil.FindChild(go, "Befor");
        After = GameObjectUtil.FindChild(go, "After");
        reward = new UIBagItem(GameObjectUtil.FindChild(go, "After/PART_Item"));
        rewardName = GameObjectUtil.FindChildComponent<UILabel>(go, "After/ItemName");
        Selected = GameObjectUtil.FindChild(go, "Selected");
        MyEventListener.Get(go).onClick = g =>
        {
            if (!isOnClick) return;
            isSelected = true;
            UIJJCRankRequest.GetReward();
            // Clicking also posts JJC_Recode_Time_Remove, which Pick does not do.
            MessageCenter.PostMessage(EMessage.JJC_Recode_Time_Remove);
        };
    }

    public void ResetItem()
    {
        Befor.SetActive(true);
        After.SetActive(false);
        Selected.SetActive(false);
        isSelected = false;
        isOnClick = true;
    }

    public void UpdateItem(int dropGroupId)
    {
        Befor.SetActive(false);
        After.SetActive(true);
        List<DropOutCfg> dropOutCfgs = BaseCfgHelper<DropOutCfgHelper, DropOutCfg>.instance.GetByGroup(dropGroupId);
        // Random.Range with ints excludes the maximum, so a group of 4 entries yields an index
        // from 0 to 3. An empty group makes this lookup throw.
        DropOutCfg dropOutCfg = dropOutCfgs[UnityEngine.Random.Range(0, dropOutCfgs.Count)];
        ItemData rewardItem = new ItemData(dropOutCfg.itemId, dropOutCfg.number);
        this.reward.UpdateItem(rewardItem);
        rewardName.text = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(rewardItem.item).name;
        // The cards that were not chosen show a reward but keep Selected hidden.
        Selected.SetActive(false);
    }

    public void UpdateItem(ItemData data)
    {
        Befor.SetActive(false);
        After.SetActive(true);
        reward.UpdateItem(data);
        ItemCfg cfg = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(data.item);
        // When the item config is missing, the icon has already been updated, but the name and the
        // Selected marker are left as they were.
        if (cfg == null)
        {
            OutLog.Log("ItemCfg Is Null,Id ", data.item);
            return;
        }
        rewardName.text = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(data.item).name;
        Selected.SetActive(true);
    }

    /// <summary>
    /// Pick does what a click does without checking isOnClick or posting the timer-removal message;
    /// the panel calls it for the automatic pick.
    /// </summary>
    public void Pick()
    {
        isSelected = true;
        UIJJCRankRequest.GetReward();
    }
}
