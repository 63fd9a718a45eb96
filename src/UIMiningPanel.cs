/*
 * The main mining screen, which owns the field view and the single digging countdown.
 * RefreshMining rebuilds the field from UIMiningDataMgr and, if a cell is being dug, starts the
 * countdown through SetDigging. TSetDigging runs every 200 ms and updates the label each tick.
 * Once the finish time has passed, it stops the loop and requests the reward. The loop is removed
 * on hide and rebuilt from the stored finish time on the next show.
 */
using UnityEngine;
using UIFramework;

/// <summary>
/// 挖矿主界面（EPanelID.Mining）：矿区、体力、炸弹数量和炸弹开关、boss、扫荡和重置按钮。
/// 同时只挖一个矿格：OnDiggingIndex 是它的位置（-1 表示没有在挖），TSetDigging 倒计时，到时领取奖励。
/// </summary>
public class UIMiningPanel : UIBasePanel
{
    /// <summary>
    /// Click handlers set by the owning logic. They must be assigned before AddDelegate runs,
    /// because AddDelegate copies their current values onto the buttons.
    /// </summary>
    public UIEventListener.VoidDelegate OnAdd;
    public UIEventListener.VoidDelegate OnBoom;
    public UIEventListener.VoidDelegate OnBoss;
    public UIEventListener.VoidDelegate OnProject;
    public UIEventListener.VoidDelegate OnReset;

    internal UIMiningDiggingsView diggingsView;

    UILabel PowerNum;
    UILabel BombNum;
    GameObject BoomSelectMark;
    GameObject ProjectMark;

    /// <summary>
    /// Backing field of BoomSelect. Set it through the property so the select mark stays in step
    /// with the value.
    /// </summary>
    bool boomSelect;
    int onDiggingIndex = -1;

    /// <summary>
    /// 是否用炸弹挖
    /// </summary>
    public bool BoomSelect
    {
        get
        {
            return boomSelect;
        }
        set
        {
            boomSelect = value;
            BoomSelectMark.SetActive(value);
        }
    }

    /// <summary>
    /// 正在挖的矿格位置，-1 表示没有在挖；换掉时原来的矿格不再显示挖掘中
    /// </summary>
    public int OnDiggingIndex
    {
        get
        {
            return onDiggingIndex;
        }
        set
        {
            // Only the previous cell's label is cleared. Moving from 4 to 9 hides the label on 4,
            // and setting the same index again clears nothing.
            if (onDiggingIndex != -1 && onDiggingIndex != value)
            {
                UIMiningFieldItem item = diggingsView.GetItem(onDiggingIndex);
                if (item != null)
                {
                    item.SetDigging(false);
                }
            }
            onDiggingIndex = value;
        }
    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        diggingsView = new UIMiningDiggingsView(GameObjectUtil.FindChildGO(transform, "Animation/Field"), this);
        PowerNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Animation/Power/Num");
        BombNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Animation/Bomb/Num");
        BoomSelectMark = GameObjectUtil.FindChildGO(transform, "Animation/Bomb/BoomBtn/Select");
        ProjectMark = GameObjectUtil.FindChildGO(transform, "Animation/ProjectBtn/mark");
        // Set through the property so the bomb mark starts hidden.
        BoomSelect = false;
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Animation/Power/AddBtn")).onClick = OnAdd;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Animation/Bomb/BoomBtn")).onClick = OnBoom;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Animation/BossBtn")).onClick = OnBoss;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Animation/ProjectBtn")).onClick = OnProject;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Animation/ResetBtn")).onClick = OnReset;
    }

    protected override void OnShowPanel()
    {
        // Rebuilding the field on every show also restarts the countdown for a cell that is still
        // being dug.
        RefreshMining();
        UpdateAllNum();
        SetProjectMark(PureSingleton<RedPointManager>.instance.GetPoint(EMessage.RedPoint_Mining));
    }

    protected override void OnHidePanel()
    {
        // 界面关闭时不倒计时，下次打开时按矿格的完成时间继续
        TimerManager.instance.RemoveHandler(TSetDigging);
    }

    public void LockToItem(int index)
    {
        diggingsView.LockToItem(index);
    }

    public void UpdatePower()
    {
        PowerNum.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)MoneyType.Power).ToString();
    }

    /// <summary>
    /// 按挖矿数据重建矿区，有矿格在挖时继续它的倒计时
    /// </summary>
    public void RefreshMining()
    {
        UIMiningDataMgr dataMgr = PureSingleton<UIMiningDataMgr>.instance;
        diggingsView.SetData(dataMgr.elements);
        int digging = dataMgr.GetDiggingIndex();
        if (digging != -1)
        {
            // SetDigging both marks the cell and restarts the 200 ms loop from its stored finish
            // time.
            SetDigging(digging);
        }
        else
        {
            OnDiggingIndex = -1;
            // With no cell being dug, any countdown still running is stopped.
            TimerManager.instance.RemoveHandler(TSetDigging);
        }
    }

    public void UpdateAllNum()
    {
        UpdatePower();
        BombNum.text = UIBagUtil.GetBombNum().ToString();
    }

    public void SetProjectMark(bool show)
    {
        ProjectMark.SetActive(show);
    }

    public void SetItemIsGet(int index)
    {
        UIMiningFieldItem item = diggingsView.GetItem(index);
        if (item != null)
        {
            item.SetIsGet();
        }
    }

    /// <summary>
    /// 开始挖矿格：显示挖掘中，倒计时到矿格的完成时间
    /// </summary>
    public void SetDigging(int index)
    {
        // Set through the property so the label on any previously digging cell is turned off
        // first.
        OnDiggingIndex = index;
        UIMiningFieldItem item = diggingsView.GetItem(index);
        if (item != null)
        {
            item.SetDigging(true);
        }
        TimerManager.instance.DoLoop(200, TSetDigging);
        // Runs once right away so the remaining time appears without waiting for the first 200 ms
        // tick.
        TSetDigging();
    }

    /// <summary>
    /// 挖矿倒计时；到时停止计时并领取奖励
    /// </summary>
    public void TSetDigging()
    {
        // The loop stops when the digging index has no item, for example when it is -1 or the
        // field no longer has that cell.
        UIMiningFieldItem item = diggingsView.GetItem(OnDiggingIndex);
        if (item == null)
        {
            TimerManager.instance.RemoveHandler(TSetDigging);
            return;
        }
        // Both times are in milliseconds. Finishing at 10500 with server time 9200 leaves 1300 ms,
        // which shows as 2 seconds.
        long leftTime = item.data.finishTime - TimerManager.serviceTime;
        if (leftTime > 0)
        {
            item.SetLeftTime(leftTime);
            return;
        }
        // The loop is removed before the request, so one countdown sends only one reward request.
        TimerManager.instance.RemoveHandler(TSetDigging);
        item.SetLeftTime(0);
        UIMiningRequest.GetMiningReward(item.data.index);
    }

    /// <summary>
    /// 挖矿特效（用炸弹时是爆炸特效），放在正在挖的矿格上，1 秒后去掉
    /// </summary>
    public void CreateFX(bool isBoom)
    {
        // The effect goes on the cell in OnDiggingIndex, so that index must be set before CreateFX
        // is called, or nothing is created.
        UIMiningFieldItem item = diggingsView.GetItem(OnDiggingIndex);
        if (item == null)
        {
            return;
        }
        GameObject fx = GameObjectUtil.AddChild(item.go, AssetMgr.LoadFx(isBoom ? "UI_Mining_Boom" : "UI_Mining_Dig"));
        // Unity destroys the effect object 1 second later.
        Object.Destroy(fx, 1f);
    }
}
