/*
 * Displays one row of the sweep list. UpdateItem stores the MiningSweepVo and calls UpdateTime,
 * which the project panel also calls every second; it shows either the remaining seconds or the
 * done text. The get button appears only once the sweep has finished, and clicking it records this
 * row as the panel's SendingItem before asking for the reward.
 */
using UnityEngine;
using UIFramework;

/// <summary>
/// 扫荡列表的一行：剩余时间或已完成，完成后可以领取奖励
/// </summary>
public class UIMiningSweepItem : GridPartItem
{
    public MiningSweepVo data;

    UILabel TimeLabel;
    GameObject GetBtn;

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent, initArgs);
        TimeLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Time");
        GetBtn = GameObjectUtil.FindChildGO(go, "GetBtn");
        MyEventListener.Get(GetBtn).onClick = OnGet;
    }

    public override void UpdateItem(object itemData)
    {
        data = (MiningSweepVo)itemData;
        UpdateTime();
    }

    public void UpdateTime()
    {
        long leftTime = data.finishTime - TimerManager.serviceTime;
        if (leftTime > 0)
        {
            // The time is in milliseconds and rounded up to whole seconds: 1500 shows 2 and 1
            // shows 1, so a running sweep never shows 0.
            TimeLabel.text = Language.text("ui_mining_sweepTime", (leftTime + 999) / 1000);
        }
        else
        {
            TimeLabel.text = Language.text("ui_mining_sweepDone");
        }
        GetBtn.SetActive(leftTime <= 0);
    }

    void OnGet(GameObject go)
    {
        // 回复到来时扫荡界面按这一行移除扫荡
        ((UIMiningProjectPanel)parent).SendingItem = this;
        UIMiningRequest.GetSweepReward(data.id);
    }
}
