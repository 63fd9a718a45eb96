/*
 * Runs the three-card reward pick shown after an arena battle.
 */
using UIFramework;
using System.Collections.Generic;
using System;
using UnityEngine;
// 一局战斗结束后奖励界面
public class UIJJCRecodePanel : UIBasePanel
{
    /// <summary>
    /// Three cards, Paizi1 to Paizi3, found under Paizi at bind time.
    /// </summary>
    List<UIJJCRecodeItem> reward = new List<UIJJCRecodeItem>();
    UILabel countdownLabel;
    /// <summary>
    /// Counts down once per second from WorldRule.ui_jjc_rank_reward_time, and the label shows the
    /// value before it is decremented.
    /// </summary>
    int secondsLeft;
    BattleRewardCfg cfg;
    /// <summary>
    /// Set by RefreshPaiZi once the reward reply has been applied. The background only closes the
    /// panel while this flag is true.
    /// </summary>
    public bool isGet = false;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_Event;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        countdownLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Countdown");
        Transform tran = transform.Find("Paizi");
        for (int j = 1; j <= 3; j++)
        {
            reward.Add(new UIJJCRecodeItem(GameObjectUtil.FindChildGO(tran, "Paizi" + j)));
        }
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "DI")).onClick = go =>
        {
            if (isGet)
            {
                // The flag is reset before hiding so that a second click cannot exit the battle
                // twice.
                isGet = false;
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.JJCRankRecode);
                battle.HBattleExitUtil.ExitBattle();
            }
        };
    }

    protected override void OnShowPanel()
    {
        reward.ForEach(a => a.ResetItem());
        secondsLeft = WorldRule.ui_jjc_rank_reward_time;
        // The first tick is called directly so the label shows the full time at once. For example,
        // with 10 the label reads 10 immediately, then 9 down to 1 on later ticks, and the tick
        // after 1 makes the automatic pick.
        TimeChange();
        TimerBaseManager<TimerManager>.instance.DoLoop(1000, new Handler(TimeChange));
        // The reward config id is fixed at 1, and RefreshPaiZi reads its rewardId list.
        cfg = BaseCfgHelper<BattleRewardCfgHelper, BattleRewardCfg>.instance.GetCfg(1);
    }

    public void TimeChange()
    {
        if (secondsLeft <= 0 || isGet)
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(TimeChange));
            // On expiry, a random card is picked via Pick, and all cards then stop reacting to
            // clicks.
            reward[UnityEngine.Random.Range(0, reward.Count)].Pick();
            reward.ForEach(a => a.isOnClick = false);
        }
        else
        {
            countdownLabel.text = secondsLeft.ToString();
            secondsLeft--;
        }
    }

    /// <summary>
    /// Stops the countdown and locks the cards without making an automatic pick.
    /// </summary>
    public void RemoveTimeChange()
    {
        TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(TimeChange));
        reward.ForEach(a => a.isOnClick = false);
    }

    public void RefreshPaiZi()
    {
        isGet = true;
        ItemData data = new ItemData(PureSingleton<UIJJCRankDataMgr>.instance.RewardInfo.itemId, PureSingleton<UIJJCRankDataMgr>.instance.RewardInfo.itemNum);

        // Find needs one card with isSelected set, which a click or Pick guarantees before the
        // reward request.
        reward.Find(a => a.isSelected == true).UpdateItem(data);
        int dropGroupId = cfg.rewardId[UnityEngine.Random.Range(0, cfg.rewardId.Count)];
        // The group is re-rolled only once, so the other cards can still share the received
        // dropGroupId.
        if (dropGroupId == PureSingleton<UIJJCRankDataMgr>.instance.RewardInfo.dropGroupId)
        {
            dropGroupId = cfg.rewardId[UnityEngine.Random.Range(0, cfg.rewardId.Count)];
        }
        // All unselected cards get the same group, but each draws its own random entry inside
        // UpdateItem.
        reward.FindAll(a => a.isSelected == false).ForEach(a => a.UpdateItem(dropGroupId));
    }
}
