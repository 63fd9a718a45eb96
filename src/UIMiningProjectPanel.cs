/*
 * Lists the player's sweeps and shows the power and bomb counts for the mining sweep screen. On
 * show it clears SendingItem, refills the grid from UIMiningDataMgr.sweepList, and starts a
 * one-second loop that updates the countdown on each visible row; hiding the panel removes that
 * loop. The public Refresh methods can be called again whenever sweeps, power or bombs change.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

/// <summary>
/// 扫荡界面（EPanelID.Mining_Project）：扫荡列表（完成的可领取奖励）、开始扫荡、体力和炸弹数量及购买
/// </summary>
public class UIMiningProjectPanel : UIBasePanel
{
    /// <summary>
    /// AddDelegate copies these delegates into the buttons' onClick, so they must be assigned
    /// before it runs; assigning them later leaves the buttons unchanged.
    /// </summary>
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnPowerAdd;
    public UIEventListener.VoidDelegate OnBombAdd;

    /// <summary>
    /// 正在领取奖励的那一行
    /// </summary>
    internal UIMiningSweepItem SendingItem;

    LoopGrid<UIMiningSweepItem> sweepGrid;
    UILabel PowerNum;
    UILabel BombNum;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        sweepGrid = new LoopGrid<UIMiningSweepItem>(
            GameObjectUtil.FindChildGO(transform, "Animation/Panel/Grid"),
            "UI_Mining/PART_SweepItem",
            GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Animation/Panel"));
        sweepGrid.parentPanel = this;
        sweepGrid.SetGridMessage(500, 100, 1);
        PowerNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Animation/Power/Num");
        BombNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Animation/Bomb/Num");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Animation/CloseBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Animation/Power/AddBtn")).onClick = OnPowerAdd;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Animation/Bomb/AddBtn")).onClick = OnBombAdd;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Animation/SweepBtn")).onClick = (go) => { UIMiningRequest.SweepMining(); };
    }

    protected override void OnShowPanel()
    {
        // Cleared so that a row left over from an earlier showing is not mistaken for the row
        // waiting on a sweep reward.
        SendingItem = null;
        RefreshData();
        RefreshPower();
        RefreshBomb();
        // 每秒刷新扫荡剩余时间
        TimerManager.instance.DoLoop(1000, RefreshTime);
    }

    protected override void OnHidePanel()
    {
        // Removes the RefreshTime loop started in OnShowPanel, so the countdowns stop while the
        // panel is hidden.
        TimerManager.instance.RemoveHandler(RefreshTime);
    }

    public void RefreshData()
    {
        // Each row reaches UIMiningSweepItem.UpdateItem, which casts it to MiningSweepVo, so
        // sweepList must hold only that type.
        sweepGrid.ResetData(new List<object>(PureSingleton<UIMiningDataMgr>.instance.sweepList.ToArray()));
    }

    public void RefreshPower()
    {
        PowerNum.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)MoneyType.Power).ToString();
    }

    public void RefreshBomb()
    {
        BombNum.text = UIBagUtil.GetBombNum().ToString();
    }

    void RefreshTime()
    {
        foreach (UIMiningSweepItem item in sweepGrid.itemList)
        {
            if (item.go.activeSelf)
            {
                item.UpdateTime();
            }
        }
    }
}
