/*
 * Two-button dialog panel that fills its labels from UIDialogData each time it is shown and runs
 * the matching callback when a button is pressed. A requested auto-close ends the dialog through
 * the cancel path. The timer is removed whenever the panel hides, so it cannot fire during a later
 * showing.
 */
using UnityEngine;
using UIFramework;

/// <summary>
/// 两个按钮的对话框（EPanelID.Dialog）。autoCloseSec 到时自动关闭并执行取消回调
/// </summary>
public class UIDialogPanel : UIBasePanel
{
    private UILabel TextLabel;
    private UILabel OkLabel;
    private UILabel CancelLabel;
    private GameObject OkBtn;
    private GameObject CancelBtn;

    private UIDialogData data;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Dialog;
        m_PanelProperty.bgMode = UIPanelBgMode.TransparentBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        TextLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Label");
        OkBtn = GameObjectUtil.FindChildGO(transform, "OkBtn");
        OkLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "OkBtn/Label");
        CancelBtn = GameObjectUtil.FindChildGO(transform, "CancelBtn");
        CancelLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "CancelBtn/Label");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(OkBtn).onClick = OnOk;
        MyEventListener.Get(CancelBtn).onClick = OnCancel;
    }

    public override void InitData(PanelData panelData)
    {
        data = (UIDialogData)panelData.data;
        TextLabel.text = data.text;
        OkLabel.text = data.okText;
        CancelLabel.text = data.cancelText;
        if (data.autoCloseSec > 0)
        {
            // Seconds become milliseconds for the timer, so 2.5 seconds schedules AutoClose after
            // 2500.
            TimerManager.instance.DoOnce((int)(data.autoCloseSec * 1000), AutoClose);
        }
        else
        {
            // Removing any earlier timer stops a delay from a previous showing from closing this
            // one.
            TimerManager.instance.RemoveHandler(AutoClose);
        }
    }

    protected override void OnHidePanel()
    {
        TimerManager.instance.RemoveHandler(AutoClose);
    }

    private void OnOk(GameObject go)
    {
        Handler onOk = data.onOk;
        // The panel is hidden before the callback runs, so a callback that shows another dialog
        // reopens this panel with new data instead of having it hidden afterwards.
        Hide();
        if (onOk != null)
        {
            onOk();
        }
    }

    private void OnCancel(GameObject go)
    {
        Handler onCancel = data.onCancel;
        Hide();
        if (onCancel != null)
        {
            onCancel();
        }
    }

    private void AutoClose()
    {
        // The timer can fire after the object is destroyed or hidden; this check skips the cancel
        // callback in that case.
        if (this && IsShown)
        {
            OnCancel(null);
        }
    }
}
